/*
 * Declares an internal class holding one empty, parameterless instance method.
 */
using UnityEngine;

namespace BrireTix.Fluvio.Internal
{
	internal class Fluvio_PreventCodeStripping
	{
		void PreventCodeStripping ()
		{
		}
	}
}
