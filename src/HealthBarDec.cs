/*
 * Tracks the vehicle's health and shows it as a UI image fill. Each DecreaseHealth call removes 5,
 * so full health of 100 reaches 0 after 20 hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarDec : MonoBehaviour
{
    public static HealthBarDec Instance;
    public Image Bar;
    public float max_health = 100;
    public float cur_health = 100;

    void Start()
    {
        Instance = this;
        cur_health = max_health;
    }

    public void DecreaseHealth()
    {
        cur_health -= 5;

        // Fill fraction: 85 of 100 gives 0.85.
        float calc_health = cur_health / max_health;
        SetHealth(calc_health);
		Debug.Log("Health:"+ cur_health);
    }

    public void SetHealth(float myhealth)
    {
        Bar.fillAmount = myhealth;
    }
}
