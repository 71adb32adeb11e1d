using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioVisualizer : MonoBehaviour
{
    AudioSource audioSource;
    /// <summary>
    /// 1024 is a power of two, which GetSpectrumData requires.
    /// </summary>
    private float[] samples = new float[1024];
    private float[] spectrum = new float[1024];
    private float rmsValue;
    private float dbValue;
    private float pitchValue;
    public GameObject targetObject; // Object whose scale will change
    public float scaleFactor = 50f;  // Adjust to make the scale change more or less dramatic
    public float sensitivity = 2f;   // Adjust for more or less audio sensitivity

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        AnalyzeSound();
        UpdateObjectScale();
    }

    void AnalyzeSound()
    {
        // Get the audio data
        audioSource.GetOutputData(samples, 0);

        // Calculate RMS (Loudness level)
        float sum = 0;
        for (int i = 0; i < samples.Length; i++)
        {
            sum += samples[i] * samples[i];  // Sum of squares of all samples
        }
        // This is the RMS of channel 0. The dB below uses 0.1 as reference: RMS 0.1 gives 0 dB,
        // RMS 0.01 gives -20 dB, and silence gives negative infinity.
        rmsValue = Mathf.Sqrt(sum / samples.Length);

        // Convert RMS value to decibels (dB)
        dbValue = 20 * Mathf.Log10(rmsValue / 0.1f);

        // Analyze the spectrum to find the pitch
        audioSource.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);

        float maxV = 0;
        int maxN = 0;
        for (int i = 0; i < spectrum.Length; i++)
        {
            // The strict comparison keeps the first of equal peaks; an all-zero spectrum leaves
            // maxN at 0.
            if (spectrum[i] > maxV && spectrum[i] > 0)
            {
                maxV = spectrum[i];
                maxN = i;
            }
        }

        // Convert the data to frequency (Hz)
        float freqN = maxN;
        // Neighbouring bins are read only when both exist, so the two edge bins skip refinement.
        if (maxN > 0 && maxN < spectrum.Length - 1)
        {
            float leftRatio = spectrum[maxN - 1] / spectrum[maxN];
            float rightRatio = spectrum[maxN + 1] / spectrum[maxN];
            // The bin-to-Hz step below halves the sample rate with integer division: at 48000 Hz,
            // bin 10 maps to 10 × 24000 / 1024 ≈ 234.4 Hz.
            freqN += 0.5f * (rightRatio * rightRatio - leftRatio * leftRatio);
        }

        // Convert from bin index to frequency (Hz)
        pitchValue = freqN * (AudioSettings.outputSampleRate / 2) / spectrum.Length;
    }

    void UpdateObjectScale()
    {
        // Scale the object based on the RMS (Loudness level)
        float scaleY = Mathf.Clamp(rmsValue * scaleFactor * sensitivity, 0.1f, 10f);
        // Only Y is driven; X and Z keep their current values. Example: RMS 0.05 × 50 × 2 = 5, and
        // silence clamps to 0.1.
        targetObject.transform.localScale = new Vector3(targetObject.transform.localScale.x, scaleY, targetObject.transform.localScale.z);
    }
}
