/*
 * Plays the close-up camera for the golden bullet shot. Start scales a follow animation's speed by
 * the camera's distance to the bullet's target point. Update waits until the camera is within 5
 * units of that point, then stops the animation, detaches the camera and slows time. While slowed,
 * the camera rises and turns toward the point until finish restores time and removes the camera.
 */
using UnityEngine;

public class golden_bullet_camera : MonoBehaviour 
{
	private Vector3 bullet_target_point = Vector3.zero;
	
	public Transform start_pos;
	public Transform end_pos;
	private bool is_child;
	public Transform up_child;
	public Vector3 up_pos;
	private bool is_moving_up;
	private float lerper ;
	private GameObject enemy_obj;
	public GameObject quad;
	
	void Start () 
	{
		// Both values come from golden_bullet_mover on the root object, so this camera must sit
		// under a bullet that carries that component.
		bullet_target_point = transform.root.gameObject.GetComponent<golden_bullet_mover> ().target_point;
		enemy_obj = transform.root.gameObject.GetComponent<golden_bullet_mover> ().target_object;
		is_child = true;
		float dist = Vector3.Distance (transform.position, bullet_target_point);
		// Near targets get a fast animation and far ones a slower but still long one: at distance
		// 10 the speed is 50/10 + 10/40 = 5.25, and at 50 it is 1 + 1.25 = 2.25.
		float anim_speed = (1.0f / dist * 50.0f) + dist / 40.0f;
		GetComponent<Animation>() ["cam_follow_anim 1"].speed = anim_speed;
		up_pos = up_child.position;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (is_moving_up)
		{
			// Time scale climbs from 0.3 toward 0.7 by deltaTime each frame.
			Time.timeScale = Mathf.MoveTowards (Time.timeScale, 0.7f, Time.deltaTime);
			transform.Translate (new Vector3 (0, 0.5f * Time.deltaTime, 0));
			lerper += 0.001f;
			Quaternion look_rotation = Quaternion.LookRotation(bullet_target_point - transform.position);
			transform.rotation  = Quaternion.Slerp(transform.rotation,look_rotation, 2f*Time.deltaTime);
		}

		float dist = Vector3.Distance (transform.position, bullet_target_point);
		if(!is_child)
		{
			if (dist < 4.0f)
			{
				transform.parent = null;
			}
		}
		else
		{
			// Setting is_child to false makes this branch run only once.
			if (dist < 5.0f) 
			{
				Destroy (quad);
				print ("not calling");
				GetComponent<Animation>().Stop();
				GetComponent<Animation>().enabled = false;
				is_child = false;
				transform.parent = null;
				is_moving_up = true;
				Time.timeScale = 0.3f;
				Invoke("finish",1.5f);
			}
		}
	}

	public void finish()
	{
		// Restores normal time and clears is_moving_up so Update stops moving the camera.
		Time.timeScale = 1f;
		is_moving_up = false;
		Destroy (gameObject,1.5f);
	}
}
