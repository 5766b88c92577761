/*
 * Drives a slow-motion bullet toward target_object, re-aiming at it every frame and speeding up as
 * time scale eases from 0.1 toward 0.6. Within 0.7 units it sends the target a "shoot" message,
 * spawns blood_effect at the target, detaches cam and destroys itself. The static is_golden_bullet
 * stays true from Awake until that hit frame. golden_bullet_camera reads target_point and
 * target_object from this component.
 */
using UnityEngine;

public class golden_bullet_mover : MonoBehaviour 
{

	[HideInInspector]
	public GameObject target_object;
	[HideInInspector]
	public Vector3 target_point = Vector3.zero;
	public GameObject blood_effect;
	public float speed  = 20f;
	private GameObject RootObject;
	public GameObject quad;
	public GameObject cam;
	/// <summary>
	/// Keeps 3 when the target starts 5 units away or closer.
	/// </summary>
	private float approach_factor = 3f;
	public static bool is_golden_bullet = false  ;
	
	void Awake()
	{
		is_golden_bullet = true;
	}

	void Start () 
	{
		Time.timeScale = 0.1f;
		transform.LookAt (target_object.transform.position);
		float dist = Vector3.Distance (transform.position, target_object.transform.position);
		// A target 25 units away gives approach_factor = 2, so speed 20 covers 40 units
		// per second.
		if (dist > 5) approach_factor = (dist - 5.0f) / 10.0f;

	}
	
	void Update () 
	{
		transform.LookAt (target_object.transform.position);
		float dist = Vector3.Distance (transform.position, target_object.transform.position);

		// Time scale may move by up to (20 - 1) times deltaTime per frame, so with the default
		// speed it reaches 0.6 almost at once.
		if (dist > 5) 
		{
			Time.timeScale = Mathf.MoveTowards (Time.timeScale, 0.6f, (speed - 1) * Time.deltaTime);
		}

		if (dist >= 4) 
		{
			transform.position =  Vector3.MoveTowards (transform.position, target_object.transform.position, speed * approach_factor * Time.deltaTime);
		}
		else if(dist >= 0.7f) 
		{
			transform.position =  Vector3.MoveTowards (transform.position, target_object.transform.position, speed * 3 * Time.deltaTime);

		}
		else
		{
			print ("********************************");
			is_golden_bullet = false;
			if(target_object != null)
			{
				if(RootObject == null)
				{
					RootObject = target_object.transform.root.gameObject;
				}

				Debug.Log (" now shoot");
				target_object.SendMessage ("shoot");
			}
			if(blood_effect != null)
			{
				Instantiate (blood_effect, target_object.transform.position, Quaternion.identity);
			}
			// The camera is detached before Destroy so it is not destroyed along with the bullet
			// if it is still parented under it.
			cam.transform.parent = null;
			Destroy(gameObject);

		}

	}
}
