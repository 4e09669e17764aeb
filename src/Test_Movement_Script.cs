/*
 * Moves this object along a curve whose height is one of twelve sine-product formulas, chosen by
 * difficulty and scaled by 16, while it drifts right and slowly rotates. Movement stops once
 * Point_Counter reports game over. After Point_Counter's timer_seconds passes 15, it tries on
 * every frame to step difficulty up. A step is taken only when the old and new formulas are both
 * near zero, and then the timer is reset. Calculations_Script is told of each change, so its text
 * shows the active formula.
 */
using UnityEngine;

public class Test_Movement_Script : MonoBehaviour
{
    public Point_Counter counter;

    public Calculations_Script calcs;

    public int difficulty;

    /// <summary>
    /// The angle in degrees goes up by 2 on each unpaused frame and is never wrapped, so it grows
    /// for the whole run.
    /// </summary>
    private float degree;

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        degree = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (counter.is_game_over != true)
        {
            //moves down the screen
            UpgradeDegree();
            upgradeRotation();
            //adjusts position by the sinus of the current degree and the adjusting factor of 16 and the speed
            transform.position = new Vector3(transform.position.x, GetPosition(degree, difficulty) * 16, transform.position.z);
            // The height is set first, then x advances by 0.1 × speed per frame rather than per
            // second.
            transform.position = new Vector3(transform.position.x + 0.1f * speed, transform.position.y, transform.position.z);
            
        }
        // Debug keys shift difficulty by one, kept within 1 to 12, the formulas ChangeText labels.
        if (Input.GetKeyDown(KeyCode.Minus) && difficulty > 1)
        {
            difficulty--;
            calcs.ChangeText(difficulty);
        }
        if (Input.GetKeyDown(KeyCode.RightBracket) && difficulty < 12)
        {
            difficulty++;
            calcs.ChangeText(difficulty);
        }
        // This is checked on every frame once the count passes 15; if the switch is refused, it is
        // retried on the next frame and the count keeps going.
        if (counter.timer_seconds > 15)
        {
            if (switchDifficulty())
            {
                counter.timer_seconds = 0;
            }

        }
    }

    //adjusting degree
    private void UpgradeDegree()
    {
        degree += 2f;
    }

    private void upgradeRotation()
    {
        // Scaled by Time.deltaTime, so it turns 6 degrees per second, unlike the per-frame
        // position steps.
        transform.Rotate(0, 0, -6 * Time.deltaTime);
    }

    //returns position of current calculation, difficulty each choosing one
    private float GetPosition(float deg, int dif)
    {
        // Values outside 1 to 12 fall back to plain sine. Every formula has Sin(x) as a factor, so
        // every case is near zero whenever deg is a multiple of 180.
        switch (dif)
        {
            case 1: return Sinus(deg);
            case 2: return S_Times_S_Half(deg);
            case 3: return S_Times_S_Third(deg);
            case 4: return S_Times_S_Fifth(deg);
            case 5: return S_Times_Cos(deg);
            case 6: return S_Times_S_Half_Squared(deg);
            case 7: return S_Times_S_Half_Times_S_Quarter(deg);
            case 8: return S_Times_S_Half_Cubed(deg);
            case 9: return S_Times_S_Third_Squared(deg);
            case 10: return S_Times_S_Times_S_Quarter(deg);
            case 11: return S_Times_S_Half_Times_S_Third_Times_S_Quarter(deg);
            case 12: return S_Times_S_Half_Squared_Times_S_Third(deg);
            default: return Sinus(deg);
        }
    }

    //switches Difficulty if inbetween 0 as user has to wait 1 second until next switch
    private bool switchDifficulty()
    {
        if (difficulty == 12)
        {
            // Integer Random.Range excludes its upper bound, so the restart picks from 1 to 9 and
            // skips the zero-crossing check.
            difficulty = Random.Range(1, 10);
            calcs.ChangeText(difficulty);
            return true;
        }
        else
        {
            // Requires both the current and the next curve to be within 0.01 of zero at this
            // degree, so the height jumps by under 16 × 0.02 = 0.32. Since degree steps by 2 from
            // 0, it lands on a multiple of 180 every 90 frames, where both values are near zero.
            if (GetPosition(degree, difficulty) < 0.01f && GetPosition(degree, difficulty) > -0.01f && GetPosition(degree, difficulty + 1) < 0.01f && GetPosition(degree, difficulty + 1) > -0.01f)
            {
                difficulty += 1;
                calcs.ChangeText(difficulty);
                return true;
            }
            return false;
        }
    }

    //collection of all the calculations

    private float Sinus (float deg)
    {
        // Degrees are converted to radians; the other formulas use the same conversion, with the
        // angle divided by 2, 3, 4 or 5.
        return Mathf.Sin(deg * Mathf.Deg2Rad);
    }

    private float S_Times_S_Half (float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg * Mathf.Deg2Rad / 2));
    }

    private float S_Times_S_Half_Times_S_Quarter(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 4 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Third(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 3 * Mathf.Deg2Rad));
    }

    private float S_Times_Cos(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Cos(deg * Mathf.Deg2Rad));
    }

    private float S_Times_S_Fifth(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 5 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Half_Squared(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Half_Cubed(float deg)
    {
        // Three half-angle factors make the cube, matching "Sin(x)*Sin(x/2)^3".
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Half_Squared_Times_S_Third(float deg)
    {
        // Two half-angle factors and one third-angle factor match "Sin(x)*Sin(x/2)^2*Sin(x/3)".
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 3 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Half_Times_S_Third_Times_S_Quarter(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 2 * Mathf.Deg2Rad) * Mathf.Sin(deg / 3 * Mathf.Deg2Rad) * Mathf.Sin(deg / 4 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Third_Squared(float deg)
    {
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 3 * Mathf.Deg2Rad) * Mathf.Sin(deg / 3 * Mathf.Deg2Rad));
    }

    private float S_Times_S_Times_S_Quarter(float deg)
    {
        // Sin(x) appears twice here, giving Sin(x)^2*Sin(x/4), which is difficulty 10.
        return (Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg * Mathf.Deg2Rad) * Mathf.Sin(deg / 4 * Mathf.Deg2Rad));
    }
}
