/*
 * Handles collisions on a ground object. A "Stone" contact fails the level, and boxes or shooters
 * landing here count as collected through the same GameManager methods that
 * CollisionTriggerHandler uses. Each pickup is retagged so it is counted once. Its three static
 * origin flags share names with those in CollisionTriggerHandler but are separate fields.
 */
using UnityEngine;

public class GroundCollisionLC : MonoBehaviour
{


    public static bool IsFromBoxes;

    //for rings count
    public static bool IsFromStars;

    public static bool IsFromMachines;


    void Start()
    {
        IsFromBoxes = false;
        IsFromStars = false;
        IsFromMachines = false;

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Stone")
        {
            Debug.Log("Stone colld");
            // Fails on every stone contact; LevelFail_M clears the flag after showing the fail
            // screen.
            StaticVariables.Is_LevelFailed = true;
            GameManager.Instance.LevelFail_M();
        }



        if (collision.gameObject.tag == "BoxT")
        {
            IsFromBoxes = true;
            // Retagged first so the same box is not counted again on later contacts.
            collision.gameObject.tag = "Untagged";
            StaticVariables.Remainingboxes++;
            Debug.Log("raim" + StaticVariables.Remainingboxes);
            Debug.Log("Ground::Touched");
            GameManager.Instance.CheckLevelComplete_Boxes();
            Debug.Log("Boxes:: " + GameManager.AllBoxesCollected + "Stars:: " + GameManager.AllStarsCollected + "Machine:: " + GameManager.AllMachinesCollected);

        }
        if (collision.gameObject.tag == "ShooterT")
        {
            IsFromMachines = true;
            // Retagged first so the same shooter is not counted again on later contacts.
            collision.gameObject.tag = "Untagged";
            StaticVariables.Remainingmachines++;
            Debug.Log("raim" + StaticVariables.Remainingmachines);
            GameManager.Instance.CheckLevelComplete_Shooters();
            Debug.Log("Boxes:: " + GameManager.AllBoxesCollected + "Stars:: " + GameManager.AllStarsCollected + "Machine:: " + GameManager.AllMachinesCollected);
        }
        if (collision.gameObject.tag == "Vehicle")
        {

            Debug.Log("Yes...vehicle is on road");


        }

    }

    /// <summary>
    /// LevelComplete_M is called whenever all three flags are true, but it only scores when
    /// Is_LevelComplete is set, which here needs the vehicle to be on the ground.
    /// </summary>
    void Call_LvlComp()
    {
        if (GameManager.AllBoxesCollected && GameManager.AllStarsCollected && GameManager.AllMachinesCollected)
        {
            if (CollisionTriggerHandler.Is_OnGround)
            {
                StaticVariables.Is_LevelComplete = true;
            }

            Debug.Log("LC ikada nunchi");
            GameManager.Instance.LevelComplete_M();
            Debug.Log("Call_LvlComp");
        }

    }
}
