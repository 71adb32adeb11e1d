/*
 * Handles a hit when triggerObject enters this trigger: it plays a clip at this position, swaps
 * objectToDisappear for objectToAppear and takes healthDecreaseAmount off health. After
 * interactionDuration seconds it hides objectToDisappearOnTouch and swaps the two objects back.
 * The triggered flag blocks new hits until that revert finishes. Health is shown as "HEALTH: n",
 * and reaching zero loads gameOverSceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class InteractionScript : MonoBehaviour
{
    public GameObject triggerObject;       
    public GameObject objectToDisappear;   
    public GameObject objectToAppear;      
    public GameObject objectToDisappearOnTouch; 
    public AudioClip audioClip;            
    public TMP_Text statusText;             
    public float interactionDuration = 2f;  
    public int initialHealth = 100;         
    public int healthDecreaseAmount = 5;    
    public TMP_Text healthText;  
    public string gameOverSceneName;         

    private bool triggered = false;         
    private string originalStatusText;      
    private int currentHealth;              

    void Start()
    {
        currentHealth = initialHealth;
        UpdateHealthText();  
    }

    void Update()
    {
        if (triggerObject != null && !triggered && Input.GetKeyDown(KeyCode.Space))
        {
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == triggerObject && !triggered)
        {
            triggered = true; 

            if (audioClip != null)
            {
                // PlayClipAtPoint creates its own temporary source, so this object needs no
                // AudioSource.
                AudioSource.PlayClipAtPoint(audioClip, transform.position);
            }

            if (objectToDisappear != null)
            {
                objectToDisappear.SetActive(false);
            }

            if (objectToAppear != null)
            {
                objectToAppear.SetActive(true);
            }

            DecreaseHealth();
            StartCoroutine(RevertInteractionCoroutine());
        }
    }

    private void DecreaseHealth()
    {
        currentHealth -= healthDecreaseAmount;
        // Clamping keeps health within 0..initialHealth. With 100 and a step of 5, the twentieth
        // hit gives 0 and triggers the game-over load.
        currentHealth = Mathf.Clamp(currentHealth, 0, initialHealth);  

        UpdateHealthText();

        if (currentHealth <= 0)
        {
            SceneManager.LoadScene(gameOverSceneName);
        }
    }

    private System.Collections.IEnumerator RevertInteractionCoroutine()
    {
        yield return new WaitForSeconds(interactionDuration);

        if (objectToDisappearOnTouch != null)
        {
            objectToDisappearOnTouch.SetActive(false);
        }

        if (objectToDisappear != null)
        {
            objectToDisappear.SetActive(true);
        }

        if (objectToAppear != null)
        {
            objectToAppear.SetActive(false); 
        }

        triggered = false; 
    }

    private void UpdateHealthText()
    {
        if (healthText != null)
        {
            healthText.text = "HEALTH: " + currentHealth.ToString(); 
        }
    }
}
