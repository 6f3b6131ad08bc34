/*
 * Drives a ParticleSystem only by hand. Start zeroes its emission rate, setPosition places it just
 * off a given point, and burst emits one particle in each of five colours.
 */
using UnityEngine;

public class particle_handler : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GetComponent<ParticleSystem>().emissionRate = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	public void setPosition(Vector3 new_position)
	{
		// Lowers z by one, so a target at z 0 puts the emitter at -1. Vector3 is a struct, so the
		// caller's vector is unchanged.
		new_position.z--;
		transform.position = new_position;
	}

	public void burst()
	{
		Color color;
		
		color = new Color(1f, 0f, 0f, 1f);
		// startColor applies to particles emitted after it is set, so each colour is set just
		// before its Emit(1). The last colour stays set afterwards.
		GetComponent<ParticleSystem>().startColor = color;
		GetComponent<ParticleSystem>().Emit(1);
		
		color = new Color(0f, 1f, 0f, 1f);
		GetComponent<ParticleSystem>().startColor = color;
		GetComponent<ParticleSystem>().Emit(1);
		
		color = new Color(0f, 0f, 1f, 1f);
		GetComponent<ParticleSystem>().startColor = color;
		GetComponent<ParticleSystem>().Emit(1);
		
		color = new Color(1f, 1f, 0f, 1f);
		GetComponent<ParticleSystem>().startColor = color;
		GetComponent<ParticleSystem>().Emit(1);
		
		color = new Color(1f, 0.6f, 0f, 1f);
		GetComponent<ParticleSystem>().startColor = color;
		GetComponent<ParticleSystem>().Emit(1);
	}
}
