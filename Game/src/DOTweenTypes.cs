/*
 * Declares the signature of an easing function over a progress value t, and names the easing
 * curves.
 */
using UnityEngine;

public delegate float Easer(float t);

public enum EaseType
{
	Linear,
	QuadIn, QuadOut, QuadInOut,
	CubeIn, CubeOut, CubeInOut,
	BackIn, BackOut, BackInOut,
	ExpoIn, ExpoOut, ExpoInOut,
	SineIn, SineOut, SineInOut,
	ElasticIn, ElasticOut, ElasticInOut
}
