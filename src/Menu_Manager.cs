/*
 * Bobs the menu object up and down on a sine of a per-frame counter and, when Fire1 is pressed,
 * picks an action from its current height: high starts scene 1, low quits, and the middle band
 * opens credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_Manager : MonoBehaviour
{
    private float degree = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        degree++;
        // The height spans ±1.5 and one full cycle takes 360 frames; it is above 0.8 only while
        // the sine exceeds about 0.53.
        transform.position = new Vector3(transform.position.x, Sinus(degree)* 1.5f, transform.position.z);
        upgradeRotation();
        if (Input.GetButtonDown("Fire1"))
        {
            Check();
        }
    }

    private void upgradeRotation()
    {
            // Scaled by Time.deltaTime, so it turns at 6 degrees per second regardless of frame
            // rate.
            transform.Rotate(0, 0, -6 * Time.deltaTime);
    }

    private float Sinus(float deg)
    {
        return Mathf.Sin(deg * Mathf.Deg2Rad);
    }

    private void Check()
    {
        if (transform.position.y > 0.8f)
        {
            SceneManager.LoadScene("1");
        }else if (transform.position.y < -0.8f)
        {
            Application.Quit();
        }else
        {
            SceneManager.LoadScene("credits");
        }
    }

}
