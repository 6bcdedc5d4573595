/*
 * Holds an inspector-set integer Limit, default 50; Start and Update do nothing.
 */
using UnityEngine;

public class SpeedLimit : MonoBehaviour
{
	public int Limit = 50;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
