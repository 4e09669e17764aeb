/*
 * Scores Fire1 presses by how close this object's height is to zero, tracks lives, and ends the
 * run by pausing time and showing the end canvas with the stored high score. Update limits presses
 * with a frame-counted lockout and takes a life when the object swings past 2.5 after crossing
 * zero without a press. A miss flows from CheckPress or Update through Lose_Life to End_Game and
 * Check_Score. Test_Movement_Script reads is_game_over and resets timer_seconds, and this class
 * reads that script's difficulty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Point_Counter : MonoBehaviour
{

    public Sound_Management sounds;

    public GameObject player;

    public Text points_text;

    public Text endpoints_text;

    public Text bestscore_text;

    public Text lives_text;

    public Line_Effects_Script effects;

    public Test_Movement_Script movement;

    public GameObject canvas;

    public int lives;

    //Score
    public int points;

    /// <summary>
    /// Counts frames; after 60 of them it rolls over into timer_seconds.
    /// </summary>
    private int timer;

    public int timer_seconds;

    /// <summary>
    /// Counts lockout frames after a press; presses open again once it exceeds 29, which is 30
    /// frames from zero.
    /// </summary>
    private int clicktimer;

    private bool can_click;

    public bool is_game_over;

    /// <summary>
    /// Set when the object comes within 0.05 of zero while presses are open, so a later swing past
    /// 2.5 counts as a missed crossing.
    /// </summary>
    private bool passed_0;

    public float distance;

    // Start is called before the first frame update
    void Start()
    {
        points = 0;
        timer = 0;
        timer_seconds = 0;
        clicktimer = 0;
        can_click = true;
        is_game_over = false;
        passed_0 = false;
    }

    // Update is called once per frame
    void Update()
    {
        //increases score
        if (Input.GetButtonDown("Fire1"))
        {
            if (is_game_over != true)
            {
                if (can_click == true)
                {
                    CheckPress();
                    can_click = false;
                }
            }
            else
            {
                // Time.timeScale is global and stays at zero after End_Game, so it is restored
                // before the scene reloads.
                Time.timeScale = 1.0f;
                SceneManager.LoadScene("1");
            }
        }
        
        //stops player from holding down to press more frequently
        distance = Mathf.Abs(transform.position.y);
        if(distance < 0.05f && can_click == true)
        {
            passed_0 = true;
        }
        if(distance > 2.5f && passed_0 == true && can_click == true)
        {
            Lose_Life();
            passed_0 = false;
        }
        if(distance > 2.5f && passed_0 == true && can_click == false)
        {
            passed_0 = false;
            can_click = false;
            if(movement.difficulty != 5)
            {
                // Starting from -40, the lockout lasts 70 frames instead of 30.
                clicktimer = -40;
            }
        }
        if(can_click == false)
        {
            clicktimer += 1;

        }
        if (clicktimer > 29)
        {
            can_click = true;
            clicktimer = 0;
        }
        //timer for ever second to recognize calculation switch
        timer++;
        if(timer > 59)
        {
            timer_seconds++;
            timer = 0;
        }
        
    }

    private void CheckPress()
    {
        float distance = Mathf.Abs(transform.position.y);
        if (distance > 2.5f)
        {
            Lose_Life();
            sounds.Play_bad();
        }
        else if (distance > 2.0f)
        {
            points += 1;
            sounds.Play_random_good();
            effects.set_effect(1);
        }
        else if (distance > 0.1f)
        {
            // Example: distance 0.5 gives 2000 - 500 = 1500. This band runs from nearly 1900 just
            // above 0.1 down to 0 at 2.0.
            points += Mathf.FloorToInt(2000 - distance * 1000);
            sounds.Play_random_good();
            effects.set_effect(2);
        }
        else
        {
            points += 5000;
            sounds.Play_random_great();
            effects.set_effect(3);
        }
        points_text.text = points.ToString();

    }

    private void Lose_Life()
    {
        lives--;
        if (lives == 0)
        {
            End_Game();
        }
        // Runs after End_Game too, so the lives label also shows the final zero.
        lives_text.text = lives.ToString();
    }

    private void End_Game()
    {
        Check_Score();

        is_game_over = true;
        Time.timeScale = 0.0f;
        canvas.SetActive(true);
    }

    private void Check_Score()
    {
        // GetInt returns 0 when the key is missing, so on a first run any positive score is
        // stored.
        int old_points = PlayerPrefs.GetInt("HighScore");


        if (points > old_points)
        {
            PlayerPrefs.SetInt("HighScore", points);
        }

        endpoints_text.text = "Your Score: " + points.ToString();

        // The stored value is read back, so the label shows the new record when one was just set.
        int best_points = PlayerPrefs.GetInt("HighScore");

        bestscore_text.text = "High Score: " + best_points.ToString();
    }
}
