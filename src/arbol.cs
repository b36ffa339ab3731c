/*
 * Spawns a random amount of loot and deactivates the tree once its life drops below zero.
 */
using UnityEngine;

public class arbol : MonoBehaviour {

    public GameObject loot;
    public int life;
    public int lootamound;
    private float timeDamage;


    // Use this for initialization
    void Start()
    {
        life = 60;
        // Integer Random.Range excludes its maximum, so this gives 3 to 7.
        lootamound = Random.Range(3, 8);
    }

    // Update is called once per frame
    void Update()
   {
        if (life < 0)
        {
            // Runs lootamount + 1 times; for example, 3 spawns 4 copies.
            for (int i = 0; lootamound >= i; i++)
            {
                Instantiate(loot);
            }
            this.gameObject.SetActive(false);
        }
    }
}
