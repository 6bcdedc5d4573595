/*
 * Draws a small textured button in the top-left corner that switches between full screen at the
 * desktop resolution and a windowed size worked out in Start.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour
{
		public Texture2D toFS;
		public Texture2D toWin;
		
		private int winx;
		private int winy;
		private int fsx;
		private int fsy;
		private int refresh;
		
		void Start(){
				Resolution rlu = Screen.currentResolution;
				fsx=rlu.width; fsy=rlu.height; refresh=rlu.refreshRate;
				winx=Screen.width; winy=Screen.height;
				
				if (Screen.fullScreen){
						// Applies when starting full screen: a width of 600 gives a window width
						// of 592, and a width of 1920 gives 640.
						winx=winx<680 ? winx-8 : 640;
						winy=winy<520 ? winy-40 : 480;
				}
		}
		
		void OnGUI()
		{
				if (GUI.Button (new Rect(16,16,34,24), (Screen.fullScreen ? toWin : toFS), GUIStyle.none)){
						if (Screen.fullScreen){		
								Screen.SetResolution(winx, winy, false, refresh);
						} else {
								Screen.SetResolution(fsx, fsy, true, refresh);
						}
				}
		}
}
