/*
 * Keeps a health value, shown as HEALTH: n in healthText, and lowers it by healthDecreaseAmount
 * whenever something tagged DamageDealer collides with this object.
 */
using UnityEngine;
using TMPro;

public class HealthDecreaseOnHit : MonoBehaviour
{
    public TextMeshProUGUI healthText;
    public int initialHealth = 100;
    public int healthDecreaseAmount = 5;


    private int currentHealth;

    void Start()
    {
        currentHealth = initialHealth;
        UpdateHealthText();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("DamageDealer"))
        {
            DecreaseHealth();
        }
    }

    void DecreaseHealth()
    {
        currentHealth -= healthDecreaseAmount;
        // Clamping keeps health between 0 and initialHealth: at 3 with a loss of 5, it shows 0.
        currentHealth = Mathf.Clamp(currentHealth, 0, initialHealth);
        UpdateHealthText();
    }

    void UpdateHealthText()
    {
        healthText.text = "HEALTH: " + currentHealth.ToString();
    }
}
