using UnityEngine; // Provides core Unity functionalities.
using TMPro; // Provides functionalities related to TextMesh Pro (TMP_Text component).
using System.Collections; // Provides functionalities for using coroutines.
using System.Collections.Generic; // Provides functionalities for using lists and other collections.

// Assign a class for random events
public class EventScript2 : MonoBehaviour
{
    // List of tracking game objects
    private List<GameObject> neighborClones = new List<GameObject>();
    /// <summary>
    /// Clones spawned by the three cloning events are tracked here so StopCurrentEvent can destroy
    /// them even when the owning coroutine is stopped before its own cleanup runs.
    /// </summary>
    private List<GameObject> fruitGummyClones = new List<GameObject>();
    private List<GameObject> baldiPurgatoryClones = new List<GameObject>();

    public AudioSource audioSource; // AudioSource component used to play audio clips.

    // AudioClips for various events.
    public AudioClip basicsAudioClip;
    public AudioClip neighborAudioClip;
    public AudioClip baldiPurgatoryAudioClip;
    public AudioClip fbiAttackAudioClip;
    public AudioClip lightsOutAudioClip;
    public AudioClip faldiAudioClip;
    public AudioClip wallsAudioClip;

    // GameObjects used or activated during events.
    public GameObject targetObject;
    public GameObject neighborTargetObject;
    public GameObject fruitGummyTargetObject;
    public GameObject baldiPurgatoryTargetObject;
    public GameObject adFrenzyObject;
    public GameObject adFrenzyObject2; // Multiple objects for the Ad Frenzy event.
    public GameObject adFrenzyObject3;
    public GameObject lightsOutTargetObject;
    public GameObject fbiTargetObject1;
    public GameObject fbiTargetObject2;
    public GameObject faldiObject1;
    public GameObject faldiObject2;
    public GameObject neighborCloneObject; // Object to be cloned during the Neighbor event.
    public GameObject fruitGummyCloneObject; // Object to be cloned during the Fruit Gummy event.
    public GameObject baldiPurgatoryCloneObject;
    public GameObject wallsTargetObject1;
    public GameObject wallsTargetObject2;

    // Ambient colors for various events.
    public Color eventAmbientColor = Color.red;
    public Color defaultAmbientColor = Color.white;
    public Color baldiPurgatoryAmbientColor = Color.black;
    public Color lightsOutAmbientColor = Color.gray;

    // Text mesh for displaying event-related text.
    public TextMeshProUGUI textMeshPro;

    // Timer and state variables for controlling event flow.
    private float eventInterval; // How long between each event
    /// <summary>
    /// Counts down only while eventAllowed is set and no event is running, so the wait between
    /// events never overlaps an event.
    /// </summary>
    private float eventTimer;
    private bool eventRunning;
    /// <summary>
    /// Once set, this stays true for the life of this component, even if the text later changes.
    /// </summary>
    private bool eventAllowed; // Ensures events only start after a specific text is displayed.

    // Variable to track the last event played.
    private int lastEventIndex = -1;

    // Initialization method.
    private void Start()
    {
        // Every reference is checked up front; if any is missing, the error is logged and none of
        // the event objects are hidden.
        if (audioSource == null || basicsAudioClip == null || neighborAudioClip == null || baldiPurgatoryAudioClip == null ||
            fbiAttackAudioClip == null || lightsOutAudioClip == null || faldiAudioClip == null || wallsAudioClip == null ||
            targetObject == null || neighborTargetObject == null || fruitGummyTargetObject == null || baldiPurgatoryTargetObject == null ||
            adFrenzyObject == null || adFrenzyObject2 == null || adFrenzyObject3 == null || lightsOutTargetObject == null ||
            fbiTargetObject1 == null || fbiTargetObject2 == null || faldiObject1 == null || faldiObject2 == null ||
            neighborCloneObject == null || fruitGummyCloneObject == null || baldiPurgatoryCloneObject == null ||
            wallsTargetObject1 == null || wallsTargetObject2 == null || textMeshPro == null)
        {
            Debug.LogError("One or more required components are not assigned.");
            return;
        }

        // Deactivate all objects at the start of the session.
        targetObject.SetActive(false);
        neighborTargetObject.SetActive(false);
        fruitGummyTargetObject.SetActive(false);
        baldiPurgatoryTargetObject.SetActive(false);
        adFrenzyObject.SetActive(false);
        adFrenzyObject2.SetActive(false);
        adFrenzyObject3.SetActive(false);
        lightsOutTargetObject.SetActive(false);
        fbiTargetObject1.SetActive(false);
        fbiTargetObject2.SetActive(false);
        faldiObject1.SetActive(false);
        faldiObject2.SetActive(false);
        wallsTargetObject1.SetActive(false);
        wallsTargetObject2.SetActive(false);
    }

    // Update method runs every frame.
    private void Update()
    {
        // Events begin only after textMeshPro shows exactly the string below (exact,
        // case-sensitive match); until then the timer does not run.
        if (!eventRunning)
        {
            // Checks if the events can be allowed to start.
            if (!eventAllowed && textMeshPro.text == "2/8 Note of Books") // Necessary text
            {
                eventAllowed = true; // Allow events to start.
                ResetEventTimer(); // Start the timer.
            }
            if (eventAllowed)
            {
                eventTimer -= Time.deltaTime;
                if (eventTimer <= 0)
                {
                    // StartCoroutine runs each event up to its first yield, so eventRunning is
                    // already true here and the new interval only counts down once the event ends.
                    // Example: a 20 s event followed by a 120 s draw puts 140 s between event
                    // starts.
                    StartRandomEvent();
                    ResetEventTimer();
                }
            }
        }
    }

    // Resets the event timer with a random interval.
    private void ResetEventTimer()
    {
        // The float overload includes both ends, so any wait from 100 to 150 seconds can be drawn.
        eventInterval = Random.Range(100f, 150f); // Interval is 100-150 seconds.
        eventTimer = eventInterval;
        Debug.Log($"Next event in: {eventInterval} seconds");
    }

    // Starts a random event.
    private void StartRandomEvent()
    {
        // Clears objects, clones, audio and ambient light left by the previous event before the
        // next one starts.
        StopCurrentEvent();  // Stop any ongoing event before starting a new one
        int randomEvent;

        // Ensure that the next event is different from the last one.
        do
        {
            // The integer overload excludes the upper bound, so this draws 0 to 8, one per case
            // below; adding an event means raising 9. A repeat of the previous index is redrawn;
            // the initial -1 means the first draw is never rejected.
            randomEvent = Random.Range(0, 9);  // Trigger a different event from the last.
        } while (randomEvent == lastEventIndex);

        lastEventIndex = randomEvent;

        switch (randomEvent)
        {
            case 0:
                Debug.Log("Starting Basics In Behavior Event");
                StartCoroutine(BasicsInBehaviorEvent());
                break;
            case 1:
                Debug.Log("Starting Neighbor Event");
                StartCoroutine(NeighborEvent());
                break;
            case 2:
                Debug.Log("Starting Fruit Gummy Event");
                StartCoroutine(FruitGummyEvent());
                break;
            case 3:
                Debug.Log("Starting Baldi Purgatory Event");
                StartCoroutine(BaldiPurgatoryEvent());
                break;
            case 4:
                Debug.Log("Starting Ad Frenzy Event");
                StartCoroutine(AdFrenzyEvent());
                break;
            case 5:
                Debug.Log("Starting Lights Out Event");
                StartCoroutine(LightsOutEvent());
                break;
            case 6:
                Debug.Log("Starting FBI Attack Event");
                StartCoroutine(FbiAttackEvent());
                break;
            case 7:
                Debug.Log("Starting Faldi Event");
                StartCoroutine(FaldiEvent());
                break;
            case 8:
                Debug.Log("Starting Walls Event");
                StartCoroutine(WallsEvent());
                break;
        }
    }

    // Stops the current event and resets the state.
    private void StopCurrentEvent()
    {
        // Stops every coroutine on this component, including an event still waiting on its audio,
        // whose own cleanup then never runs; the lines below do that cleanup instead.
        StopAllCoroutines(); // Stop all running coroutines.
        if (audioSource.isPlaying) audioSource.Stop(); // Stop any playing audio.

        // Deactivate all event-related objects.
        targetObject.SetActive(false);
        neighborTargetObject.SetActive(false);
        fruitGummyTargetObject.SetActive(false);
        baldiPurgatoryTargetObject.SetActive(false);
        adFrenzyObject.SetActive(false);
        adFrenzyObject2.SetActive(false);
        adFrenzyObject3.SetActive(false);
        lightsOutTargetObject.SetActive(false);
        fbiTargetObject1.SetActive(false);
        fbiTargetObject2.SetActive(false);
        faldiObject1.SetActive(false);
        faldiObject2.SetActive(false);
        wallsTargetObject1.SetActive(false);
        wallsTargetObject2.SetActive(false);
        // Ambient light is a scene-wide setting, so it must be restored here or it carries into
        // the next event.
        RenderSettings.ambientLight = defaultAmbientColor; // Reset ambient light color.

        // Destroy clones for Neighbor, Fruit Gummy, Baldi Purgatory events.
        foreach (var clone in neighborClones)
        {
            Destroy(clone);
        }
        neighborClones.Clear();
        foreach (var clone in fruitGummyClones)
        {
            Destroy(clone);
        }
        fruitGummyClones.Clear();
        foreach (var clone in baldiPurgatoryClones)
        {
            Destroy(clone);
        }
        baldiPurgatoryClones.Clear();

        // The next event's coroutine sets this back to true on its first step.
        eventRunning = false; // Mark that no event is running.
    }

    // Event methods
    private IEnumerator BasicsInBehaviorEvent()
    {
        eventRunning = true;
        audioSource.clip = basicsAudioClip;
        audioSource.Play();
        targetObject.SetActive(true);

        // The objects stay active until the clip stops playing; the reset after it runs only if the
        // coroutine is not stopped first.
        yield return new WaitUntil(() => !audioSource.isPlaying);

        targetObject.SetActive(false);
        eventRunning = false;
    }

    private IEnumerator NeighborEvent()
    {
        eventRunning = true;
        audioSource.clip = neighborAudioClip;
        audioSource.Play();
        neighborTargetObject.SetActive(true);

        // Instantiate clones at different positions or with some offset.
        for (int i = 0; i < 5; i++)
        {
            // Clones are placed in world space at X = 0, 2, 4, 6 and 8 with no parent, regardless
            // of where the template sits.
            GameObject newClone = Instantiate(neighborCloneObject, new Vector3(i * 2, 0, 0), Quaternion.identity);
            // A copy keeps the template's active state, so this shows the clone even if the
            // template is kept inactive.
            newClone.SetActive(true);
            neighborClones.Add(newClone);  // Track the instantiated clone.
        }

        yield return new WaitUntil(() => !audioSource.isPlaying);

        // Destroy clones and reset the event.
        foreach (var clone in neighborClones)
        {
            Destroy(clone);  // Destroy each tracked clone.
        }
        neighborClones.Clear();  // Clear the list for the next event.

        neighborTargetObject.SetActive(false);  // Deactivate target object.
        eventRunning = false;
    }

    private IEnumerator FruitGummyEvent()
    {
        eventRunning = true;
        audioSource.clip = neighborAudioClip;
        audioSource.Play();
        fruitGummyTargetObject.SetActive(true);

        // Instantiate clones at different positions or with some offset.
        for (int i = 0; i < 5; i++)
        {
            GameObject newClone = Instantiate(fruitGummyCloneObject, new Vector3(i * 2, 0, 0), Quaternion.identity);
            newClone.SetActive(true);
            fruitGummyClones.Add(newClone);  // Track the instantiated clone.
        }

        yield return new WaitUntil(() => !audioSource.isPlaying);

        // Destroy clones and reset the event.
        foreach (var clone in fruitGummyClones)
        {
            Destroy(clone);  // Destroy each tracked clone.
        }
        fruitGummyClones.Clear();  // Clear the list for the next event.

        fruitGummyTargetObject.SetActive(false);  // Deactivate target object.
        eventRunning = false;
    }

    private IEnumerator BaldiPurgatoryEvent()
    {
        eventRunning = true;
        audioSource.clip = baldiPurgatoryAudioClip;
        audioSource.Play();
        // This override is undone after the wait, or by StopCurrentEvent if the event is
        // interrupted.
        RenderSettings.ambientLight = baldiPurgatoryAmbientColor;
        baldiPurgatoryTargetObject.SetActive(true);

        // Instantiate clones at different positions or with some offset.
        for (int i = 0; i < 5; i++)
        {
            GameObject newClone = Instantiate(baldiPurgatoryCloneObject, new Vector3(i * 2, 0, 0), Quaternion.identity);
            newClone.SetActive(true);
            baldiPurgatoryClones.Add(newClone);  // Track the instantiated clone.
        }

        yield return new WaitUntil(() => !audioSource.isPlaying);

        // Destroy clones and reset the event.
        foreach (var clone in baldiPurgatoryClones)
        {
            Destroy(clone);  // Destroy each tracked clone.
        }
        baldiPurgatoryClones.Clear();  // Clear the list for the next event.

        RenderSettings.ambientLight = defaultAmbientColor;  // Restore default ambient light color.
        baldiPurgatoryTargetObject.SetActive(false);  // Deactivate target object.
        eventRunning = false;
    }

    private IEnumerator AdFrenzyEvent()
    {
        eventRunning = true;
        // This event plays no audio and lasts a fixed 30 seconds.
        adFrenzyObject.SetActive(true);
        adFrenzyObject2.SetActive(true);
        adFrenzyObject3.SetActive(true);
        yield return new WaitForSeconds(30f);
        adFrenzyObject.SetActive(false);
        adFrenzyObject2.SetActive(false);
        adFrenzyObject3.SetActive(false);
        eventRunning = false;
    }

    private IEnumerator LightsOutEvent()
    {
        eventRunning = true;
        audioSource.clip = lightsOutAudioClip;
        audioSource.Play();
        RenderSettings.ambientLight = lightsOutAmbientColor;
        yield return new WaitUntil(() => !audioSource.isPlaying);
        RenderSettings.ambientLight = defaultAmbientColor;
        eventRunning = false;
    }

    private IEnumerator FbiAttackEvent()
    {
        eventRunning = true;
        audioSource.clip = fbiAttackAudioClip;
        audioSource.Play();
        fbiTargetObject1.SetActive(true);
        fbiTargetObject2.SetActive(true);
        yield return new WaitUntil(() => !audioSource.isPlaying);
        fbiTargetObject1.SetActive(false);
        fbiTargetObject2.SetActive(false);
        eventRunning = false;
    }

    private IEnumerator FaldiEvent()
    {
        eventRunning = true;
        audioSource.clip = faldiAudioClip;
        audioSource.Play();
        faldiObject1.SetActive(true);
        faldiObject2.SetActive(true);
        yield return new WaitUntil(() => !audioSource.isPlaying);
        faldiObject1.SetActive(false);
        faldiObject2.SetActive(false);
        eventRunning = false;
    }

    private IEnumerator WallsEvent()
    {
        eventRunning = true;
        audioSource.clip = wallsAudioClip;
        audioSource.Play();
        wallsTargetObject1.SetActive(true);
        wallsTargetObject2.SetActive(true);
        yield return new WaitUntil(() => !audioSource.isPlaying);
        wallsTargetObject1.SetActive(false);
        wallsTargetObject2.SetActive(false);
        eventRunning = false;
    }
}
