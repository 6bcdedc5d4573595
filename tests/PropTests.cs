/*
 * Tests small scene scripts one at a time: sound and mute buttons, background music, level props
 * that react to triggers and collisions, timers, screen scaling and toggles. Each test opens a
 * scene through Host.Open with a builder that adds only the component under test. It then steps or
 * runs time and checks fields, transforms, PlayerPrefs and AudioListener. Sound and Horn reopen
 * their scenes on every call, so a value seen after reopening was saved, not left in memory.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PropTests : Game
{
	/// <summary>
	/// Two distinct textures, so Assert.Same can tell which one SoundOnOff chose.
	/// </summary>
	Texture on = new Texture (), off = new Texture ();

	static T Add<T> (string name) where T : Component
	{
		return Scenes.Make (name).AddComponent<T> ();
	}

	/// <summary>
	/// Opens Settings with a new Sound button and steps once, so it reads the saved setting and
	/// picks a texture.
	/// </summary>
	GUITexture Sound ()
	{
		GUITexture t = null;
		Host.Open ("Settings", () => {
			SoundOnOff s = (t = B ("Sound")).gameObject.AddComponent<SoundOnOff> ();
			s.onTexture = on;
			s.OffTexture = off;
		});
		Host.Step ();
		return t;
	}

	static GameObject Horn ()
	{
		BGOtherH h = null;
		// The horn's AudioSource is checked after the scene opens; with sound off, its object is
		// expected to be inactive.
		Host.Open ("Level1", () => (h = Add<BGOtherH> ("Horn")).a = Scenes.Clip ("horn", 1));
		return h.gameObject;
	}

	[Fact]
	public void Sound_button_saves_on_or_off_and_the_level_sounds_follow_it ()
	{
		// With nothing saved, the button shows on and writes "On".
		Assert.Same (on, Sound ().texture);
		Assert.Equal ("On", PlayerPrefs.GetString ("Sound"));
		Assert.True (Horn ().GetComponent<AudioSource> ().isPlaying);
		GUITexture t = Sound ();
		Host.Click (t);
		Assert.Equal (("Off", 0f), (PlayerPrefs.GetString ("Sound"), AudioListener.volume));
		Assert.Same (off, t.texture);
		Assert.False (Horn ().activeSelf);
		// Reopening keeps Off and volume 0, so the state comes from PlayerPrefs.
		t = Sound ();
		Assert.Equal (0, AudioListener.volume);
		Assert.Same (off, t.texture);
		Host.Click (t);
		Assert.Equal (("On", 1f), (PlayerPrefs.GetString ("Sound"), AudioListener.volume));
		Assert.Same (on, t.texture);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Mute_button_mutes_any_volume_and_unmutes_to_full ()
	{
		Texture2D mute = new Texture2D (1, 1), unmute = new Texture2D (1, 1);
		GUITexture t = null;
		Host.Open ("Menu", () => {
			mute1 m = (t = B ("Mute")).gameObject.AddComponent<mute1> ();
			m.Mute = mute;
			m.Unmute = unmute;
		});
		// Any volume, here 0.5, mutes to 0; the next click restores 1, not 0.5.
		AudioListener.volume = 0.5f;
		Host.Click (t);
		Assert.Equal (0, AudioListener.volume);
		Assert.Same (mute, t.texture);
		Host.Click (t);
		Assert.Equal (1, AudioListener.volume);
		Assert.Same (unmute, t.texture);
	}

	[Fact]
	public void Background_track_plays_once_across_scenes_until_loading_or_DBg ()
	{
		Action bg = () => Add<BgSounds> ("Bg").a = Scenes.Clip ("bg", 30);
		BgSounds copy = null;
		// The copy built on ModeSelection must end with no AudioSource, so only the first track
		// plays.
		Host.Scenes["ModeSelection"] = () => copy = Add<BgSounds> ("Bg2");
		Host.Open ("Menu", bg);
		GameObject first = GameObject.Find ("Bg");
		Application.LoadLevel ("ModeSelection");
		Host.Step (2);
		Assert.True (first.GetComponent<AudioSource> ().isPlaying);
		Assert.True (first.GetComponent<AudioSource> ().loop);
		Assert.Null (copy.GetComponent<AudioSource> ());
		// Loading destroys the kept track and clears MenuNew.bgPlaying, so the next Menu starts it
		// again.
		Application.LoadLevel ("Loading");
		Host.Step (2);
		Assert.False (first);
		Assert.False (MenuNew.bgPlaying);
		Host.Open ("Menu", bg);
		Assert.True (GameObject.Find ("Bg").GetComponent<AudioSource> ().isPlaying);
		// Setting DBg to 1 removes the track within a frame.
		PlayerPrefs.SetInt ("DBg", 1);
		Host.Step ();
		Assert.False (GameObject.Find ("Bg"));
	}

	[Fact]
	public void Rockfall_drops_heavy_rocks_on_the_train_and_freezes_them ()
	{
		Rockfall fall = null;
		Transform rocks = null;
		Host.Open ("Level2", () => {
			rocks = Scenes.Make ("Rocks").transform;
			Scenes.Make ("Rock1", rocks);
			Scenes.Make ("Rock2", rocks);
			(fall = Add<Rockfall> ("Rockfall")).Objects = rocks;
		});
		Host.Step ();
		// A car entering does nothing; only an object tagged Playerbody drops the rocks.
		Host.Enter (fall.gameObject, Scenes.Make ("Car"));
		Assert.Null (rocks.GetChild (0).GetComponent<Rigidbody> ());
		GameObject train = Scenes.Make ("Train");
		train.tag = "Playerbody";
		Host.Enter (fall.gameObject, train);
		Rigidbody[] bodies = rocks.GetComponentsInChildren<Rigidbody> ();
		// Each rock gets a Rigidbody of mass 100000; at 2.9 s they still move, and by 3.1 s all
		// are kinematic.
		Assert.Equal (new[] { 100000f, 100000f }, bodies.Select (b => b.mass));
		Host.Run (2.9f);
		Assert.False (bodies[1].isKinematic);
		Host.Run (0.2f);
		Assert.True (bodies.All (b => b.isKinematic));
	}

	[Fact]
	public void Hard_hit_knocks_a_prop_loose_once ()
	{
		GameObject post = null, train = null;
		Host.Open ("Level3", () => {
			post = Scenes.Make ("Post", null, 0, 1);
			post.AddComponent<Rigidbody> ().isKinematic = true;
			post.AddComponent<JCollateralDamage> ();
			train = Scenes.Make ("Train");
		});
		// A hit given (0, 0, 4.9) leaves the post kinematic; one given (0, 3, 8) frees it and
		// removes JCollateralDamage, so the third hit meets no such script.
		Host.Collide (post, train, new Vector3 (0, 0, 4.9f));
		Assert.True (post.GetComponent<Rigidbody> ().isKinematic);
		Host.Collide (post, train, new Vector3 (0, 3, 8));
		Host.Step ();
		Assert.False (post.GetComponent<Rigidbody> ().isKinematic);
		Assert.Null (post.GetComponent<JCollateralDamage> ());
		Host.Collide (post, train, new Vector3 (0, 3, 8));
		Assert.Equal (1.5f, post.transform.position.y);
	}

	[Fact]
	public void Collision_sparks_at_each_contact_of_the_handled_collider ()
	{
		JCollide c = null;
		GameObject rock = null;
		Host.Open ("Level3", () => {
			c = Add<JCollide> ("Wagon");
			c.handleMe = c.gameObject.AddComponent<Collider> ();
			(c.prefab = Scenes.Make ("Sparks")).AddComponent<ParticleEmitter> ();
			rock = Scenes.Make ("Rock");
		});
		// Two contact points, at x 1 and 2, should give one Sparks clone each.
		Host.Collide (rock, c.gameObject, new Vector3 (0, 3, 4), new Vector3 (1, 0, 0), new Vector3 (2, 0, 0));
		foreach (float x in new[] { 1f, 2f }) {
			GameObject s = GameObject.Find ("Sparks(Clone)");
			ParticleEmitter e = s.GetComponent<ParticleEmitter> ();
			Assert.Equal ((x, 125f, 125f, true), (s.transform.position.x, e.minEmission, e.maxEmission, e.emit));
			// Renaming the checked clone lets the next Find return the other one.
			s.name = "Spent";
		}
		// With handleMe set to another collider, a hit on Wagon gives no sparks.
		c.handleMe = Add<Collider> ("Bumper");
		Host.Collide (rock, c.gameObject, new Vector3 (0, 3, 4));
		Assert.Null (GameObject.Find ("Sparks(Clone)"));
	}

	[Fact]
	public void OnCrash_sends_its_message_at_start_and_on_each_trigger ()
	{
		OnCrash crash = null;
		Host.Open ("Level5", () => {
			Add<TestTimer> ("Timer");
			crash = Add<OnCrash> ("Crash");
			crash.messageTo = crash.MessageWhat = "Timer";
		});
		Host.Step ();
		// One step after start the timer reads 61; the train and the car each enter once and it
		// reads 63, so any entering object counts.
		Assert.Equal (61, TestTimer.time1);
		Host.Enter (crash.gameObject, Scenes.Make ("Train"));
		Host.Enter (crash.gameObject, Scenes.Make ("Car"));
		Assert.Equal (63, TestTimer.time1);
	}

	[Fact]
	public void Ports_pass_in_order_only_for_the_tracked_body ()
	{
		JPort[] ports = new JPort[3];
		GameObject car = null, other = null;
		Host.Open ("Race", () => {
			JFinish finish = Add<JFinish> ("Finish");
			finish.who = (car = Scenes.Make ("Car")).AddComponent<Rigidbody> ();
			(other = Scenes.Make ("Other")).AddComponent<Rigidbody> ();
			for (int i = 0; i < 3; i++) {
				(ports[i] = Add<JPort> ("Port" + i)).nr = i;
				ports[i].finish = finish;
			}
		});
		// Port 1 entered before port 0, and the other body at port 0, both leave every port
		// unpassed.
		Host.Enter (ports[1].gameObject, car);
		Host.Enter (ports[0].gameObject, other);
		Assert.False (ports[0].passed || ports[1].passed);
		// In the order 0, 2, 1, ports 0 and 1 pass but 2 stays unpassed, since it came before 1.
		foreach (int i in new[] { 0, 2, 1 }) {
			Host.Enter (ports[i].gameObject, car);
		}
		Assert.Equal (new[] { true, true, false }, ports.Select (p => p.passed));
	}

	[Fact]
	public void Boost_glow_alpha_swings_with_the_fade_time_between_1_and_5 ()
	{
		GUITexture glow = null;
		Host.Open ("Level1", () => (glow = B ("Boost")).gameObject.AddComponent<Boost2> ().Timerepeat = 5);
		Host.Step ();
		// After one step alpha is 0.2; over 60 steps it swings between about 0.07–0.1 and
		// 0.5–0.53.
		Assert.Equal (0.2f, glow.color.a, 4);
		float min = 1, max = 0;
		for (int i = 0; i < 60; i++) {
			Host.Step ();
			min = Math.Min (min, glow.color.a);
			max = Math.Max (max, glow.color.a);
		}
		Assert.InRange (min, 0.066f, 0.1f);
		Assert.InRange (max, 0.5f, 0.534f);
	}

	[Fact]
	public void Texturescale_resizes_the_buttons_from_1280x720_to_the_screen ()
	{
		Host.SetScreen (1920, 1080);
		GUITexture a = null, b = null;
		Host.Open ("Menu", () => {
			Transform page = Add<Texturescale> ("Page").transform;
			a = Scenes.Button ("Play", 0.5f, 0.5f, page, 64);
			(b = Scenes.Button ("Store", 0.2f, 0.5f, page)).pixelInset = new Rect (10, 10, 160, 80);
		});
		Host.Step ();
		// At 1920x1080 the scale from 1280x720 is 1.5: the 64 px button becomes 96 and the 160x80
		// inset becomes 240x120, with its offset moved to 0.
		Assert.Equal (new Rect (0, 0, 96, 96), a.pixelInset);
		Assert.Equal (new Rect (0, 0, 240, 120), b.pixelInset);
	}

	[Fact]
	public void Timer_counts_seconds_and_a_reset_restarts_it_from_zero ()
	{
		Host.Open ("Level1", () => Add<TestTimer> ("Timer"));
		Host.Run (3.5f);
		// After 3.5 s it reads 63; ResetTimer then counts from zero, giving 2 after 2.5 s.
		Assert.Equal (63, TestTimer.time1);
		TestTimer.instance.ResetTimer ();
		Host.Run (2.5f);
		Assert.Equal (2, TestTimer.time1);
	}

	[Fact]
	public void Full_screen_button_switches_to_the_window_size_it_worked_out_and_back ()
	{
		// Clicks at x 30 and the given y, then checks width, height and full-screen flag together.
		void Switch (float y, int w, int h, bool full)
		{
			Host.Click (new Vector2 (30, y));
			Assert.Equal ((w, h, full), (Screen.width, Screen.height, Screen.fullScreen));
		}
		Host.Open ("Menu", () => Add<JSwitchFS> ("FS"));
		Switch (28, 1280, 720, true);
		Switch (692, 640, 480, false);
		Switch (452, 1280, 720, true);
		// Reopened after setting a 600x500 screen, the windowed size comes out as 592x460.
		Host.SetScreen (600, 500);
		Host.Open ("Menu", () => Add<JSwitchFS> ("FS"));
		Switch (472, 592, 460, false);
	}

	[Fact]
	public void Driver_view_headlights_and_scrolling_textures_follow_their_calls ()
	{
		DriverCamView view = null;
		HeadLights lights = null;
		Renderer water = null;
		Host.Open ("Level1", () => {
			(view = Add<DriverCamView> ("DriverCam")).camTexture = B ("CamView");
			(lights = Add<HeadLights> ("Lights")).headLights = Scenes.Make ("Beam");
			(water = Add<Renderer> ("Water")).gameObject.AddComponent<AnimatedUVs> ().uvAnimationRate = new Vector2 (10, 0);
		});
		// RemoveTexture and ApplyTexture toggle camTexture.enabled, and SwitchOffLight deactivates
		// the beam.
		view.RemoveTexture ();
		Assert.False (view.camTexture.enabled);
		view.ApplyTexture ();
		Assert.True (view.camTexture.enabled);
		lights.SwitchOffLight ();
		Assert.False (lights.headLights.activeSelf);
		Host.Run (1);
		// At a rate of 10 for 1 s, the offset x is checked as 1 to two decimals.
		Assert.Equal (1, water.material.GetTextureOffset ("_MainTex").x, 2);
	}
}
