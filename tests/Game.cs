using UnityEngine;
using Xunit;

// The scripts share the engine's static state, as in the game, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew (Host.Reset), builds its scene's objects as the host, steps
/// frames and gives input through the host loop.
/// </summary>
public abstract class Game
{
	int cells;

	protected Game ()
	{
		Host.Reset ();
	}

	/// <summary>A 40-pixel GUI button in a cell of its own, so that no two overlap.</summary>
	protected GUITexture B (string name, Transform parent = null)
	{
		int n = cells++;
		return Scenes.Button (name, n % 16 / 16f, 0.05f + n / 16 * 0.1f, parent, 40);
	}

	protected static void Tap (string name)
	{
		Host.Click (GameObject.Find (name).GetComponent<GUITexture> ());
	}

	protected static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<GUIText> ().text;
	}
}
