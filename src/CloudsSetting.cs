/*
 * Serializable settings for one cloud area: a quality threshold, a center point, a min–max cloud
 * count and a half-width.
 */
using UnityEngine;
using System;
using KGFUtils;

[Serializable]
public class CloudsSetting {
	public int ActiveFromQualityLevel;
	public Vector3 Center = new Vector3(0, 0, 0);
	public int CloudsQuantityMin = 20;
	public int CloudsQuantityMax = 20;
	public float HalfSideWidth = 200;
}
