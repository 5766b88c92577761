// The engine's part: one shot's scene and its frames.
using UnityEngine;

public class target_enemy : MonoBehaviour
{
	public int hits;
	/// <summary>
	/// Private and parameterless, so it can be reached only by name, as the stub's SendMessage does
	/// through reflection; the tests expect exactly one call per shot.
	/// </summary>
	void shoot () { hits++; print ("enemy shot"); }
}

public static class golden_bullet_example
{
	public static golden_bullet_mover build_shot (float distance)
	{
		var enemy = new GameObject ("enemy");
		enemy.AddComponent<target_enemy> ();
		var bullet = new GameObject ("bullet");
		var mover = bullet.AddComponent<golden_bullet_mover> ();
		mover.target_object = enemy;
		// The chained assignment gives the enemy and target_point the same point, so the blood
		// clone can later be compared with target_point.
		mover.target_point = enemy.transform.position = new Vector3 (0, 0, distance);
		var camera = mover.cam = new GameObject ("camera");
		mover.blood_effect = new GameObject ("blood");
		camera.transform.position = new Vector3 (0, 1, -2);
		// The position is set before parenting, so the camera stays at world (0,1,-2), and later
		// bullet moves carry it along.
		camera.transform.parent = bullet.transform;
		camera.AddComponent<Animation> ();
		var follow = camera.AddComponent<golden_bullet_camera> ();
		follow.up_child = new GameObject ("up").transform;
		follow.quad = new GameObject ("quad");
		return mover;
	}

	static void Main (string[] args)
	{
		var mover = build_shot (args.Length > 0 ? float.Parse (args[0]) : 25);
		// There is no frame cap: the loop ends only once no live object is named camera.
		for (int frame = 0; GameObject.Find ("camera") != null; frame++)
		{
			MonoBehaviour.Frame (1 / 60f);
			if (frame % 10 == 0)
				Debug.Log ($"time scale {Time.timeScale:F2}, camera {mover.cam.transform.position.value}");
		}
		// Find gives null if no blood clone exists, and reading its transform then throws.
		Debug.Log ($"time scale {Time.timeScale:F2}, blood at {GameObject.Find ("blood(Clone)").transform.position.value}");
	}
}
