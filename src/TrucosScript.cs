using UnityEngine;

public class TrucosScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame T is pressed, so holding Shift+T grants once.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown (KeyCode.T))
        {
            GUI_Info.IslandFood += 1000;
            GUI_Info.IslandRock += 1000;
            GUI_Info.IslandWood += 1000;
        }
        
    }
}
