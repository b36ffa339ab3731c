/*
 * Runs a player character each frame: WASD movement through the CharacterController with gravity,
 * and click-to-move through the NavMeshAgent. It also handles tool switching, a timed attack,
 * eating and hunger decay. Life, hunger and the resource counts are static, so every instance and
 * other scripts such as GUI_Info share one copy. Life and backpack changes are reported to
 * GUI_Info so its display stays in step. Trigger enter and exit pick up loot and remember the
 * nearby tree or rock, which Update damages when Space is pressed with the matching tool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(CharacterController))]
public class PlayerBehaviour : MonoBehaviour {

    /// <summary>
    /// Reused as the out target of ClickMovement's raycast each click.
    /// </summary>
    RaycastHit HitInfo = new RaycastHit();
    public float Speed;
    public float Gravity;
    public float TimeAttack;


    //Stados
    public static int Life;
    public static int Hunger;

    /// <summary>
    /// Start overwrites any inspector value with 300, and OnTriggerEnter compares it with BagWood +
    /// BagFood + BagStone.
    /// </summary>
    public int MaxBag;
    /// <summary>
    /// Static, so these counts belong to the class rather than one player and persist across
    /// instances.
    /// </summary>
    public static int Wood;
    public static int Stone;
    public static int Food;
    public static int BagWood;
    public static int BagStone;
    public static int BagFood;
    public static bool HasEgg;
    /// <summary>
    /// Seconds since the last hunger tick in PasarHambre.
    /// </summary>
    float contador;
    /// <summary>
    /// Attack cooldown timer, which only advances while tool 0 is selected.
    /// </summary>
    float ContadorAtacar;
    /// <summary>
    /// One-based tool number from 0 to 4, mapped to WeaponsAndTools by subtracting 1.
    /// </summary>
    int WerponNumber;
    NavMeshAgent m_Agent;
    CharacterController Control;

    /// <summary>
    /// ChangeWerpon indexes entries 0 to 3, so this list needs at least four objects.
    /// </summary>
    public List<GameObject> WeaponsAndTools;
    public GameObject AttackZone;
    public GameObject Tree;
    public GameObject Rock;
    public bool OnTree;
    public bool OnRock;
    public bool OnFood;
    Vector3 MoveDir = Vector3.zero;

    /// <summary>
    /// Kept between frames so downward speed keeps building while airborne and the last grounded
    /// horizontal motion carries on.
    /// </summary>
    Vector3 moveDirection = Vector3.zero;

    /// <summary>
    /// MovimientoAWASD reads these lowercase speed and gravity values.
    /// </summary>
    public float speed = 12.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    // Use this for initialization
    void Start()
    {
        // Because Life and Hunger are static, this resets them for every PlayerBehaviour.
        MaxBag = 300;
        Life = 100;
        Hunger = 100;
        Control = GetComponent<CharacterController>();
        m_Agent = GetComponent<NavMeshAgent>();
    }
	
	// Update is called once per frame
	void Update () {

        MovimientoAWASD();

        Attack();
        Eat();
        ClickMovement();
        ChangeWerpon();
        PasarHambre();

        // Tool 2 chips the remembered rock and tool 1 the remembered tree, 20 life per Space
        // press; each reference is only set while inside its trigger.
        if (GUI_Info.SelectedTool == 2 && Input.GetKeyDown(KeyCode.Space)&& Rock!=null)
        {
            Rock.GetComponent<Piedra>().life -= 20;
        }
        if (GUI_Info.SelectedTool == 1 && Input.GetKeyDown(KeyCode.Space)&& Tree!=null)
        {
            Tree.GetComponent<arbol>().life -= 20;
        }
         

    }

    void PasarHambre()
    {
        // The counter restarts at 0 rather than carrying the overshoot, so each tick takes
        // slightly over 3 s. Full hunger of 100 lasts about 100 ticks, roughly 300 s, after which
        // life drops by 1 per tick.
        contador += Time.deltaTime;
        if (contador > 3)
        {
            if (Hunger > 0)
            {
                Hunger--;
            }
            else
            {
                Life--;
                GUI_Info.ChangeLife(-1);
            }
            contador = 0;
        }
        
    }

    void MovimientoAWASD()
    {
        CharacterController controller = GetComponent<CharacterController>();
        
        // Input is read only on the ground, so there is no air steering; rebuilding the vector
        // also clears the accumulated fall speed on landing.
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

        }
        // With gravity 20 at 60 fps, vertical speed drops by about 0.33 per frame while airborne.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }
    void ClickMovement()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray R = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only hits on layer 8 become a NavMeshAgent destination; hits on other objects are
            // ignored.
            if (Physics.Raycast(R.origin, R.direction, out HitInfo))
            {
                if (HitInfo.transform.gameObject.layer == 8)
                {
                    m_Agent.SetDestination(HitInfo.point);
                }

            }
        }
    }
    void ChangeWerpon()
    {

      
        // GetKey is true every frame the key is held, so this re-applies the same selection each
        // frame without harm.
        if (Input.GetKey(KeyCode.Alpha1))
        {
            WerponNumber = 1;
            GUI_Info.ChangeTool(0);
            int index = WerponNumber - 1;
            WeaponsAndTools[index].SetActive(true);
            for (int i = 0; i < WeaponsAndTools.Count; i++)
            {
                if (i != index)
                {
                    WeaponsAndTools[i].SetActive(false);
                }
            }
        }
        else if (Input.GetKey(KeyCode.Alpha2))
        {
            WerponNumber = 2;
            GUI_Info.ChangeTool(1);

            int index = WerponNumber - 1;
            WeaponsAndTools[index].SetActive(true);
            for (int i = 0; i < WeaponsAndTools.Count; i++)
            {
                if (i != index)
                {
                    WeaponsAndTools[i].SetActive(false);
                }
            }
        }
        else if (Input.GetKey(KeyCode.Alpha3))
        {
            WerponNumber = 3;
            GUI_Info.ChangeTool(2);
          
            int index = WerponNumber - 1;
            WeaponsAndTools[index].SetActive(true);
            for (int i = 0; i < WeaponsAndTools.Count; i++)
            {
                if (i != index)
                {
                    WeaponsAndTools[i].SetActive(false);
                }
            }
        }
        else if (Input.GetKey(KeyCode.Alpha4))
        {
            WerponNumber = 4;
            GUI_Info.ChangeTool(3);
            
            int index = WerponNumber - 1;
            WeaponsAndTools[index].SetActive(true);
            for (int i = 0; i < WeaponsAndTools.Count; i++)
            {
                if (i != index)
                {
                    WeaponsAndTools[i].SetActive(false);
                }
            }
        }


        // Only scrolling up cycles tools. From 4 the number goes to 5 and wraps to 1, giving index
        // 0; from the initial 0 the first scroll selects 1.
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            WerponNumber++;
            if (WerponNumber> 4)
            {
                WerponNumber = 1;
            }
            GUI_Info.ChangeTool(WerponNumber - 1);
            int index = WerponNumber - 1;
            WeaponsAndTools[index].SetActive(true);
            for (int i = 0; i < WeaponsAndTools.Count; i++)
            {
                if (i != index)
                {
                    WeaponsAndTools[i].SetActive(false);
                }
            }
        }
        
    }
    void Attack()
    {
        if (GUI_Info.SelectedTool == 0)
        {
            // Once the cooldown passes, Space enables AttackZone and resets the timer. Invoke
            // calls StopAttack by its name string 0.1 s later, so renaming that method would leave
            // the zone active.
            ContadorAtacar += Time.deltaTime;
            if (ContadorAtacar > TimeAttack)
            {
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    print("Atacar");
                    AttackZone.SetActive(true);
                    ContadorAtacar = 0;
                    Invoke("StopAttack", .1f);
                }
            }
        }
    }
    void StopAttack()
    {
        AttackZone.SetActive(false);
    }
    void Talar()
    {
        if (GUI_Info.SelectedTool == 0)
        {
        }
    }

    void Eat()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            print("Estoy comiendo");
            // Food from the backpack is eaten before food from storage. Each bite gives 20 hunger,
            // and once hunger reaches the cap of 100 the bite gives 20 life as well, with life
            // also capped at 100.
            if(BagFood>0)
            {
                print("Comida de la mochila");
                BagFood--;
                Hunger += 20;
                GUI_Info.ChangeBPFood(-1);
                // Example: Hunger 90 and Life 95 give Hunger 110, clamped to 100, and Life 115
                // after ChangeLife(20). ChangeLife(-15) and Life = 100 then follow, for a net +5
                // on screen.
                if (Hunger>=100)
                {
                    print("Me cura la vida");
                    Hunger = 100;
                    Life += 20;
                    GUI_Info.ChangeLife(20);
                    if (Life>100)
                    {
                        print("Pierdo comida por tonto");
                        GUI_Info.ChangeLife(100 - Life);
                        Life = 100;
                    }
                }
            }
            else if (Food>0)
            {
                // Unlike the backpack branch, the stored Food decrement is not reported to
                // GUI_Info.
                print("Comida del almacen");
                Food--;
                Hunger += 20;
                if (Hunger >= 100)
                {
                    print("Me cura la vida");
                    Hunger = 100;
                    Life += 20;
                    GUI_Info.ChangeLife(20);
                    if (Life>100)
                    {
                        print("Pierdo comida por tonto");
                        GUI_Info.ChangeLife(100 - Life);
                        Life = 100;
                    }
                }
            }
        }
    }
    public void ReciveDamage(int d)
    {
        // A negative d raises life, and nothing clamps life at either end here.
        Life -= d;
        GUI_Info.ChangeLife(-d);
        if (Life <= 0)
        {
        }
    }
    void OnTriggerEnter(Collider c)
    {
        print("entrado");
        // When the bag is full, the whole chain is skipped, including the TP, Tree and Rock tags,
        // not only the loot.
        if (BagWood+ BagFood+ BagStone < MaxBag)
        {
            if (c.tag == "TreeLoot")
            {
                BagWood++;

                Destroy(c.gameObject);
                GUI_Info.ChangeBPWood(1);

            }
            else if (c.tag == "RockLoot")
            {
                BagStone++;
                Destroy(c.gameObject);
                GUI_Info.ChangeBPRock(1);
            }
            else if (c.tag == "FoodLoot")
            {
                print("F");
                BagFood++;
                Destroy(c.gameObject);
                GUI_Info.ChangeBPFood(1);
            }
            else if (c.tag == "TP")
            {
                // Static flag shared with Tp_script; OnTriggerExit clears it.
                Tp_script.ContactTP = true;
            }
            else if (c.tag == "Tree")
            {
                OnTree = true;
                Tree = c.gameObject;
            }
            else if (c.tag == "Rock")
            {
                OnRock = true;
                Rock = c.gameObject;
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Exit has no bag check, so leaving always clears a flag or reference set on entry.
        if (other.tag == "TP")
        {
            Tp_script.ContactTP = false;
        }
        else if (other.tag == "Tree")
        {
            OnTree = false;
            Tree = null;
        }
        else if (other.tag == "Rock")
        {
            OnRock = false;
            Rock = null;
        }
    }
}
