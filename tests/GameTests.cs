using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's own scene with typed lines, as a player would.
public class GameTests
{
    // The game keeps its state in statics: each test sets them before a fresh scene.
    static Game Fresh()
    {
        PlayerBehaviour.Wood = PlayerBehaviour.Stone = PlayerBehaviour.Food = 0;
        PlayerBehaviour.BagWood = PlayerBehaviour.BagStone = PlayerBehaviour.BagFood = 0;
        GUI_Info.SelectedTool = GUI_Info.BPWood = GUI_Info.BPRock = GUI_Info.BPFood = 0;
        GUI_Info.Life = 100;
        return new Game();
    }

    static void Play(Game game, params string[] lines)
    {
        foreach (var line in lines) Assert.True(game.Play(line), line);
    }

    static int InScene(string tag) => Scene.Objects.Count(o => o.activeSelf && o.tag == tag);

    [Fact]
    public void ToolKeysAndFoodPickUpShowOnTheHud()
    {
        var game = Fresh();
        Play(game, "Alpha2");
        Assert.Contains("Herramienta: 2", game.Hud.text);
        Assert.Equal(new[] { false, true, false, false }, game.Behaviour.WeaponsAndTools.Select(t => t.activeSelf));
        Play(game, "touch FoodLoot");
        Assert.Contains("comida 1", game.Hud.text);
        Assert.Equal(1, PlayerBehaviour.BagFood);
        Assert.Equal(1, InScene("FoodLoot"));
    }
}
