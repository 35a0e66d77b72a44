/*
 * Moves a player character with a CharacterController and runs its stairs teleports, scene
 * changes, pickups, damage and death. Each frame, Update reads axis input, rotates it according to
 * direction, and moves with speed and gravity. Trigger contacts start coroutines that pause with
 * WaitForSeconds. Game-wide state lives on a component found by the "Master" tag and is read,
 * written and called by name through late binding, so its properties and methods are only resolved
 * at run time. The flags attack, stairs, item, triforce and death block movement while a sequence
 * runs, and played keeps each sequence's sound from being started twice. Hits go through EnemyHurt
 * or ProjectileHurt, which start Death once the master's life equals 0.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class LinkWalker : MonoBehaviour
{
    /// <summary>
    /// Units per second applied to the rotated input vector before it is scaled by Time.deltaTime;
    /// Start may replace it with 50.
    /// </summary>
    public float speed = 6;
    /// <summary>
    /// Subtracted from the vertical speed each frame. moveDirection is rebuilt from zero every
    /// frame, so the fall does not accumulate: with 20 and a 0.02 s frame, the vertical speed is
    /// -0.4 and the frame's drop is 0.008 units.
    /// </summary>
    public float gravity = 20;
    /// <summary>
    /// Both values hold the last input as mapped by direction. With direction 0 they are written
    /// every frame, even when 0; with the other directions each is written only when its axis is
    /// nonzero, so it keeps its previous value.
    /// </summary>
    public float upDown;
    public float leftRight;
    /// <summary>
    /// True from a slash until Time.time passes nextAttack. While true, Update skips movement.
    /// </summary>
    public bool attack;
    public float attackRate = 0.5f;
    /// <summary>
    /// Time at which the current slash ends, set to the slash time plus attackRate.
    /// </summary>
    public float nextAttack;
    public float attackTime;

    /// <summary>
    /// Short invulnerability after a hit. While true, EnemyHurt and ProjectileHurt are not called,
    /// and Update clears it after enemyTimer seconds.
    /// </summary>
    public bool enemy;
    public float enemyTime;
    public float enemyTimer = 0.5f;

    /// <summary>
    /// 0 when idle, 1 during an entrance sequence and 2 during an exit sequence. Any nonzero value
    /// blocks movement and slashing.
    /// </summary>
    public int stairs;
    public float stairsTime = 1;

    public bool item;
    public float itemTime = 2;

    /// <summary>
    /// Slashing is allowed only while this is true. It is loaded from the master's sword property
    /// in Start and set after an Item pickup.
    /// </summary>
    public bool swordOn;

    public bool triforce;
    public float triforceTime = 3;

    public bool death;
    public float deathTime = 2;
    public float postDeathTime = 1;

    private Vector3 moveDirection = Vector3.zero;
    private bool grounded;

    public float knockBack = 8;

    public AudioClip swordSound;
    public AudioClip stairsSound;
    public AudioClip hurtSound;
    public AudioClip deathSound;
    public AudioClip itemSound;
    public AudioClip triforceSound;
    public AudioClip heartSound;

    public GameObject sparkle;
    public GameObject graphic;
    /// <summary>
    /// Set when a sequence's sound starts and cleared when the sequence ends, so overlapping
    /// trigger entries do not play the same clip again.
    /// </summary>
    public bool played;

    public GameObject fadeOut;
    public float fadeTime = 2;

    public GameObject panOut;

    /// <summary>
    /// Typed as object, so every access below goes through the Boo/UnityScript runtime by member
    /// name. A misspelled name therefore fails only when that line runs.
    /// </summary>
    public object master;

    /// <summary>
    /// Index of the quarter turn applied to input: 0, 1 and 2 have their own mappings, and any
    /// other value uses the last mapping.
    /// </summary>
    public int direction;

    public virtual void Start()
    {
        // The component is looked up by its type name, on the object tagged "Master".
        this.master = GameObject.FindWithTag("Master").GetComponent("Master");
        // Compares the boxed level property with 2 or 9 through the runtime equality operator, and
        // raises speed to 50 for either value.
        if ((RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "level"), 2) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "level"), 9)))
            this.speed = 50;
        this.swordOn = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(this.master, "sword"));
    }

    public virtual void Update()
    {
        // Movement runs only while no sequence flag is set. The death flag keeps Death's wait from
        // letting the character walk.
        if (!this.attack && this.stairs == 0 && !this.item && !this.triforce && !this.death)
        {
            // Reset every frame, so with no input only the gravity term below moves the
            // controller.
            this.moveDirection = Vector3.zero;
            // Each branch rotates the input a quarter turn. The vertical axis is assigned second,
            // so it wins when both axes are nonzero: there is no diagonal movement. For example,
            // with direction 1 and Horizontal = 1, moveDirection becomes (0, 0, -1) and upDown
            // becomes -1.
            if (this.direction == 0)
            {
                if (Input.GetAxis("Horizontal") != 0)
                    this.moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
                if (Input.GetAxis("Vertical") != 0)
                    this.moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
                this.leftRight = Input.GetAxis("Horizontal");
                this.upDown = Input.GetAxis("Vertical");
            }
            else
            {
                if (this.direction == 1)
                {
                    if (Input.GetAxis("Horizontal") != 0)
                    {
                        this.moveDirection = new Vector3(0, 0, -Input.GetAxis("Horizontal"));
                        this.upDown = -Input.GetAxis("Horizontal");
                    }
                    if (Input.GetAxis("Vertical") != 0)
                    {
                        this.moveDirection = new Vector3(Input.GetAxis("Vertical"), 0, 0);
                        this.leftRight = Input.GetAxis("Vertical");
                    }
                }
                else
                {
                    if (this.direction == 2)
                    {
                        if (Input.GetAxis("Horizontal") != 0)
                        {
                            this.moveDirection = new Vector3(-Input.GetAxis("Horizontal"), 0, 0);
                            this.leftRight = -Input.GetAxis("Horizontal");
                        }
                        if (Input.GetAxis("Vertical") != 0)
                        {
                            this.moveDirection = new Vector3(0, 0, -Input.GetAxis("Vertical"));
                            this.upDown = -Input.GetAxis("Vertical");
                        }
                    }
                    else
                    {
                        if (Input.GetAxis("Horizontal") != 0)
                        {
                            this.moveDirection = new Vector3(0, 0, Input.GetAxis("Horizontal"));
                            this.upDown = Input.GetAxis("Horizontal");
                        }
                        if (Input.GetAxis("Vertical") != 0)
                        {
                            this.moveDirection = new Vector3(-Input.GetAxis("Vertical"), 0, 0);
                            this.leftRight = -Input.GetAxis("Vertical");
                        }
                    }
                }
            }
            // Converts the axis-aligned vector from local to world space, so the mapping follows
            // this object's rotation.
            this.moveDirection = this.transform.TransformDirection(this.moveDirection);
            this.moveDirection *= this.speed;
            // Applied after the speed scaling, so gravity is not multiplied by speed.
            this.moveDirection.y -= (this.gravity * Time.deltaTime);
            CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
            // Scaled by deltaTime here, which makes the horizontal step frame-rate independent: at
            // speed 6 and 0.02 s it is 0.12 units.
            controller.Move((this.moveDirection * Time.deltaTime));
        }

        // The extra 0.025 s is added to the cooldown. With attackRate 0.5 and a slash at t = 10,
        // nextAttack is 10.5 and the next slash is accepted only after 10.525.
        if (Input.GetButtonDown("Attack") && Time.time > this.nextAttack + 0.025f && this.swordOn && this.stairs == 0 && !this.item && !this.triforce)
        {
            GetComponent<AudioSource>().PlayOneShot(this.swordSound);
            this.nextAttack = (Time.time + this.attackRate);
            this.attack = true;
            Debug.Log((RuntimeServices.op_Addition(Time.time, " - Link slashed the sword!")));
            // Notifies the master by method name after the cooldown is set.
            UnityRuntimeServices.Invoke(this.master, "slashPlus", new object[] {}, typeof(MonoBehaviour));
        }
        else
        {
            // Runs whenever the slash branch is not taken, including a press during cooldown. It
            // clears attack only once Time.time is past nextAttack.
            if (!(Time.time <= this.nextAttack))
                this.attack = false;
        }

        // Ends invulnerability on the first frame after enemyTimer has elapsed. A hit at 12.0 with
        // 0.5 is cleared on the first frame after 12.5.
        if (this.enemy && !((Time.time - this.enemyTime) <= this.enemyTimer))
            this.enemy = false;
    }

    /// <summary>
    /// Returns IEnumerator, so Unity runs each trigger entry as its own coroutine, and the yields
    /// below pause only this entry.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (((other).gameObject.tag == "Enemy" && !this.enemy))
            this.EnemyHurt(((other).gameObject));
        if (((other).gameObject.tag == "Projectile" && !this.enemy))
            this.ProjectileHurt(((other).gameObject));
        if ((other).gameObject.tag == "Stairs")
        {
            // Entrances are accepted only when idle and when none of the master's justGot flags is
            // set. While a flag is set, the same trigger falls through to the exit block below.
            if (((other.name == "Entrance1" || other.name == "Entrance2" || other.name == "Entrance3" || other.name == "RoadEntrance1" || other.name == "RoadEntrance2" || other.name == "RoadEntrance3" || other.name == "RoadEntrance4") && (this.stairs == 0 && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotTri1")) && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotTri2")) && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotTri3")) && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotRoads")))))
            {
                this.stairs = 1;
                // The camera's music is stopped here and not restarted in this block; the exit
                // block restarts it.
                GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Stop();
                if (!this.played)
                {
                    GetComponent<AudioSource>().PlayOneShot(this.stairsSound);
                    this.played = true;
                }

                // The teleport happens only after the full stairsTime, and stairs stays 1
                // throughout, so movement is frozen for that time.
                yield return new WaitForSeconds(this.stairsTime);
                Debug.Log((RuntimeServices.op_Addition((RuntimeServices.op_Addition((RuntimeServices.op_Addition(Time.time, " - Link entered through ")), other.name)), ".")));
                // Only the listed names move the character; each name maps to one fixed position.
                if (other.name == "Entrance1")
                    transform.position = new Vector3(0, 5.05f, -170);
                if (other.name == "Entrance2")
                    transform.position = new Vector3(-160, 5.05f, -170);
                if (other.name == "Entrance3")
                    transform.position = new Vector3(160, 5.05f, -170);
                if (other.name == "RoadEntrance4")
                    transform.position = new Vector3(1280, 5.05f, -20);
                if (other.name == "RoadEntrance3")
                    transform.position = new Vector3(1120, 5.05f, -20);
                if (other.name == "RoadEntrance2")
                    transform.position = new Vector3(960, 5.05f, -20);
                if (other.name == "RoadEntrance1")
                    transform.position = new Vector3(800, 5.05f, -20);
                this.played = false;
                this.stairs = 0;
            }

            // The second clause is not tied to a name. While any justGot flag is true, any
            // Stairs-tagged trigger enters this block, whatever its stairs value, and only a
            // listed exit name changes position.
            if ((((other.name == "Exit1" || other.name == "Exit2" || other.name == "Exit3" || other.name == "RoadExit1" || other.name == "RoadExit2" || other.name == "RoadExit3" || other.name == "RoadExit4") && this.stairs == 0) || (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotTri1")) || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotTri2")) || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotTri3")) || RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(this.master, "justGotRoads")))))
            {
                this.stairs = 2;
                Debug.Log((RuntimeServices.op_Addition((RuntimeServices.op_Addition((RuntimeServices.op_Addition(Time.time, " - Link exited through ")), other.name)), ".")));
                if (!this.played)
                {
                    GetComponent<AudioSource>().PlayOneShot(this.stairsSound);
                    this.played = true;
                }

                // Split wait: a teleport after 0.1 s, then the remaining stairsTime - 0.1. With
                // stairsTime 1, the character moves at 0.1 s and music resumes at 1.0 s.
                yield return new WaitForSeconds(0.1f);
                if (other.name == "Exit1")
                    transform.position = new Vector3(-35, 5.05f, 35);
                if (other.name == "Exit2")
                    transform.position = new Vector3(-165, 5.05f, 165);
                if (other.name == "Exit3")
                    transform.position = new Vector3(195, 5.05f, 165);
                if (other.name == "RoadExit1")
                    transform.position = new Vector3(645, 5.05f, 5);
                if (other.name == "RoadExit2")
                    transform.position = new Vector3(505, 5.05f, 25);
                if (other.name == "RoadExit3")
                    transform.position = new Vector3(295, 5.05f, 25);
                if (other.name == "RoadExit4")
                    transform.position = new Vector3(125, 5.05f, 5);
                yield return new WaitForSeconds((this.stairsTime - 0.1f));
                GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Play();
                this.played = false;
                // All four flags are cleared together, so the next Stairs trigger again takes the
                // name-based paths.
                RuntimeServices.SetProperty(this.master, "justGotTri1", false);
                RuntimeServices.SetProperty(this.master, "justGotTri2", false);
                RuntimeServices.SetProperty(this.master, "justGotTri3", false);
                RuntimeServices.SetProperty(this.master, "justGotRoads", false);
                this.stairs = 0;
            }

            // Each listed name fades, waits fadeTime, sets the master's level and then loads the
            // scene of the same name.
            if ((other.name == "LostHills" || other.name == "Dungeon1-1" || other.name == "Dungeon1-2" || other.name == "LostWoods" || other.name == "Dungeon2-1" || other.name == "Dungeon2-2" || other.name == "LostRoads" || other.name == "Dungeon3-1" || other.name == "Dungeon3-2") && this.stairs == 0)
            {
                Debug.Log((RuntimeServices.op_Addition((RuntimeServices.op_Addition((RuntimeServices.op_Addition(Time.time, " - Link went down ")), other.name)), ".")));
                GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Stop();
                if (other.name == "LostHills")
                {
                    // The fade object is created before the wait, so it runs during fadeTime,
                    // before the scene load.
                    Instantiate(this.fadeOut, new Vector3(-160, 20, -120), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 3);
                    // Invoked only in the LostHills, Dungeon1-1, Dungeon1-2 and LostWoods
                    // branches; the later branches do not call it.
                    UnityRuntimeServices.Invoke(this.master, "counterReset", new object[] {}, typeof(MonoBehaviour));
                    Application.LoadLevel("LostHills");
                }

                if (other.name == "Dungeon1-1")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 4);
                    UnityRuntimeServices.Invoke(this.master, "counterReset", new object[] {}, typeof(MonoBehaviour));
                    Application.LoadLevel("Dungeon1-1");
                }

                if (other.name == "Dungeon1-2")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 100, 0), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 5);
                    UnityRuntimeServices.Invoke(this.master, "counterReset", new object[] {}, typeof(MonoBehaviour));
                    Application.LoadLevel("Dungeon1-2");
                }

                if (other.name == "LostWoods")
                {
                    Instantiate(this.fadeOut, new Vector3(160, 20, -120), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 6);
                    UnityRuntimeServices.Invoke(this.master, "counterReset", new object[] {}, typeof(MonoBehaviour));
                    Application.LoadLevel("LostWoods");
                }

                if (other.name == "Dungeon2-1")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 7);
                    Application.LoadLevel("Dungeon2-1");
                }

                if (other.name == "Dungeon2-2")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 8);
                    Application.LoadLevel("Dungeon2-2");
                }

                if (other.name == "LostRoads")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 20, -120), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    // Invoked before level is set to 9, and before the scene loads.
                    UnityRuntimeServices.Invoke(this.master, "roadsEntered", new object[] {}, typeof(MonoBehaviour));
                    RuntimeServices.SetProperty(this.master, "level", 9);
                    Application.LoadLevel("LostRoads");
                }

                if (other.name == "Dungeon3-1")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 10);
                    Application.LoadLevel("Dungeon3-1");
                }

                if (other.name == "Dungeon3-2")
                {
                    Instantiate(this.fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                    yield return new WaitForSeconds(this.fadeTime);
                    RuntimeServices.SetProperty(this.master, "level", 11);
                    Application.LoadLevel("Dungeon3-2");
                }
            }

        }

        // Refused while item is already set, so a second trigger entry during a pickup is not
        // taken as an item.
        if (((other).gameObject.tag == "Item" && !this.item))
        {
            // Set first so that movement and slashing stop, and a repeated entry is refused,
            // during the itemTime wait.
            this.item = true;
            Debug.Log((RuntimeServices.op_Addition((RuntimeServices.op_Addition((RuntimeServices.op_Addition(Time.time, " - Link picked up the ")), other.name)), "!")));
            if (!this.played)
            {
                GetComponent<AudioSource>().PlayOneShot(this.itemSound);
                this.played = true;
            }

            (other).gameObject.GetComponent<Renderer>().material.color = Color.clear;
            yield return new WaitForSeconds(this.itemTime);
            // Every Item-tagged pickup grants the sword here, whatever its name.
            UnityRuntimeServices.Invoke(this.master, "swordGot", new object[] {}, typeof(MonoBehaviour));
            this.swordOn = true;
            this.played = false;
            this.item = false;
            Destroy((other).gameObject);
        }

        // Not gated by a flag and has no wait, so each entry with a Heart invokes lifePlus once
        // and destroys the heart in the same frame.
        if ((other).gameObject.tag == "Heart")
        {
            Debug.Log((RuntimeServices.op_Addition((RuntimeServices.op_Addition((RuntimeServices.op_Addition(Time.time, " - Link picked up the ")), other.name)), ".")));
            UnityRuntimeServices.Invoke(this.master, "lifePlus", new object[] {}, typeof(MonoBehaviour));
            if (!this.played)
            {
                GetComponent<AudioSource>().PlayOneShot(this.heartSound);
                this.played = true;
            }

            this.played = false;
            Destroy((other).gameObject);
        }

        // Refused while triforce is already set, so a trigger entered during the relic sequence
        // does not run this block again.
        if (((other).gameObject.tag == "Triforce" && !this.triforce))
        {
            // Both calls run at once, before the wait, so the count already includes this pickup
            // when triforceCount is read below.
            UnityRuntimeServices.Invoke(this.master, "triforcePlus", new object[] {}, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(this.master, "lifeReset", new object[] {}, typeof(MonoBehaviour));
            this.triforce = true;
            Debug.Log((RuntimeServices.op_Addition((RuntimeServices.op_Addition((RuntimeServices.op_Addition(Time.time, " - Link picked up the ")), other.name)), "!!!")));
            GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Stop();
            // The name is copied before the wait, and the branches after triforceTime compare this
            // copy.
            string triforceName = other.name;
            if (!this.played)
            {
                GetComponent<AudioSource>().PlayOneShot(this.triforceSound);
                this.played = true;
            }

            (other).gameObject.GetComponent<Renderer>().material.color = Color.clear;
            // The camera object is spawned at a fixed position.
            Instantiate(this.panOut, new Vector3(0, 3, 0), Quaternion.identity);
            yield return new WaitForSeconds(this.triforceTime);
            // After triforceNGot is invoked, a count of exactly 3 sets level 12 and loads
            // CreditsScreen; any other count sets level 2 and loads OverWorld. A name that matches
            // none of the three loads no scene and only clears the flags and destroys the pickup.
            if (triforceName == "Triforce 1")
            {
                UnityRuntimeServices.Invoke(this.master, "triforce1Got", new object[] {}, typeof(MonoBehaviour));
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "triforceCount"), 3))
                {
                    RuntimeServices.SetProperty(this.master, "level", 12);
                    Application.LoadLevel("CreditsScreen");
                }
                else
                {
                    RuntimeServices.SetProperty(this.master, "level", 2);
                    Application.LoadLevel("OverWorld");
                }
            }

            if (triforceName == "Triforce 2")
            {
                UnityRuntimeServices.Invoke(this.master, "triforce2Got", new object[] {}, typeof(MonoBehaviour));
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "triforceCount"), 3))
                {
                    RuntimeServices.SetProperty(this.master, "level", 12);
                    Application.LoadLevel("CreditsScreen");
                }
                else
                {
                    RuntimeServices.SetProperty(this.master, "level", 2);
                    Application.LoadLevel("OverWorld");
                }
            }

            if (triforceName == "Triforce 3")
            {
                UnityRuntimeServices.Invoke(this.master, "triforce3Got", new object[] {}, typeof(MonoBehaviour));
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "triforceCount"), 3))
                {
                    RuntimeServices.SetProperty(this.master, "level", 12);
                    Application.LoadLevel("CreditsScreen");
                }
                else
                {
                    RuntimeServices.SetProperty(this.master, "level", 2);
                    Application.LoadLevel("OverWorld");
                }
            }

            this.played = false;
            this.triforce = false;
            Destroy((other).gameObject);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
    }

    /// <summary>
    /// Repeats the damage check each physics step while overlapping. The enemy gate allows at most
    /// one hit per enemyTimer window, even when standing inside a hazard.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if (((other).gameObject.tag == "Enemy" && !this.enemy))
            this.EnemyHurt(((other).gameObject));
        if (((other).gameObject.tag == "Projectile" && !this.enemy))
            this.ProjectileHurt(((other).gameObject));
    }

    /// <summary>
    /// other is typed object, so its name, transform and position are all read through late
    /// binding.
    /// </summary>
    public virtual void ProjectileHurt(object other)
    {
        Debug.Log((RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(Time.time, " - Link was hit by a "), UnityRuntimeServices.GetProperty(other, "name")), "!")));
        UnityRuntimeServices.Invoke(this.master, "lifeMinus", new object[] {}, typeof(MonoBehaviour));
        Debug.Log((RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(Time.time, " - Link has "), UnityRuntimeServices.GetProperty(this.master, "life")), " heart pieces left.")));
        GetComponent<AudioSource>().PlayOneShot(this.hurtSound);
        // StartCoroutine runs Death up to its first yield at once, so death is already true when
        // the knockback check below runs, and the killing hit does not push.
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "life"), 0))
            this.StartCoroutine(this.Death());
        // Starts the invulnerability window that Update clears after enemyTimer.
        this.enemy = true;
        this.enemyTime = Time.time;
        // Destroys the parent GameObject of the projectile's transform, not the collider object
        // itself. It is coerced to UnityEngine.Object because Destroy needs that type.
        object projectileParent = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(other, "transform"), "parent"), "gameObject");
        if (!(projectileParent is UnityEngine.Object))
            projectileParent = RuntimeServices.Coerce(projectileParent, typeof(UnityEngine.Object));
        Destroy((UnityEngine.Object)projectileParent);
        if (!this.death)
        {
            CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
            // Moves the character away from the hit by knockBack units in one call, without
            // deltaTime. With 8, the character is pushed 8 units along the normalized vector from
            // the projectile to this object.
            controller.Move((Vector3)(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(other, "transform"), "position")), "normalized"), knockBack)));
        }
    }

    /// <summary>
    /// Same sequence as ProjectileHurt, but nothing is destroyed; the enemy stays in the scene.
    /// </summary>
    public virtual void EnemyHurt(object other)
    {
        Debug.Log((RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(Time.time, " - Link was hit by a "), UnityRuntimeServices.GetProperty(other, "name")), "!")));
        UnityRuntimeServices.Invoke(this.master, "lifeMinus", new object[] {}, typeof(MonoBehaviour));
        Debug.Log((RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(Time.time, " - Link has "), UnityRuntimeServices.GetProperty(this.master, "life")), " heart pieces left.")));
        GetComponent<AudioSource>().PlayOneShot(this.hurtSound);
        if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.master, "life"), 0))
            this.StartCoroutine(this.Death());
        this.enemy = true;
        this.enemyTime = Time.time;
        if (!this.death)
        {
            CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
            // The push comes from the enemy's position to this object's position, with a length of
            // knockBack.
            controller.Move((Vector3)(RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityRuntimeServices.GetProperty(RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(other, "transform"), "position")), "normalized"), knockBack)));
        }
    }

    public virtual IEnumerator Death()
    {
        // Set before the first yield so that Update stops movement and the hurt methods skip
        // knockback immediately.
        this.death = true;
        Debug.Log((RuntimeServices.op_Addition(Time.time, " - Link Died!")));
        UnityRuntimeServices.Invoke(this.master, "deathPlus", new object[] {}, typeof(MonoBehaviour));
        // Music stays stopped; the OverWorld load at the end of Death follows.
        GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().Stop();
        if (!this.played)
        {
            GetComponent<AudioSource>().PlayOneShot(this.deathSound);
            this.played = true;
        }

        // Two waits: the body is hidden and the sparkle spawned after deathTime, then the scene
        // changes after postDeathTime more, at 3 s in total with the defaults.
        yield return new WaitForSeconds(this.deathTime);
        this.graphic.GetComponent<Renderer>().material.color = Color.clear;
        Instantiate(this.sparkle, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(this.postDeathTime);
        this.played = false;
        this.death = false;
        // Level is set to 2 and lifeReset is invoked before the load, so the values on the master
        // are ready when OverWorld loads.
        RuntimeServices.SetProperty(this.master, "level", 2);
        UnityRuntimeServices.Invoke(this.master, "lifeReset", new object[] {}, typeof(MonoBehaviour));
        Application.LoadLevel("OverWorld");
    }

    public virtual void Main()
    {
    }
}
