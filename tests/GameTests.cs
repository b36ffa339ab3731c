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
        Play(game, "Alpha4", "scroll");
        Assert.Equal(0, GUI_Info.SelectedTool);
        Assert.Equal(new[] { true, false, false, false }, game.Behaviour.WeaponsAndTools.Select(t => t.activeSelf));
    }

    [Fact]
    public void WalkingMovesAtSpeedOnTheGround()
    {
        var game = Fresh();
        Play(game, "W 1", "D 0.5");
        Assert.Equal("(6.00, 0.00, 12.00)", game.Player.transform.position.ToString());
    }

    [Fact]
    public void ClickOnTheGroundWalksThereAndOnTheTreeDoesNot()
    {
        var game = Fresh();
        Play(game, "click 5 5", "wait 1");
        Assert.Equal("(0.00, 0.00, 0.00)", game.Player.transform.position.ToString());
        Play(game, "click 7 0", "wait 2");
        Assert.Equal("(7.00, 0.00, 0.00)", game.Player.transform.position.ToString());
    }

    [Fact]
    public void AttackZoneShowsForATenthOfASecondOncePerCooldown()
    {
        var game = Fresh();
        Play(game, "wait 1", "Space", "wait 0.05");
        Assert.True(game.AttackZone.activeSelf);
        Play(game, "wait 0.05");
        Assert.False(game.AttackZone.activeSelf);
        Play(game, "Space");
        Assert.False(game.AttackZone.activeSelf);
    }

    [Theory]
    [InlineData("Tree", "Alpha2", "TreeLoot", "Mochila: madera 1, piedra 0")]
    [InlineData("Rock", "Alpha3", "RockLoot", "Mochila: madera 0, piedra 1")]
    public void FourBlowsDropTheLootThatIsPickedUp(string tag, string tool, string loot, string backpack)
    {
        var game = Fresh();
        var target = Scene.Objects.First(o => o.tag == tag);
        Play(game, "touch " + tag, "leave " + tag, tool, "Space", "Space", "Space", "Space");
        Play(game, "touch " + tag, tool, "Space", "Space", "Space");
        Assert.True(target.activeSelf);
        Play(game, "Space");
        Assert.False(target.activeSelf);
        Assert.Equal(target.GetComponent<arbol>().lootamound + 1, InScene(loot));
        Play(game, "touch " + loot);
        Assert.Contains(backpack, game.Hud.text);
        Assert.Equal(target.GetComponent<arbol>().lootamound, InScene(loot));
    }

    [Fact]
    public void AFullBackpackPicksUpNothing()
    {
        var game = Fresh();
        PlayerBehaviour.BagWood = 299;
        Play(game, "touch FoodLoot", "touch FoodLoot");
        Assert.Equal(1, PlayerBehaviour.BagFood);
        Assert.Equal(1, InScene("FoodLoot"));
    }

    [Fact]
    public void EatingTakesTheBackpackFirstThenTheStore()
    {
        var game = Fresh();
        PlayerBehaviour.Hunger = 60;
        PlayerBehaviour.Life = GUI_Info.Life = 90;
        PlayerBehaviour.Food = 1;
        Play(game, "touch FoodLoot", "Q");
        Assert.Equal((80, 90, 0, 1), (PlayerBehaviour.Hunger, PlayerBehaviour.Life, GUI_Info.BPFood, PlayerBehaviour.Food));
        Play(game, "Q");
        Assert.Equal((100, 100, 0, 0), (PlayerBehaviour.Hunger, PlayerBehaviour.Life, GUI_Info.BPFood, PlayerBehaviour.Food));
        Assert.Contains("Vida: 100", game.Hud.text);
        PlayerBehaviour.Hunger = 50;
        Play(game, "Q");
        Assert.Equal(50, PlayerBehaviour.Hunger);
    }

    [Fact]
    public void HungerFallsEveryThreeSecondsThenLife()
    {
        var game = Fresh();
        PlayerBehaviour.Hunger = 1;
        Play(game, "wait 3.1");
        Assert.Equal((0, 100), (PlayerBehaviour.Hunger, PlayerBehaviour.Life));
        Play(game, "wait 3.1");
        Assert.Equal(99, PlayerBehaviour.Life);
        Assert.Contains("Vida: 99", game.Hud.text);
    }

    [Fact]
    public void DamageLowersLifeAndTheHud()
    {
        var game = Fresh();
        game.Behaviour.ReciveDamage(30);
        Play(game, "wait 0.1");
        Assert.Equal(70, PlayerBehaviour.Life);
        Assert.Contains("Vida: 70", game.Hud.text);
    }

    [Fact]
    public void TeleporterMenuTakesThePlayerToADestination()
    {
        var game = Fresh();
        Play(game, "go 1");
        Assert.Equal("(0.00, 0.00, 0.00)", game.Player.transform.position.ToString());
        Play(game, "touch TP");
        Assert.True(game.MapMenu.activeSelf);
        Play(game, "go 1");
        Assert.Equal("(0.00, 0.00, 60.00)", game.Player.transform.position.ToString());
        Play(game, "leave TP");
        Assert.False(game.MapMenu.activeSelf);
    }

    [Fact]
    public void HintsChangeEveryTenSecondsAndLoop()
    {
        var game = Fresh();
        Assert.Equal("Tu mochila no es infinita, vigila que llevar", game.Hint.text);
        Play(game, "wait 10");
        Assert.Equal("Utiliza las herramientas para conseguir recursos ", game.Hint.text);
        Play(game, "wait 90");
        Assert.Equal("Tu mochila no es infinita, vigila que llevar", game.Hint.text);
    }

    [Fact]
    public void ShiftTFillsTheStoreOncePerPress()
    {
        var game = Fresh();
        Play(game, "T", "LeftShift T 0.5");
        Assert.Contains("Almacen: madera 1000, piedra 1000, comida 1000", game.Hud.text);
        Play(game, "Q");
        Assert.Equal(999, PlayerBehaviour.Food);
    }
}
