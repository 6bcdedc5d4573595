/*
 * Drives scenes through Host: each test builds its objects in the callback passed to Host.Open. It
 * then advances simulated time with Host.Run, Host.Step or Scenes.Run, and feeds in presses and
 * trigger or collision events. Finally it asserts on static game fields, PlayerPrefs, Host.Labels
 * and transforms. Level opens a level and runs it 8.2 s, so the level tests count their times from
 * there. Tests that call Host.Open directly start at 0 s.
 */
using System;
using UnityEngine;
using Xunit;

public class DrivingTests : Game
{
	/// <summary>
	/// Looked up again on every use, so it gives null once the train is destroyed or inactive,
	/// because Find skips such objects.
	/// </summary>
	static GameObject Train { get { return GameObject.Find ("Train"); } }

	/// <summary>
	/// The object is made with no parent at (x, y, z), and the tag is set after it exists.
	/// "Untagged" is the same default that GameObject itself starts with.
	/// </summary>
	static GameObject Go (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Scenes.Make (name, null, x, y, z);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// The extra setup runs inside the open callback after Scenes.Level, so its objects exist
	/// before the 8.2 s run starts. Every test using Level therefore begins 8.2 s into the level.
	/// </summary>
	static void Level (Action more = null, string name = "Level4")
	{
		Host.Open (name, () => {
			Scenes.Level ();
			if (more != null) {
				more ();
			}
		});
		Scenes.Run (8.2f);
	}

	static void Hold (string name)
	{
		// Aims at the centre of the button's screen rect, which is its viewport position times the
		// screen size plus its pixel inset. The press stays held until Host.Release is called.
		Rect r = GameObject.Find (name).GetComponent<GUITexture> ().GetScreenRect ();
		Host.Press (new Vector2 (r.x + r.width / 2, r.y + r.height / 2));
	}

	static void Near (Vector3 expected, Vector3 actual)
	{
		// Allows 0.01 units of distance. The failure message prints both vectors to one decimal,
		// so a failing pair can look equal in the message.
		Assert.True (Vector3.Distance (expected, actual) < 0.01f, expected + " != " + actual);
	}

	static void Until (Func<bool> done)
	{
		// The condition is checked before each frame, so no frames run if it already holds. At
		// most 300 frames of Host.FrameTime run, and the final assert fails if it never held.
		for (int i = 0; i < 300 && !done (); i++) {
			Scenes.Run (Host.FrameTime);
		}
		Assert.True (done ());
	}

	static void Fails (int type)
	{
		// The scene must still be Level4 0.35 s after the failure and LevelFailed 0.25 s later.
		// This pins the scene change to between 0.35 s and 0.6 s after the failure.
		Assert.Equal (type, Leveltarget.FailType);
		Host.Run (0.35f);
		Assert.Equal ("Level4", Application.loadedLevelName);
		Host.Run (0.25f);
		Assert.Equal ("LevelFailed", Application.loadedLevelName);
	}

	[Fact]
	public void Countdown_at_zero_fails_the_level_with_type_1 ()
	{
		// With Timeseconds at 10, the first label reads 00:02 at 8.2 s. The crash must then come
		// after 9.8 s and by 10.0 s.
		Level (() => GameObject.Find ("Leveltarget").GetComponent<Leveltarget> ().Timeseconds = 10);
		Assert.Equal (" 00:02", Host.Labels[0]);
		Host.Run (1.6f);
		Assert.False (crashcheck.iscrashed);
		Host.Run (0.2f);
		Assert.True (crashcheck.iscrashed);
		Fails (1);
	}

	[Fact]
	public void Wrong_station_fails_the_level_with_type_2 ()
	{
		Level ();
		// The fail here comes from the object named Front touching a station object, not from the
		// train body.
		Host.Enter (GameObject.Find ("Front"), Go ("WrongStation"));
		Fails (2);
	}

	[Fact]
	public void Crash_into_an_obstacle_explodes_sounds_stops_the_train_sound_and_fails ()
	{
		Level ();
		// After the crash, the crash sound is playing on Audiomanager, the train's own sound has
		// stopped, and an explosion clone exists.
		Host.Collide (Train, Go ("Rock", "Obstacle"), Vector3.zero);
		Assert.True (GameObject.Find ("Audiomanager").GetComponent<AudioSource> ().isPlaying);
		Assert.False (Train.GetComponent<AudioSource> ().isPlaying);
		Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
		GameObject other = Go ("Other", "Traincrash");
		Host.Collide (Train, other, Vector3.zero);
		// A second collision with a Traincrash-tagged object must leave that object with an upward
		// velocity.
		Assert.True (other.GetComponent<Rigidbody> ().velocity.y > 0);
		Fails (0);
	}

	[Fact]
	public void Horn_held_in_a_horn_zone_gives_250_once_and_a_speed_limit_zone_sets_the_limit ()
	{
		Level ();
		// Both zones share one name. Entering the first zone before the horn is held must give no
		// points.
		GameObject zone = Go ("HornZone"), next = Go ("HornZone");
		Host.Enter (Train, zone);
		Assert.Equal (0, PlayerPrefs.GetInt ("XPoints"));
		Hold ("hornSoundBtn");
		// One step is needed after Hold before HornOn reads true.
		Host.Step ();
		Assert.True (Leveltarget.HornOn);
		Host.Stay (Train, zone);
		Assert.Equal ("XP +250", GameObject.Find ("XPPopUp(Clone)").GetComponent<GUIText> ().text);
		Host.Step ();
		// The award shows in the XP popup at once, but label 2 only shows it after the next frame.
		Assert.Equal (" 250", Host.Labels[2]);
		Host.Enter (Train, next);
		// Entering the second zone with the horn still held brings the stored total to 500, that
		// is 250 per zone. After that, both zones must be inactive so neither pays twice.
		Assert.Equal (500, PlayerPrefs.GetInt ("XPoints"));
		Assert.False (zone.activeSelf || next.activeSelf);
		Host.Release ();
		Host.Step ();
		Assert.False (Leveltarget.HornOn);
		GameObject limit = Go ("SpeedLimit");
		// The Limit is set before the train enters, and the entry must copy 80 into
		// Leveltarget.SpeedLimit.
		limit.AddComponent<SpeedLimit> ().Limit = 80;
		Host.Enter (Train, limit);
		Assert.Equal (80, Leveltarget.SpeedLimit);
		// Host.Errors must stay empty, so nothing in this run may log an error.
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Speed_dial_turns_with_the_speed_up_to_158 ()
	{
		Level ();
		Transform needle = GameObject.Find ("Needle").transform;
		Hold ("Accel");
		Host.Run (2);
		// After 2 s of acceleration, the needle angle may trail Move.Speed by at most 1.01 degrees
		// but must never lead it.
		Assert.InRange (Move.Speed - needle.localEulerAngles.z, 0, 1.01f);
		Host.Run (5);
		// After 7 s in all, speed and needle both stop at 158, which is the top speed.
		Assert.Equal (158, needle.localEulerAngles.z, 2);
		Assert.Equal (158, Move.Speed);
	}

	[Fact]
	public void Level_1_hint_slows_time_at_9_s_until_tapped ()
	{
		// Level1 also gets a Speedlever button and a Finger object. After the 8.2 s run plus 0.9
		// s, that is 9.1 s, time must already be slowed to 0.1.
		Level (() => {
			Scenes.Button ("Speedlever", 0, -1);
			Go ("Finger");
		}, "Level1");
		Host.Run (0.9f);
		Assert.Equal (0.1f, Time.timeScale);
		Tap ("Speedlever");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Finger"));
	}

	[Fact]
	public void Camtrigger_circles_the_camera_for_its_seconds_and_track_tags_set_the_flags ()
	{
		Level (() => {
			Train.AddComponent<Camcheck> ();
			Go ("signalMain").AddComponent<Animator> ().enabled = false;
		});
		Transform cam = GameObject.Find ("Main Camera").transform;
		Near (new Vector3 (0, 6, -10), cam.position);
		Host.Enter (Train, Go ("T", "Camtrigger"));
		// camview holds how many seconds the circling lasts, and it must be 4 or 5. The camera is
		// still circling 0.1 s before the end and back to view 1 at angle 0 by 0.1 s after it.
		int view = camfollow.camview;
		Assert.InRange (view, 4, 5);
		Host.Run (view - 0.1f);
		Assert.True (camfollow.angle > 0 && Camcheck.iscamcheck);
		Host.Run (0.2f);
		Assert.Equal (1, camfollow.camview);
		Assert.Equal (0, camfollow.angle);
		Near (new Vector3 (0, 6, -10), cam.position);
		// Entering these three tags must set the subway and near-finish flags. Subwayexit then
		// clears only the subway flag.
		foreach (string tag in new[] { "Subwayenter", "Nearfinish", "signalTrigger" }) {
			Host.Enter (Train, Go (tag, tag));
		}
		Assert.True (Camcheck.issubway && Camcheck.isnearfinish);
		Host.Enter (Train, Go ("X", "Subwayexit"));
		Assert.False (Camcheck.issubway);
		// The signal's Animator, disabled at setup, must turn back on between 2.9 s and 3.1 s
		// after the signalTrigger entry.
		Host.Run (2.9f);
		Assert.False (GameObject.Find ("signalMain").GetComponent<Animator> ().enabled);
		Host.Run (0.2f);
		Assert.True (GameObject.Find ("signalMain").GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void Intro_shows_three_shots_then_camfollow_takes_over_at_11_s ()
	{
		Intro intro = null;
		// Opened directly, so times here count from 0 s, not from 8.2 s. animTime 100 keeps each
		// shot still moving along x when it is checked.
		Host.Open ("Level4", () => {
			Scenes.Button ("Dashboard", 0, 0);
			GameObject fade = Go ("BgFade");
			fade.AddComponent<BgFade> ().fadeBg = fade.AddComponent<GUITexture> ();
			Go ("Body_Main02", "Playerbody", 0, 0, 40);
			GameObject cam = Go ("Main Camera");
			cam.AddComponent<camfollow> ().enabled = false;
			intro = cam.AddComponent<Intro> ();
			intro.animTime = 100;
			intro.animFromPosses = Array.ConvertAll (new[] { 10, 20, 30 }, y => Go ("From", "Untagged", 0, y).transform);
			intro.animPosses = Array.ConvertAll (new[] { 10, 20, 30 }, y => Go ("To", "Untagged", 100, y).transform);
		});
		Transform cam = intro.transform;
		// At 3.9 s the dashboard is gone and the camera is on the first shot, at y 10 and moving
		// towards x 100.
		Host.Run (3.9f);
		Assert.Null (GameObject.Find ("Dashboard"));
		Assert.Equal (10, cam.position.y, 3);
		Assert.True (cam.position.x > 0);
		// The shots switch at about 4 s and 8 s, checked at 4.1 s for y 20 and at 8.1 s for y 30.
		Host.Run (0.2f);
		Assert.Equal (20, cam.position.y, 3);
		Host.Run (4);
		Assert.Equal (30, cam.position.y, 3);
		// camfollow must still be off at 10.9 s and take over by 11.1 s, when Intro turns itself
		// off.
		Host.Run (2.8f);
		Assert.False (cam.GetComponent<camfollow> ().enabled);
		Host.Run (0.2f);
		Assert.True (cam.GetComponent<camfollow> ().enabled && !intro.enabled);
		// The body stands at z 40 and the camera sits at (0, 6, 30). That is the same (0, 6, -10)
		// offset from the target that the level tests see.
		Near (new Vector3 (0, 6, 30), cam.position);
	}

	[Fact]
	public void FlyCam_flies_the_waypoints_in_a_loop ()
	{
		FlyCam fly = null;
		Host.Open ("Menu", () => {
			Transform route = Go ("Route").AddComponent<WaypointCam> ().transform;
			Scenes.Make ("W1", route, 0, 0, 50);
			Scenes.Make ("W2", route, 50, 0, 50);
			fly = Go ("Cam", "Untagged", 0, 0, -20).AddComponent<FlyCam> ();
			fly.rotateSpeed = fly.moveSpeed = 30;
		});
		string seen = "";
		// Over 400 frames, a waypoint index is added each time the camera comes within 10 units of
		// it, unless it was the last one added. Waiting near one waypoint therefore records it
		// once.
		for (int f = 0; f < 400; f++) {
			Host.Step ();
			for (int i = 0; i < 3; i++) {
				if (Vector3.Distance (fly.transform.position, WaypointCam.waypoints[i].position) < 10 && !seen.EndsWith (i + "")) {
					seen += i;
				}
			}
		}
		// "01201" requires the camera to pass 0, 1 and 2 and then start the loop again at 0 and 1.
		Assert.StartsWith ("01201", seen);
	}

	[Fact]
	public void Menu_camera_eases_to_the_level_then_the_upgrade_view_and_the_train_spins ()
	{
		Rigidbody body = null;
		Host.Open ("Menu", () => {
			body = Go ("Body", "Playerbody", 0, 0, 50).AddComponent<Rigidbody> ();
			body.gameObject.AddComponent<Menumove> ();
			Go ("camviewtop", "Untagged", 0, 100);
			Go ("camview5", "Untagged", 100);
			Go ("Cam").AddComponent<Menucam> ();
		});
		Transform cam = GameObject.Find ("Cam").transform;
		Host.Run (1);
		// After 1 s the camera has risen past y 20 towards camviewtop at y 100 and has not moved
		// along x.
		Assert.True (cam.position.y > 20 && cam.position.x == 0);
		Menu.isupgrade = true;
		Host.Run (1);
		Assert.True (cam.position.x > 50);
		// Once the upgrade view is on, the camera heads towards camview5 at x 100, and the body
		// must spin at 50 around the x axis.
		Near (new Vector3 (50, 0, 0), body.angularVelocity);
	}

	[Fact]
	public void Stop_shows_the_passengers_who_walk_off_unloads_the_goods_and_shows_the_empty_body ()
	{
		GameObject walker = null, goods = null, empty = null;
		Level (() => {
			walker = Go ("Walker", "character1");
			walker.AddComponent<Animation> ();
			walker.AddComponent<moveto> ().destroytime = 2;
			walker.SetActive (false);
			GameObject.Find ("Front").GetComponent<frontcheck> ().allChars = new[] { walker };
			goods = Go ("Goodstransfer1");
			Goodstransfer g = Go ("Transfer").AddComponent<Goodstransfer> ();
			g.Delaytime = g.Tweentime = 1;
			g.Movepos1 = new Vector3 (5, 0, 0);
			empty = Go ("Empty1");
			empty.SetActive (false);
			Go ("Bodies").AddComponent<Checkemptybodies> ().Emptybodies = new[] { empty };
		});
		// The walker starts inactive and is listed in frontcheck.allChars. It must become active
		// before the stop is counted and before its animation plays.
		Scenes.Accelerate (2.2f);
		Until (() => walker.activeSelf);
		Assert.Equal (0, Move.finishcount);
		Assert.Null (walker.GetComponent<Animation> ().playing);
		Until (() => Move.finishcount == 1);
		Assert.True (empty.activeSelf && walker.GetComponent<Animation> ().playing != null);
		// Goodstransfer waits Delaytime 1 s, so 0.9 s after the stop the goods have not moved yet,
		// while the walker has already walked past z 1.
		Host.Run (0.9f);
		Near (Vector3.zero, goods.transform.position);
		Assert.True (walker.activeSelf && walker.transform.position.z > 1);
		// At 2.1 s the 1 s tween has brought the goods to (5, 0, 0), and the walker, with
		// destroytime 2, is no longer active.
		Host.Run (1.2f);
		Near (new Vector3 (5, 0, 0), goods.transform.position);
		Assert.False (walker.activeSelf);
	}

	[Fact]
	public void Pick_up_character_walks_to_its_destination_after_its_time_and_is_gone_there ()
	{
		PickUpChar man = null;
		Host.Open ("Station", () => {
			Go ("Door", "Untagged", 0, 0, 10);
			man = Go ("Man").AddComponent<PickUpChar> ();
			man.gameObject.AddComponent<Animation> ();
			man.DestinationObj = "Door";
			man.timeToMove = 2;
		});
		// timeToMove is 2, so the character is still at z 0 at 1.9 s. At 3.9 s it is partway to
		// the door at z 10, playing Z_SUIT2.
		Host.Run (1.9f);
		Assert.Equal (0, man.transform.position.z);
		Host.Run (2);
		Assert.InRange (man.transform.position.z, 4, 6);
		Assert.Equal ("Z_SUIT2", man.GetComponent<Animation> ().playing);
		// Entering another object leaves the character alive, while entering its DestinationObj
		// removes it. The bool conversion of Object then reads false once it is destroyed.
		Host.Enter (man.gameObject, Go ("Bench"));
		Host.Step ();
		Assert.True (man);
		Host.Enter (man.gameObject, GameObject.Find ("Door"));
		Host.Step ();
		Assert.False (man);
	}
}
