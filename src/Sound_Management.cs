using UnityEngine;

public class Sound_Management : MonoBehaviour
{
    public AudioSource source;

    public AudioClip bad;
    public AudioClip good1;
    public AudioClip good2;
    public AudioClip good3;
    public AudioClip great1;
    public AudioClip great2;
    public AudioClip great3;

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play_bad()
    {
        source.PlayOneShot(bad, 1f);
    }

    public void Play_random_good()
    {
        // The upper bound is exclusive for ints, so the pick is 1 to 3 and the default case is never hit.
        switch (Random.Range(1, 4))
        {
            case 1: source.PlayOneShot(good1, 0.7f); break;
            case 2: source.PlayOneShot(good2, 0.7f); break;
            case 3: source.PlayOneShot(good3, 0.7f); break;
            default: source.PlayOneShot(good1, 0.7f);break;
        }
    }

    public void Play_random_great()
    {
        switch (Random.Range(1, 4))
        {
            case 1: source.PlayOneShot(great1, 0.7f); break;
            case 2: source.PlayOneShot(great2, 0.7f); break;
            case 3: source.PlayOneShot(great3, 0.7f); break;
            default: source.PlayOneShot(great1, 0.7f); break;
        }
    }
}
