/*
 * Toggles game audio on a left click over this object's GUITexture. The choice is stored in the
 * PlayerPrefs key Sound as On or Off, and the button texture is swapped to match. Start seeds On
 * on first launch, then applies the stored value.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour 
{
	public Texture onTexture;
	public Texture OffTexture;
	
	void Start()
	{
		FirstTimeSoundOn();
		CheckSound();
	}
	
	void Update()
	{
		if(transform.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				SwitchSound();
			}	
		}
	}
	
	void FirstTimeSoundOn()
	{
		// An unset flag reads 0, so this runs only until the flag is saved as 1.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound","On");
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			AudioListener.volume = 1;
		}
	}
	
	void CheckSound()
	{
		// Any value other than On mutes, including an unset key.
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			AudioListener.volume = 0;
			transform.GetComponent<GUITexture>().texture = OffTexture;
		}
		else
		{
			AudioListener.volume = 1;
			transform.GetComponent<GUITexture>().texture = onTexture;	
		}
	}
	
	void SwitchSound()
	{
		
		if(PlayerPrefs.GetString("Sound") != "On")
		{
			transform.GetComponent<GUITexture>().texture = onTexture;
			Debug.Log("On");
			PlayerPrefs.SetString("Sound","On");
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
			transform.GetComponent<GUITexture>().texture = OffTexture;
			PlayerPrefs.SetString("Sound","Off");
			Debug.Log("Off");
		}
	}
}
