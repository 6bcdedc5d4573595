/*
 * Declares a serializable two-member effect enum and three explicit water quality levels.
 */
using System;
using UnityEngine;

[Serializable]
public enum MyEffectType {
	type1,
	type2
}

public enum FluvioWaterQuality {
		High = 2,
		Medium = 1,
		Low = 0
};
