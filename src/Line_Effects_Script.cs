using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Line_Effects_Script : MonoBehaviour
{
    
    public LineRenderer line;


    public void set_effect(int i)
    {
        if(i == 1)
        {
            // Effects are started by name and are not stopped, so a new hit can run alongside one
            // still fading and both write the same line.
            StartCoroutine("hit_passable");
        }
        if (i == 2)
        {
            StartCoroutine("hit_good");
        }
        if (i == 3)
        {
            StartCoroutine("hit_great");
        }
    }

    //highlights line with increasing width when player presses in a good time "hit_passable"
    public IEnumerator hit_passable()
    {
        var count = 1f;
        // Alpha falls from 1 by 0.1 per frame, so each effect lasts about 11 frames, ending near
        // alpha 0 at full width.
        while(count >= 0f)
        {
            line.startColor = new Color(0.5F, 0.5F, 0.5F, count);
            line.endColor = new Color(0.5F, 0.5F, 0.5F, count);
            // Width grows from 2 to about 3 as count falls; good and great use 4 and 6 so better
            // hits look wider.
            line.widthMultiplier = 3f - count;
            yield return null;
            count -= 0.1f;
        }
    }

    //highlights line with increasing width when player presses in a better time "hit_good"
    public IEnumerator hit_good()
    {
        var count = 1f;
        while (count >= 0f)
        {
            line.startColor = new Color(0.5F, 0.5F, 0.5F, count);
            line.endColor = new Color(0.5F, 0.5F, 0.5F, count);
            line.widthMultiplier = 4f - count;
            yield return null;
            count -= 0.1f;
        }
    }

    //highlights line with increasing width when player press in a great time "hit_great"
    public IEnumerator hit_great()
    {
        var count = 1f;
        while (count >= 0f)
        {
            line.startColor = new Color(0.5F, 0.5F, 0.5F, count);
            line.endColor = new Color(0.5F, 0.5F, 0.5F, count);
            line.widthMultiplier = 6f - count;
            yield return null;
            count -= 0.1f;
        }
    }


}
