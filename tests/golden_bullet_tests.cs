/*
 * Runs whole shots through the stub frame loop and checks the hit count, where the blood lands,
 * the golden bullet flag, the animation speed and the time scale. Engine state is static and never
 * reset between tests, so Find relies on returning the most recently created object with a name.
 */
using UnityEngine;
using Xunit;

public class golden_bullet_tests
{
	/// <summary>
	/// The 9999-frame cap ends a shot that never removes the named object, and the assertions after
	/// it then fail.
	/// </summary>
	static void play_while (string name) { for (int frame = 0; frame < 9999 && GameObject.Find (name) != null; frame++) MonoBehaviour.Frame (1 / 60f); }

	[Theory, InlineData (25), InlineData (4.5f)]
	public void bullet_shoots_once_and_leaves_blood (float distance)
	{
		var mover = golden_bullet_example.build_shot (distance);
		Assert.True (golden_bullet_mover.is_golden_bullet);
		play_while ("camera");
		Assert.Equal (1, mover.target_object.GetComponent<target_enemy> ().hits);
		Assert.Equal (mover.target_point, GameObject.Find ("blood(Clone)").transform.position);
		Assert.False (golden_bullet_mover.is_golden_bullet);
	}

	[Fact]
	public void camera_rises_in_slow_motion ()
	{
		var camera = golden_bullet_example.build_shot (25).cam;
		MonoBehaviour.Frame (1 / 60f);
		Assert.Equal (2.526, camera.GetComponent<Animation> () ["cam_follow_anim 1"].speed, 3);
		play_while ("quad");
		Assert.Equal (0.3f, Time.timeScale);
		play_while ("camera");
		Assert.Equal (1f, Time.timeScale);
	}
}
