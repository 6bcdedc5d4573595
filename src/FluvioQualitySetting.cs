/*
 * Lists four quality tiers, ordered from Low up to Ultra.
 */
using UnityEngine;

public enum FluvioQualitySetting {Low, Medium, High, Ultra};
