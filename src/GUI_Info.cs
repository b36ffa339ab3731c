using UnityEngine;
using UnityEngine.UI;

public class GUI_Info : MonoBehaviour {

    public Text InfoText;
    public static int SelectedTool;
    // What the HUD shows of the backpack and of life; the island store is read from PlayerBehaviour.
    public static int BPWood;
    public static int BPRock;
    public static int BPFood;
    public static int Life = 100;

    // Update is called once per frame
    void Update()
    {
        InfoText.text = "Herramienta: " + (SelectedTool + 1) + "\nVida: " + Life
            + "\nMochila: madera " + BPWood + ", piedra " + BPRock + ", comida " + BPFood
            + "\nAlmacen: madera " + PlayerBehaviour.Wood + ", piedra " + PlayerBehaviour.Stone + ", comida " + PlayerBehaviour.Food;
    }

    public static void ChangeTool(int tool)
    {
        SelectedTool = tool;
    }
    public static void ChangeBPWood(int amount)
    {
        BPWood += amount;
    }
    public static void ChangeBPRock(int amount)
    {
        BPRock += amount;
    }
    public static void ChangeBPFood(int amount)
    {
        BPFood += amount;
    }
    public static void ChangeLife(int amount)
    {
        Life += amount;
    }
}
