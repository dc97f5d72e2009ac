/*
 * Defines two environment values for the Adjust SDK: Sandbox (0) and Production (1).
 */
using UnityEngine;
using com.adjust.sdk;

namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production,
	}
}
