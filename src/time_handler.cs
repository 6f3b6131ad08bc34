/*
 * Counts a timer down from sixty seconds on the UILabel attached to the same object and shows it
 * as whole seconds. A shared notify flag drives a pulse. Below 5.5 seconds about once per second,
 * and on every addSecond or takeSecond call, the label jumps to size 500 with a red or green
 * gradient. Update then shrinks it to 250 and fades the gradient back to the colours saved in
 * Start.
 */
using UnityEngine;

public class time_handler : MonoBehaviour {
    private float time; //板子时间
    private float font_float; //字体
    /// <summary>
    /// Once the last stretch begins, this gates the pulse to roughly once per second.
    /// </summary>
    private float second_timer; //秒数计时器
    private bool notify; //提示
    private Color color_top,color_bottom; //提示字体颜色
	// Use this for initialization
	void Start () {
	    time = 60.0f; //自动设置用时
        second_timer = 0.0f; //计时器

        //原来字体颜色
        color_top = GetComponent<UILabel>().gradientTop;
        // Read only once, so every fade returns to the gradient the label had at Start.
        color_bottom = GetComponent<UILabel>().gradientBottom;

        //显示时间
        GetComponent<UILabel>().text = time.ToString();
	}
	
	// Update is called once per frame
	void Update () {
        // Time.deltaTime is in seconds, so one unit of time is one real second.
        time -= Time.deltaTime; //时间递减
        //最后5秒
        if (time < 5.5f)
        {
            //要倒数
            if (second_timer > 0.0f)
            {
                second_timer -= Time.deltaTime;
            }
            else
            {
                //设置
                GetComponent<UILabel>().fontSize = 500;
                font_float = 500.0f;
                // From 0 this gives about 1, so the next red pulse fires a second later. The first
                // pulse comes as time drops under 5.5, when the rounded display turns from 6 to 5.
                second_timer++; //避免反复执行
                notify = true;
                GetComponent<UILabel>().gradientTop = new Color(1f, 0.0f, 0.0f);
                GetComponent<UILabel>().gradientBottom = new Color(1f, 0.0f, 0.0f);
            }
        }

        //防止变成负数
        if (time < 0.0f) { time = 0.0f; }

        //这个执行过程
        if (notify)
        {
            // At 200 units per second the size falls from 500 to the 250 floor in about 1.25
            // seconds; the effect ends once the colours are back too.
            font_float -= 200 * Time.deltaTime; //逐渐减小
            // The clamp keeps the size at exactly 250, which the end-of-effect check compares
            // against.
            if (font_float < 250.0f)
            {
                font_float = 250.0f; //防止过小
            }
            // fontSize is an integer, so the float keeps the small per-frame steps, about 3.3 at
            // 60 frames per second.
            GetComponent<UILabel>().fontSize = Mathf.RoundToInt(font_float); //显示字体大小
            // The colour only starts fading back once the size drops below 400, about half a
            // second in.
            if (font_float < 400.0f)
            {
                //变回原来颜色
                Color c = GetComponent<UILabel>().gradientTop;
                //渐变红
                if (c.r < color_top.r)
                {
                    // A full channel step of 1.0 takes about 1.5 seconds at 0.65 per second.
                    c.r += 0.65f * Time.deltaTime;
                    // Clamping lands the channel exactly on the saved colour instead of
                    // overshooting and stepping back and forth each frame.
                    if (c.r > color_top.r) { c.r = color_top.r; }
                }
                else if (c.r > color_top.r)
                {
                    c.r -= 0.65f * Time.deltaTime;
                    if (c.r < color_top.r) { c.r = color_top.r; }
                }
                //渐变绿
                if (c.g < color_top.g)
                {
                    c.g += 0.65f * Time.deltaTime;
                    if (c.g > color_top.g) { c.g = color_top.g; }
                }
                else if (c.g > color_top.g)
                {
                    c.g -= 0.65f * Time.deltaTime;
                    if (c.g < color_top.g) { c.g = color_top.g; }
                }
                //渐变蓝
                if (c.b < color_top.b)
                {
                    c.b += 0.65f * Time.deltaTime;
                    if (c.b > color_top.b) { c.b = color_top.b; }
                }
                else if (c.b > color_top.b)
                {
                    c.b -= 0.65f * Time.deltaTime;
                    if (c.b < color_top.b) { c.b = color_top.b; }
                }
                //复制回来
                GetComponent<UILabel>().gradientTop = c;

                //对下面
                c = GetComponent<UILabel>().gradientBottom;
                //渐变红
                if (c.r < color_bottom.r)
                {
                    // The bottom gradient fades the same way toward the bottom colour saved in
                    // Start.
                    c.r += 0.65f * Time.deltaTime;
                    if (c.r > color_bottom.r) { c.r = color_bottom.r; }
                }
                else if (c.r > color_bottom.r)
                {
                    c.r -= 0.65f * Time.deltaTime;
                    if (c.r < color_bottom.r) { c.r = color_bottom.r; }
                }
                //渐变绿
                if (c.g < color_bottom.g)
                {
                    c.g += 0.65f * Time.deltaTime;
                    if (c.g > color_bottom.g) { c.g = color_bottom.g; }
                }
                else if (c.g > color_bottom.g)
                {
                    c.g -= 0.65f * Time.deltaTime;
                    if (c.g < color_bottom.g) { c.g = color_bottom.g; }
                }
                //渐变蓝
                if (c.b < color_bottom.b)
                {
                    c.b += 0.65f * Time.deltaTime;
                    if (c.b > color_bottom.b) { c.b = color_bottom.b; }
                }
                else if (c.b > color_bottom.b)
                {
                    c.b -= 0.65f * Time.deltaTime;
                    if (c.b < color_bottom.b) { c.b = color_bottom.b; }
                }
                //复制回来
                GetComponent<UILabel>().gradientBottom = c;
                //这里结束
                if (font_float == 250.0f && c == color_bottom && GetComponent<UILabel>().gradientTop == color_top) { notify = false; }
            }
        }

        //最后显示
        GetComponent<UILabel>().text = Mathf.RoundToInt(time).ToString();

	}

    //重置
    public void reset()
    {
        // Only the time and text are restored. The notify flag, the pulse timer, the size and the
        // colours keep their current values.
        time = 60.0f;
        GetComponent<UILabel>().text = time.ToString();
    }

    //返回时间
    public float getTime() { return time; }

    //增加时间
    public void addSecond()
    {
        GetComponent<UILabel>().fontSize = 500;
        font_float = 500.0f;
        // A +2 second bonus, marked by a green pulse that Update fades back.
        time += 2.0f;
        notify = true;
        GetComponent<UILabel>().gradientTop = new Color(0f, 1.0f, 0.0f);
        GetComponent<UILabel>().gradientBottom = new Color(0f, 1.0f, 0.0f);
    }

    //减少时间
    public void takeSecond()
    {
        GetComponent<UILabel>().fontSize = 500;
        font_float = 500.0f;
        // This can push time below zero. getTime returns the negative value until the next Update
        // clamps it.
        time -= 3.0f;
        notify = true;
        GetComponent<UILabel>().gradientTop = new Color(1f, 0.0f, 0.0f);
        GetComponent<UILabel>().gradientBottom = new Color(1f, 0.0f, 0.0f);
    }

}
