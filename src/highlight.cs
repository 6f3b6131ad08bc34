using UnityEngine;

/// <summary>
/// Green pulsing overlay. After a 1.5 s delay its alpha swings between 0.25 and 0.7. Once pulsing
/// stops it fades out.
/// </summary>
public class highlight : MonoBehaviour
{
    //highlight functionality
    public bool pulse;
    public bool brighten;
    /// <summary>
    /// Counts scaled time toward the 1.5 s delay and is reset by enablePulse and disablePulse.
    /// </summary>
    public float timer;

    public highlight() // constructor
    {
    }

    // Use this for initialization
    void Start()
    {
        pulse = false;
        brighten = false;
    }

    // Update is called once per frame
    void Update()
    {
        //check if we are using the pulse functionality
        if (pulse)
        {
            //check if we are waiting to start the pulse effect - 1.5 seconds
            if (timer > 1.5f)
            {
                //check if we are increasing the brigtness
                if (brighten)
                {
                    //check if we still need to increase
                    if (GetComponent<SpriteRenderer>().color.a < 0.7f)
                    {
                        //get the colour from the sprite renderer
                        Color temp_col = GetComponent<SpriteRenderer>().color;
                        // At 0.3 per second each swing of 0.45 takes 1.5 s. It uses scaled time,
                        // so the pulse freezes while paused.
                        temp_col.a += 0.3f * Time.deltaTime;
                        GetComponent<SpriteRenderer>().color = temp_col;
                    }

                    //check if we have hit the max brightness and switch to reduce
                    if (GetComponent<SpriteRenderer>().color.a > 0.7f)
                    {
                        // Snapping to the limit also forces the colour to pure green.
                        GetComponent<SpriteRenderer>().color = new Vector4(0, 1, 0, 0.7f);
                        brighten = false;
                    }
                }
                else
                {
                    //check if we still need to decrease
                    if (GetComponent<SpriteRenderer>().color.a > 0.25f)
                    {
                        //get the colour from the sprite renderer
                        Color temp_col = GetComponent<SpriteRenderer>().color;
                        temp_col.a -= 0.3f * Time.deltaTime;
                        GetComponent<SpriteRenderer>().color = temp_col;
                    }

                    //check if we have hit the min brightness and switch to increase
                    if (GetComponent<SpriteRenderer>().color.a < 0.25f)
                    {
                        // Clamps to the lower limit, in green, before reversing direction.
                        GetComponent<SpriteRenderer>().color = new Vector4(0, 1, 0, 0.25f);
                        brighten = true;
                    }
                }
            }
            else
            {
                timer += Time.deltaTime;
            }
        }
        else
        {
            //check if we no longer need to highlight anything and decrease the alpha
            if (GetComponent<SpriteRenderer>().color.a > 0f)
            {
                //get the colour from the sprite renderer
                Color temp_col = GetComponent<SpriteRenderer>().color;
                // Fades out at 1 per second, so a full fade from 0.7 takes about 0.7 s.
                temp_col.a -= 1f * Time.deltaTime;
                GetComponent<SpriteRenderer>().color = temp_col;
            }
        }
    }

    /// <summary>
    /// Restarts the 1.5 s delay and begins with a brightening swing.
    /// </summary>
    public void enablePulse()
    {
        pulse = true;
        brighten = true;
        timer = 0f;
    }

    public void disablePulse()
    {
        pulse = false;
        brighten = false;
        timer = 0f;
    }
}
