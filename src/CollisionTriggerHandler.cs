/*
 * Reacts to trigger and collision contacts on the object it is attached to, choosing a branch by
 * the other object's tag. Grass and gravity zones set the shared Is_OnGround flag and world
 * gravity. Tagged rings, boxes and shooters are each counted once and reported to GameManager,
 * while bullets and "Finish" contacts cost health and can fail the level. Completion is only
 * checked on landing on grass, so a level ends when all three GameManager flags are true and the
 * player next touches grass. Start looks up two named audio objects, so they must already be
 * active in the scene.
 */
using UnityEngine;

public class CollisionTriggerHandler : MonoBehaviour
{

    /// <summary>
    /// Set in Start, so it holds whichever instance started last.
    /// </summary>
    public static CollisionTriggerHandler Instance = null;

    /// <summary>
    /// Raised once per ring picked up; Start does not reset it, and GameManager turns it into the
    /// star bonus at 10 points per star.
    /// </summary>
    public static int StarCount;

    /// <summary>
    /// Shared with GroundCollisionLC, which reads it to decide whether a completion counts.
    /// </summary>
    public static bool Is_OnGround;
    AudioSource Star_BGS;
    AudioSource Shoot_BGS;
    public static bool IsFromBoxes;

    //for rings count
    public static bool IsFromStars;

    public static bool IsFromMachines;




    void Start()
    {
        Instance = this;
        IsFromBoxes = false;
        IsFromStars = false;
        IsFromMachines = false;
        For_Sounds();
        Is_OnGround = true;
    }

    void For_Sounds()
    {
        // GameObject.Find only returns active objects; if either name is missing, the GetComponent
        // call throws NullReferenceException and the sounds stay unset.
        Star_BGS = GameObject.Find("STAR_BGG").GetComponent<AudioSource>();
        Shoot_BGS = GameObject.Find("SHOOT_BGG").GetComponent<AudioSource>();
        Star_BGS.Stop();
        Shoot_BGS.Stop();
    }

  

    void OnTriggerExit(Collider _exitTrig)
    {
        // Leaving grass clears the flag, so being airborne is the state between an exit and the
        // next grass or gravity-zone entry.
        if (_exitTrig.gameObject.tag == "Grass")
        {
            Is_OnGround = false;
        }

    }

    void OnTriggerEnter(Collider _enterTrig)
    {
        if (_enterTrig.gameObject.tag == "Grass")
        {
            Is_OnGround = true;
            // Restores normal gravity after an IncGravity zone set it to -15.8.
            Physics.gravity = new Vector3(0, -9.8f, 0);


            // Flags for categories a level does not use start true in GameManager, so, for
            // example, level 1 completes here once its boxes are in.
            if (GameManager.AllBoxesCollected && GameManager.AllStarsCollected && GameManager.AllMachinesCollected)
            {
                StaticVariables.Is_LevelComplete = true;
                Debug.Log("LC");
                GameManager.Instance.LevelComplete_M();

            }
        }
        if (_enterTrig.gameObject.tag == "IncGravity")
        {
            Is_OnGround = false;
            // Stronger gravity lasts until the next grass entry resets it.
            Physics.gravity = new Vector3(0, -15.8f, 0);
        }

        if (_enterTrig.gameObject.tag == "Bullet")
        {
            // Turning the bullet's collider solid lets its later contacts arrive as collisions,
            // which the Bullet branch of OnCollisionEnter handles.
            _enterTrig.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
        }

        if (_enterTrig.gameObject.tag == "CamChange1")
        {

        }

        if (_enterTrig.gameObject.tag == "CamChange2")
        {
        }

        if (_enterTrig.gameObject.tag == "RingT")
        {
            IsFromStars = true;
            // Retagging first means repeated trigger calls for the same ring match no branch, so
            // it is counted only once.
            _enterTrig.gameObject.tag = "Untagged";
            Star_BGS.Play();
            StarCount++;
            // Remainingstars feeds GameManager's stored ring count when a level is reloaded.
            StaticVariables.Remainingstars++;
            Debug.Log("reM:Stars::" + StaticVariables.Remainingstars);
            _enterTrig.gameObject.SetActive(false);
            GameManager.Instance.CheckLevelComplete_Stars();
        }

    }

    void ShwoCamDealy()
    {

        VehicleCamera.Switch = 6;

        // Invoke finds the method by name string, so renaming DefaultCameraCome breaks this
        // without an error at compile time.
        Invoke("DefaultCameraCome", 3);
    }

    void DefaultCameraCome()
    {

        CameraFollow.camviewvalue = 1;
    }



    void OnCollisionEnter(Collision _enterCol)
    {
        if (_enterCol.gameObject.tag == "Finish")
        {
            // Each hit removes 5 of 100 health, so the 20th hit reaches 0 and fails the level.
            HealthBarDec.Instance.DecreaseHealth();

            Debug.Log("car colld with finish");
            if (HealthBarDec.Instance.cur_health <= 0)
            {
                StaticVariables.Is_LevelFailed = true;
                GameManager.Instance.LevelFail_M();
            }

        }

        if (_enterCol.gameObject.tag == "Bullet")
        {
            HealthBarDec.Instance.DecreaseHealth();

            // Destroying the bullet stops a second collision from the same bullet.
            Destroy(_enterCol.gameObject);

            if (HealthBarDec.Instance.cur_health <= 0)
            {
                StaticVariables.Is_LevelFailed = true;
                GameManager.Instance.LevelFail_M();
            }

        }


        if (_enterCol.gameObject.tag == "ShooterT")
        {
            IsFromMachines = true;
            // Retagged so this shooter cannot be counted again on later contacts.
            _enterCol.gameObject.tag = "Untagged";
            Shoot_BGS.Play();
            StaticVariables.Remainingmachines++;
            Debug.Log("reM:Boxes::" + StaticVariables.Remainingmachines);

            GameManager.Instance.CheckLevelComplete_Shooters();

            // Collision.rigidbody is the other object's body; adding one when absent lets the hit
            // shooter be moved by physics.
            if (!_enterCol.rigidbody)
            {
                _enterCol.gameObject.AddComponent<Rigidbody>();
            }

            Debug.Log("Boxes:: " + GameManager.AllBoxesCollected + "Stars:: " + GameManager.AllStarsCollected + "Machine:: " + GameManager.AllMachinesCollected);
        }

        if (_enterCol.gameObject.tag == "BoxT")
        {
            IsFromBoxes = true;
            _enterCol.gameObject.tag = "Untagged";
            StaticVariables.Remainingboxes++;
            Debug.Log("reM:Boxes::" + StaticVariables.Remainingboxes);
            GameManager.Instance.CheckLevelComplete_Boxes();
            Debug.Log("Boxes:: " + GameManager.AllBoxesCollected + "Stars:: " + GameManager.AllStarsCollected + "Machine:: " + GameManager.AllMachinesCollected);
        }

        Debug.Log("Boxes:: " + GameManager.AllBoxesCollected + "Stars:: " + GameManager.AllStarsCollected + "Machine:: " + GameManager.AllMachinesCollected);
    }

    public void CheckState()
    {

        // The flag must be set before the call, because ResumeForLife_M only hides the controls
        // when it is true and the level is neither failed nor complete.
        StaticVariables.Is_ResumedAtSavePoint = true;
        GameManager.Instance.ResumeForLife_M();


    }
}
