/*
 * Computes static scale values from button size, page resolution and screen size. Call
 * buttoncalculations before reading ydashval or zval.
 */
using UnityEngine;

 class Guitexscale : MonoBehaviour
{
		  static float xval;
		  static float xdashval;
	public static float ydashval;
	public	static float zval;
		static void xfun(float buttonwidth,float buttonheight)
		{
			xval=buttonwidth/buttonheight;
		}
		static void xdashfun(float buttonwidth,float pageres,float minscreen)
		{
			xdashval=(buttonwidth*minscreen/pageres);

		}
		static void ydashfun(float minscreen,float xdashval)
		{
			ydashval=minscreen/xdashval;

		}
		static void zfun()
		{
		zval=(xval*ydashval);
		}

		/// <summary>
		/// The steps must run in this order. For example, a 200×100 button with page 1000 and
		/// screen 500 gives xval 2, xdashval 100, ydashval 5 and zval 10.
		/// </summary>
		public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
		{
			xfun(buttonwidth,buttonheight);
			xdashfun(buttonwidth,pageres,minscreen);
			ydashfun(minscreen,xdashval);
			zfun();
		}

	
}
