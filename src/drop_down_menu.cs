/*
 * Slides the pause menu object m_pause down and back when tapped, nudging the four score-area
 * backgrounds down with it. A tap sets showing; Update then moves everything down until m_pause
 * reaches its lowered spot, holds there for three seconds in the waiting state, then eases each
 * piece back up to the position recorded in Start. All motion uses unscaled time, so it still runs
 * when Time.timeScale is 0.
 */
using UnityEngine;

public class drop_down_menu : MonoBehaviour
{

	private float tap_timer;
    /// <summary>
    /// Set by OnClick and cleared by Update once m_pause reaches showing_pos; while true the pieces
    /// move down.
    /// </summary>
    public bool showing;
    private bool drop_down;
    /// <summary>
    /// True while the menu rests lowered and tap_timer counts toward the three-second hold; when
    /// neither this nor showing is set, the pieces drift back up.
    /// </summary>
    private bool waiting;

    private Vector3 start_pos;
    private Vector3 showing_pos;


    //score and such positions
    private GameObject ui_1;
    private GameObject ui_2;
    private GameObject ui_3;
    private GameObject ui_4;

    /// <summary>
    /// Rest positions captured in Start; the lowered targets are offsets below these, and the
    /// return trip stops exactly on them.
    /// </summary>
    private Vector3 ui_1_pos;
    private Vector3 ui_2_pos;
    private Vector3 ui_3_pos;
    private Vector3 ui_4_pos;



    // Use this for initialization
    void Start()
    {
        ui_1 = GameObject.Find("score_background");
        ui_2 = GameObject.Find("highscore_background");
        ui_3 = GameObject.Find("multiplier_background");
        ui_4 = GameObject.Find("moves_background");

        ui_1_pos = ui_1.transform.position;
        ui_2_pos = ui_2.transform.position;
        ui_3_pos = ui_3.transform.position;
        ui_4_pos = ui_4.transform.position;


		tap_timer = 0f;
        showing = false;
        start_pos = GameObject.Find("m_pause").transform.position;
        showing_pos = start_pos;
        // The lowered spot is one unit below the rest position, so at 2.4 units per second the
        // drop takes about 0.42 s.
        showing_pos.y--;
    }

    // Update is called once per frame
    void Update()
    {
        //if the menu is showing, move it down the screen
        if (showing)
        {
            Vector3 temp_pos = GameObject.Find("m_pause").transform.position;
            temp_pos.y -= 2.4f * Time.unscaledDeltaTime; //move at 2.4 u/s

            if (temp_pos.y < showing_pos.y)
            {
                temp_pos.y = showing_pos.y;
				// Only m_pause decides the switch to waiting; the other pieces are clamped at
				// their own targets but do not end the drop.
				waiting = true;
                showing = false;
            }
            GameObject.Find("m_pause").transform.position = temp_pos;


            temp_pos = ui_1.transform.position;
            temp_pos.y -= 0.6f * Time.unscaledDeltaTime; //move at 0.6 u/s
            // Score and high score drop 0.25 units at 0.6 u/s, the other two 0.125 at 0.3 u/s, so
            // each also takes about 0.42 s and lands with m_pause.
            if (temp_pos.y < ui_1_pos.y - 0.25f)
            {
                temp_pos.y = ui_1_pos.y - 0.25f;
            }
			ui_1.transform.position = temp_pos;

            temp_pos = ui_2.transform.position;
            temp_pos.y -= 0.6f * Time.unscaledDeltaTime; //move at 0.6 u/s
            if (temp_pos.y < ui_2_pos.y - 0.25f)
            {
                temp_pos.y = ui_2_pos.y - 0.25f;
            }
			ui_2.transform.position = temp_pos;

            temp_pos = ui_3.transform.position;
            temp_pos.y -= 0.3f * Time.unscaledDeltaTime; //move at 0.3 u/s
            if (temp_pos.y < ui_3_pos.y - 0.125f)
            {
                temp_pos.y = ui_3_pos.y - 0.125f;
            }
			ui_3.transform.position = temp_pos;

            temp_pos = ui_4.transform.position;
            temp_pos.y -= 0.3f * Time.unscaledDeltaTime; //move at 0.3 u/s
            if (temp_pos.y < ui_4_pos.y - 0.125f)
            {
                temp_pos.y = ui_4_pos.y - 0.125f;
            }
			ui_4.transform.position = temp_pos;
        }
        else
        {
            //if we are waiting, then do nothing and start the new counter which was a tap to close
            if (waiting)
            {
                // tap_timer is not reset by a tap during the hold, so such a tap lowers nothing
                // further and the hold still ends three seconds after it began.
                tap_timer += Time.unscaledDeltaTime;
                //after three seconds, close the menu
                if (tap_timer > 3f)
                {
                    tap_timer = 0f;
                    waiting = false;

                }
            }
            else
            {
                //if we are not waiting, slowly bring the menu back to normal
                if (GameObject.Find("m_pause").transform.position.y < start_pos.y)
                {
                    Vector3 temp_pos = GameObject.Find("m_pause").transform.position;
                    // Rising at 2.2 u/s, the one-unit return takes about 0.45 s; a tap during the
                    // return restarts the drop from wherever the pieces are.
                    temp_pos.y += 2.2f * Time.unscaledDeltaTime; //move at 2.2 u/s
                    if (temp_pos.y > start_pos.y)
                    {
                        temp_pos.y = start_pos.y;
                    }
                    GameObject.Find("m_pause").transform.position = temp_pos;
                }

                //check if the other items need to move
                //score
                if (ui_1.transform.position.y < ui_1_pos.y)
                {
                    Vector3 new_pos = ui_1.transform.position;
                    new_pos.y += 0.6f * Time.unscaledDeltaTime;
                    if (new_pos.y > ui_1_pos.y)
                    {
                        new_pos.y = ui_1_pos.y;
                    }
                    ui_1.transform.position = new_pos;
                }

                //high score
                if (ui_2.transform.position.y < ui_2_pos.y)
                {
                    Vector3 new_pos = ui_2.transform.position;
                    new_pos.y += 0.6f * Time.unscaledDeltaTime;
                    if (new_pos.y > ui_2_pos.y)
                    {
                        new_pos.y = ui_2_pos.y;
                    }
                    ui_2.transform.position = new_pos;
                }

                //multiplier
                if (ui_3.transform.position.y < ui_3_pos.y)
                {
                    Vector3 new_pos = ui_3.transform.position;
                    new_pos.y += 0.3f * Time.unscaledDeltaTime;
                    if (new_pos.y > ui_3_pos.y)
                    {
                        new_pos.y = ui_3_pos.y;
                    }
                    ui_3.transform.position = new_pos;
                }

                if (ui_4.transform.position.y < ui_4_pos.y)
                {
                    Vector3 new_pos = ui_4.transform.position;
                    new_pos.y += 0.3f * Time.unscaledDeltaTime;
                    if (new_pos.y > ui_4_pos.y)
                    {
                        new_pos.y = ui_4_pos.y;
                    }
                    ui_4.transform.position = new_pos;
                }

            }
        }
    }

    /// <summary>
    /// Only starts the drop; the rest of the cycle runs in Update.
    /// </summary>
    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        showing = true;
    }
}
