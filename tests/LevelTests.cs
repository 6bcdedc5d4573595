/*
 * Drives Level4 through the shared Game harness. Each test opens the level with Start, pushes the
 * train with Scenes.Accelerate and advances time with Scenes.Run. It then checks the statics on
 * Move and Drag, the isLevelCompleted preference and which level Application reports as loaded.
 * Start lets a test replace the scene builder, so the two-station test can add zones before play
 * begins.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	/// <summary>
	/// Registers a builder for Levelcomplete so the load after completion has a scene to open. It
	/// then builds Level4 with more, or Scenes.Level when more is null, and runs 8.2 s so every
	/// test starts after that lead-in.
	/// </summary>
	void Start (Action more = null)
	{
		Host.Scenes["Levelcomplete"] = Scenes.Levelcomplete;
		Host.Open ("Level4", more ?? Scenes.Level);
		Scenes.Run (8.2f);
	}

	[Fact]
	public void Train_stopped_in_the_station_completes_the_level ()
	{
		Start ();
		Assert.Equal (new[] { " 00:52", " 0", " 0" }, Host.Labels);
		Scenes.Accelerate (2.2f);
		Assert.InRange (Move.Speed, 60, 70);
		Scenes.Run (4.5f);
		Assert.Equal (1, Move.finishcount);
		Assert.Equal ("true", PlayerPrefs.GetString ("isLevelCompleted"));
		Assert.True (Drag.Isbrake);
		Scenes.Run (2);
		Assert.Equal ("Levelcomplete", Application.loadedLevelName);
		Assert.Equal ("2500", Text ("Cash"));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Train_stopped_at_each_of_two_stations_completes_the_level ()
	{
		Start (() => {
			Scenes.Level ();
			GameObject.Find ("Leveltarget").GetComponent<Leveltarget> ().count = 2;
			GameObject.Find ("Frontborder1").transform.position = new Vector3 (0, 0, 95);
			Scenes.Zone ("Backcheck2", 110, 20);
			Scenes.Zone ("Frontcheck2", 130, 20);
			Scenes.Zone ("Frontborder2", 150, 10);
		});
		Scenes.Accelerate (2.2f);
		Scenes.Run (2.5f);
		Assert.Equal (1, Move.finishcount);
		// Drives off at once: the front leaves Frontcheck1 before its border goes off, 3 s after the stop.
		Scenes.Accelerate (3);
		Assert.False (Move.iscrashed);
		Assert.False (GameObject.Find ("Frontborder1"));
		Scenes.Run (7.5f);
		Assert.Equal (2, Move.finishcount);
		Assert.Equal ("Levelcomplete", Application.loadedLevelName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Crash_in_the_2_s_after_the_level_completed_still_goes_to_Levelcomplete ()
	{
		Start ();
		Scenes.Accelerate (2.2f);
		// Steps one frame at a time so the crash lands in the first frame after the flag turns
		// true, not up to a whole Run later.
		while (PlayerPrefs.GetString ("isLevelCompleted") != "true") {
			Scenes.Run (Host.FrameTime);
		}
		Host.Enter (GameObject.Find ("Front"), Scenes.Make ("WrongStation"));
		Scenes.Run (1);
		// One second after the crash the level is still Level4; at two seconds Levelcomplete loads
		// anyway, so a crash after completion does not cancel the pending load.
		Assert.Equal ("Level4", Application.loadedLevelName);
		Scenes.Run (1);
		Assert.Equal ("Levelcomplete", Application.loadedLevelName);
	}

	[Fact]
	public void Running_past_the_station_border_fails_the_level ()
	{
		Start ();
		Scenes.Accelerate (4.5f);
		Assert.True (Move.iscrashed);
		Scenes.Run (0.6f);
		Assert.Equal ("LevelFailed", Application.loadedLevelName);
		Assert.Equal ("false", PlayerPrefs.GetString ("isLevelCompleted"));
	}

	[Fact]
	public void Pause_button_stops_time_and_resume_starts_it ()
	{
		Start ();
		// The pause button is hit by screen position, 10 px right of width / 1.1 and 30 px below
		// the top edge, so the point follows the screen size.
		Host.Click (new Vector2 (Screen.width / 1.1f + 10, Screen.height - 30));
		Assert.Equal (0, Time.timeScale);
		Assert.True (GameObject.Find ("Pausepage").activeSelf);
		Scenes.Run (1);
		// With timeScale at 0, a second of running draws no labels.
		Assert.Empty (Host.Labels);
		Host.Click (Leveltarget.mee.pausesetup.GetComponent<Pausepage> ().resume);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Leveltarget.mee.pausesetup.gameObject.activeSelf);
	}
}
