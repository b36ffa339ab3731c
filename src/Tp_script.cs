/*
 * Shows a map menu while a static contact flag is set, and moves the player to a chosen teleport
 * point.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tp_script : MonoBehaviour {

    public List<GameObject> TPList;
    public GameObject MapMenu;
    public GameObject Player;
    public static bool ContactTP= false;

    // Use this for initialization
    void Start()
    {
        ContactTP = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ContactTP == true)
        {
            MapMenu.SetActive(true);
        }
        else
        {
            MapMenu.SetActive(false);
        }

        
    }

    /// <summary>
    /// Place must be a valid TPList index.
    /// </summary>
    public void WhereToGoTp(int Place)
    {
        Player.transform.position = TPList[Place].transform.position;

    }

}
