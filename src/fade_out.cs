using UnityEngine;

/// <summary>
/// Fades a label's gradient out after show() makes it fully opaque.
/// </summary>
public class fade_out : MonoBehaviour
{
    public fade_out() // constructor
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<UILabel>().gradientTop.a > 0f)
        {
            //get the colours
            Color tempColTop = GetComponent<UILabel>().gradientTop;
            Color tempColBot = GetComponent<UILabel>().gradientBottom;

            //take away from the alpha
            tempColTop.a -= 0.3f * Time.deltaTime;
            if (tempColTop.a < 0)
            {
                tempColTop.a = 0;
            }

            // The bottom alpha always follows the top, so the top alpha alone controls the fade.
            tempColBot.a = tempColTop.a;

            //set the colours
            GetComponent<UILabel>().gradientTop = tempColTop;
            GetComponent<UILabel>().gradientBottom = tempColBot;
        }


    }

    /// <summary>
    /// Sets both alphas to 1, which restarts the fade on the next frame.
    /// </summary>
    public void show()
    {
        Color tempColTop = GetComponent<UILabel>().gradientTop;
        Color tempColBot = GetComponent<UILabel>().gradientBottom;

        tempColTop.a = 1f;

        tempColBot.a = 1f;

        //set the colours
        GetComponent<UILabel>().gradientTop = tempColTop;
        GetComponent<UILabel>().gradientBottom = tempColBot;
    }
}
