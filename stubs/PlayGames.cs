// Stand-in for the Play Games plug-in (namespace Prime31: PlayGameServices and GPGManager), written
// from the scripts' calls. A sign-in service is not rebuilt: this keeps the signed-in state, answers
// a sign-in on the next frame (the service answers later, never within the tap that asked), raises
// the sign-in events, and keeps and logs what was submitted, unlocked and shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action userSignedOutEvent;

		internal static void SignedIn (string playerId)
		{
			if (authenticationSucceededEvent != null) {
				authenticationSucceededEvent (playerId);
			}
		}

		internal static void SignedOut ()
		{
			if (userSignedOutEvent != null) {
				userSignedOutEvent ();
			}
		}
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		/// <summary>What was asked of the service, in order.</summary>
		public static List<string> calls = new List<string> ();

		static void Ask (string call)
		{
			calls.Add (call);
			Debug.Log ("Play Games: " + call);
		}

		public static bool isSignedIn () { return signedIn; }

		public static void authenticate ()
		{
			Ask ("authenticate");
			GameObject answer = new GameObject ("Play Games sign-in");
			UnityEngine.Object.DontDestroyOnLoad (answer);
			answer.AddComponent<SignIn> ();
		}

		class SignIn : MonoBehaviour
		{
			void Update ()
			{
				signedIn = true;
				GPGManager.SignedIn ("player");
				Destroy (gameObject);
			}
		}

		public static void signOut ()
		{
			Ask ("signOut");
			signedIn = false;
			GPGManager.SignedOut ();
		}

		public static void submitScore (string leaderboardId, long score, string scoreTag = "") { Ask ("submitScore " + leaderboardId + " " + score); }
		public static void showAchievements () { Ask ("showAchievements"); }
		public static void showLeaderboard (string leaderboardId) { Ask ("showLeaderboard " + leaderboardId); }
		public static void unlockAchievement (string achievementId, bool showsCompletionNotification) { Ask ("unlockAchievement " + achievementId); }
	}
}
