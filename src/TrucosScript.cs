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
            PlayerBehaviour.Food += 1000;
            PlayerBehaviour.Stone += 1000;
            PlayerBehaviour.Wood += 1000;
        }
        
    }
}
