using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	void Start ()
	{
		Host.Scenes["Levelcomplete"] = Scenes.Levelcomplete;
		Host.Open ("Level4", Scenes.Level);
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
		Host.Click (new Vector2 (Screen.width / 1.1f + 10, Screen.height - 30));
		Assert.Equal (0, Time.timeScale);
		Assert.True (GameObject.Find ("Pausepage").activeSelf);
		Scenes.Run (1);
		Assert.Empty (Host.Labels);
		Host.Click (Leveltarget.mee.pausesetup.GetComponent<Pausepage> ().resume);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Leveltarget.mee.pausesetup.gameObject.activeSelf);
	}
}
