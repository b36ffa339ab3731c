/*
 * Cycles a UI text through a fixed set of gameplay tips, switching every ten seconds of
 * accumulated frame time and restarting after 100 seconds. Each frame Update adds elapsed time to
 * a counter, then picks the tip for the highest threshold the counter has reached.
 */
using UnityEngine.UI;
using UnityEngine;

public class PopUpInfo : MonoBehaviour
{
    public Text PopUpText;
    /// <summary>
    /// Seconds since the last reset. Its Inspector value sets which tip appears first.
    /// </summary>
    public float TimeCont;

    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        TimeCont += Time.deltaTime;
        // Thresholds are tested from highest to lowest, so only the largest one reached applies.
        // At 100 the counter resets to 0, and the next frame falls to the final else.
        if (TimeCont >= 100)
        {
            PopUpText.text = "Necesitas casas para que tus aldeanos puedan vivir contigo";
            TimeCont = 0;
        }
        else if(TimeCont >= 90)
        {
            PopUpText.text = "Consigue Huevos para poder hacer crecer tu pueblo";
        }
        else if(TimeCont >=80)
        {
            PopUpText.text = "Los enemigos te acechan en las islas de exploración";
        }
        else if(TimeCont >= 70)
        {
            PopUpText.text = "Cuidado con las oleadas de aves, atacarán tus extructuras";
        }
        else if(TimeCont >= 60)
        {
            PopUpText.text = "Los recuersos se van regenerando en las islas de exploración";
        }
        else if(TimeCont >= 50)
        {
            PopUpText.text = "Si talas todos los arboles de tu hogar, no volverán a aparecer";
        }
        else if(TimeCont >=40)
        {
            PopUpText.text = "Esta isla grande es tu hogar, el resto de islas son para explorar";
        }
        else if(TimeCont >= 30)
        {
            PopUpText.text = "Pulsando el botón B podrás construir tu bonito pueblo";
        }
        else if(TimeCont >=20)
        {
            PopUpText.text = "Hay un barco para que puedas visitar otras islas ¡Búscalo!";
        }
        else if(TimeCont >= 10)
        {
            // For example, a counter of 15.3 fails every test from 100 down to 20 and lands here.
            PopUpText.text = "Utiliza las herramientas para conseguir recursos ";
        }
        else
        {
            // Covers 0 up to just under 10, including the frames right after each reset.
            PopUpText.text = "Tu mochila no es infinita, vigila que llevar";
            
        }


    }
}
