/*
 * Plays the start clip once, then, after that clip's length, switches the same source to the loop
 * clip and repeats it.
 */
using UnityEngine;

public class Music_Controller : MonoBehaviour
{
    public AudioSource source;

    public AudioClip start;
    public AudioClip loop;
    // Start is called before the first frame update
    void Start()
    {
        source.clip = start;
        source.Play();
        Invoke("Change_Track", source.clip.length);
    }

    private void Change_Track()
    {
        source.clip = loop;
        source.loop = true;
        source.Play();
    }
}
