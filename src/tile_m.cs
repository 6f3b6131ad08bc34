/*
 * Animates a single tile sprite and defers its side effects while the master_puzzle reports
 * still_moving. Each frame, Update first advances the scale-in started by scaleIn and then calls
 * updateTile. updateTile either moves the tile toward move_target or, once the tile has stopped,
 * performs one queued action: apply target_color, play the mix sound, play the match sound and
 * burst particles before disabling, or just disable. getColor names the current tint.
 */
using UnityEngine;

public class tile_m : MonoBehaviour {

	master_puzzle m;
	public string move_direction = "up";
	public Vector3 move_target = new Vector3(0.0f, 0.0f, -1.0f);
	public bool to_scale = false;
	public bool moving = false;
	public bool must_disable = false;
	public bool in_use = false;
	public bool mixed = false;
	public bool matched = false;
	public bool change_color = false;
	public Color target_color = new Color(1.0f, 1.0f, 1.0f);
	
	void Start () {
		// Needs a GameObject named "background" carrying master_puzzle when Start runs. Every branch
		// after movement reads m.
		m = GameObject.Find ("background").GetComponent<master_puzzle> ();
	}
	
	void Update () {
		// Increases x by 1.5 per second and mirrors it into y, clamping at 0.38. Starting from
		// zero, this finishes after about 0.25 s.
		if (to_scale){
			Vector3 new_scale = transform.localScale;
			new_scale.x += 1.5f * Time.deltaTime;
			if (new_scale.x > 0.38f){
				new_scale.x = 0.38f;
				to_scale = false;
			}
			new_scale.y = new_scale.x;
			transform.localScale = new_scale;
		}
		
		updateTile ();
	}
	
	public void updateTile(){
		if (moving){
			Vector3 new_pos = transform.position;
			float move_amt = 12.0f * Time.deltaTime;
			// Steps 12 units per second along one axis. Any move_direction outside these four
			// cases changes nothing, and moving never clears.
			switch (move_direction){
			case "up":
				new_pos.y += move_amt;
				if (new_pos.y > move_target.y){
					// On overshoot the entire vector snaps to move_target, so the axes that were
					// not moving also jump to the target's values.
					new_pos = move_target;
					moving = false;
				}
				break;
			case "down":
				new_pos.y -= move_amt;
				if (new_pos.y < move_target.y){
					new_pos = move_target;
					moving = false;
				}
				break;
			case "left":
				new_pos.x -= move_amt;
				if (new_pos.x < move_target.x){
					new_pos = move_target;
					moving = false;
				}
				break;
			case "right":
				new_pos.x += move_amt;
				if (new_pos.x > move_target.x){
					new_pos = move_target;
					moving = false;
				}
				break;
			}
			transform.position = new_pos;
		}
		else if (!m.still_moving && change_color){
			GetComponent<SpriteRenderer>().color = target_color;
			change_color = false;
		}
		else if (!m.still_moving && mixed){
			m.mix_sound.Play ();
			mixed = false;
		}
		else if (!m.still_moving && matched){
			m.match_sound.Play ();
			m.particles.setPosition (transform.position);
			m.particles.burst ();
			disable ();
		}
		else if (!m.still_moving && must_disable){
			disable ();
		}
	}
	
	public void changeTexture (Sprite new_tex){
		GetComponent<SpriteRenderer>().sprite = new_tex;
	}
	
	/// <summary>
	/// Returns the tile to the unused state at (20, 0, -1). change_color and to_scale are not
	/// cleared.
	/// </summary>
	public void disable(){
		in_use = false;
		transform.position = new Vector3 (20.0f, 0.0f, -1.0f);
		moving = false;
		mixed = false;
		matched = false;
		must_disable = false;
	}
	
	public void scaleIn (){
		transform.localScale = new Vector3 (0.0f, 0.0f, 1.0f);
		to_scale = true;
	}
	
	public void setColor (Color new_color){
		GetComponent<SpriteRenderer> ().color = new_color;
	}
	
	public void setPosition (Vector3 new_position){
		transform.position = new_position;
	}
	
	/// <summary>
	/// Exact comparisons with fixed RGB values at alpha 1. A tint that matches none of them, such
	/// as the white default, returns "error".
	/// </summary>
	public string getColor (){
		Color temp = GetComponent<SpriteRenderer> ().color;
		if (temp == new Color (1.0f, 0.0f, 0.0f)){
			return "red";
		}
		if (temp == new Color (1.0f, 1.0f, 0.0f)){
			return "yellow";
		}
		if (temp == new Color (0.0f, 0.0f, 1.0f)){
			return "blue";
		}
		if (temp == new Color (0.1f, 1.0f, 0.1f)){
			return "green";
		}
		if (temp == new Color (1.0f, 0.6f, 0.0f)){
			return "orange";
		}
		if (temp == new Color (0.8f, 0.0f, 1.0f)){
			return "purple";
		}
		if (temp == new Color (1.0f, 0.45f, 0.0f)){
			return "dark_orange";
		}
		if (temp == new Color (1.0f, 0.85f, 0.1f)){
			return "light_orange";
		}
		if (temp == new Color (1.0f, 0.0f, 0.8f)){
			return "pink";
		}
		if (temp == new Color (0.6f, 0.0f, 1.0f)){
			return "violet";
		}
		if (temp == new Color (0.7f, 1.0f, 0.0f)){
			return "lime_green";
		}
		if (temp == new Color (0.1f, 0.8f, 0.4f)){
			return "dark_green";
		}
		if (temp == new Color (0.8f, 0.5f, 0.2f)){
			return "brown";
		}
		return "error";
	}
}
