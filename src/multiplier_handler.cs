/*
 * Keeps an integer multiplier shown in the UILabel on the same object and animates each change.
 * increase() and decrease() set the font size to 500 and paint both gradients solid green or red.
 * Update then shrinks the font at 200 per second down to 250 and, once the size is below 400,
 * eases both gradients toward the label's starting top colour. A decrease right after an increase
 * only clears the last_increase flag. reset() and set() change the number and text without
 * animating.
 */
using UnityEngine;

public class multiplier_handler : MonoBehaviour
{
	
	int multiplier;
	/// <summary>
	/// Set by increase and cleared by decrease and reset; while it is true, the next decrease
	/// leaves the multiplier unchanged.
	/// </summary>
	bool last_increase;
	
	bool notify;
	/// <summary>
	/// Float copy of the font size, so that small per-frame steps add up before being rounded to
	/// the label's integer fontSize.
	/// </summary>
	float font_float;
	
	Color color_top;
	Color color_bottom;
	
	// Use this for initialization
	void Start ()
	{
		multiplier = 1;
		last_increase = false;
		
		// Captures the label's designed gradient as the colour the fade returns to after a change.
		color_top = GetComponent<UILabel>().gradientTop;
		color_bottom = GetComponent<UILabel>().gradientBottom;
		
		GetComponent<UILabel>().text = multiplier.ToString();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(notify)
		{
			// At 60 fps each frame removes about 3.3. From 500 the size drops below 400 after 0.5
			// s and reaches 250 after 1.25 s.
			font_float -= 200f * Time.deltaTime;
			
			// Clamping to 250 and clearing notify ends the whole animation, colour fade included,
			// even if the colours have not reached their target yet.
			if(font_float < 250f)
			{
				font_float = 250f;
				notify = false;
			}
			
			GetComponent<UILabel>().fontSize = Mathf.RoundToInt(font_float);
			
			if(font_float < 400f)
			{
				Color tmp = GetComponent<UILabel>().gradientTop;
				// Each channel moves 0.65 per second toward the target and is clamped so it cannot
				// overshoot. The fade only runs for about 0.75 s, so a full 0-to-1 channel change
				// gets roughly 0.49 of the way.
				if(tmp.r < color_top.r)
				{
					tmp.r += 0.65f * Time.deltaTime;
					if(tmp.r > color_top.r){
						tmp.r = color_top.r;
					}
				}else if(tmp.r > color_top.r)
				{
					tmp.r -= 0.65f * Time.deltaTime;
					if(tmp.r < color_top.r){
						tmp.r = color_top.r;
					}
				}
				
				if(tmp.g < color_top.g)
				{
					tmp.g += 0.65f * Time.deltaTime;
					if(tmp.g > color_top.g){
						tmp.g = color_top.g;
					}
				}else if(tmp.g > color_top.g)
				{
					tmp.g -= 0.65f * Time.deltaTime;
					if(tmp.g < color_top.g){
						tmp.g = color_top.g;
					}
				}
				
				if(tmp.b < color_top.b)
				{
					tmp.b += 0.65f * Time.deltaTime;
					if(tmp.b > color_top.b){
						tmp.b = color_top.b;
					}
				}else if(tmp.b > color_top.b)
				{
					tmp.b -= 0.65f * Time.deltaTime;
					if(tmp.b < color_top.b){
						tmp.b = color_top.b;
					}
				}
				
				GetComponent<UILabel>().gradientTop = tmp;
				
				tmp = GetComponent<UILabel>().gradientBottom;
				if(tmp.r < color_top.r)
				{
					tmp.r += 0.65f * Time.deltaTime;
					if(tmp.r > color_top.r){
						tmp.r = color_top.r;
					}
				}else if(tmp.r > color_top.r)
				{
					tmp.r -= 0.65f * Time.deltaTime;
					if(tmp.r < color_top.r){
						tmp.r = color_top.r;
					}
				}
				
				if(tmp.g < color_top.g)
				{
					tmp.g += 0.65f * Time.deltaTime;
					if(tmp.g > color_top.g){
						tmp.g = color_top.g;
					}
				}else if(tmp.g > color_top.g)
				{
					tmp.g -= 0.65f * Time.deltaTime;
					if(tmp.g < color_top.g){
						tmp.g = color_top.g;
					}
				}
				
				if(tmp.b < color_top.b)
				{
					tmp.b += 0.65f * Time.deltaTime;
					if(tmp.b > color_top.b){
						tmp.b = color_top.b;
					}
				}else if(tmp.b > color_top.b)
				{
					tmp.b -= 0.65f * Time.deltaTime;
					if(tmp.b < color_top.b){
						tmp.b = color_top.b;
					}
				}
				
				GetComponent<UILabel>().gradientBottom = tmp;
			}
		}
	}
	
	public void increase()
	{
		multiplier++;
		last_increase = true;
		// fontSize is set directly as well as through font_float, so the enlarged size shows
		// before the next Update.
		GetComponent<UILabel>().fontSize = 500;
		font_float = 500f;
		
		GetComponent<UILabel>().gradientTop = new Color(0f, 1f, 0f);
		GetComponent<UILabel>().gradientBottom = new Color(0f, 1f, 0f);
		
		notify = true;
		
		GetComponent<UILabel>().text = multiplier.ToString();
	}
	
	public void decrease()
	{
		// Keeps the multiplier at 1 or more. When the previous call was an increase, the value
		// stays and only the flag is consumed.
		if(multiplier > 1 && !last_increase){
			multiplier--;
			
			GetComponent<UILabel>().fontSize = 500;
			font_float = 500f;
			
			GetComponent<UILabel>().gradientTop = new Color(1f, 0f, 0f);
			GetComponent<UILabel>().gradientBottom = new Color(1f, 0f, 0f);
			
			notify = true;
		}
		
		// Runs on every decrease, including the skipped case, so the text is refreshed even when
		// the value did not change.
		last_increase = false;
		GetComponent<UILabel>().text = multiplier.ToString();
	}
	
	public void reset()
	{
		// Leaves notify, the font size and the colours alone, so an animation already running
		// carries on.
		multiplier = 1;
		last_increase = false;
		GetComponent<UILabel>().text = multiplier.ToString();
	}
	
	public void set(int m)
	{
		// Takes any value, including values below 1, and does not touch last_increase.
		multiplier = m;
		GetComponent<UILabel>().text = multiplier.ToString();
	}
	
	public int getMultiplier(){
		return multiplier;
	}
}
