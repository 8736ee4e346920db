/*
 * Each frame after a three-second warm-up, adds time spent below 50 fps and, once that total
 * passes five seconds, switches the key light's shadows off for good.
 */
namespace PeldaFen
{
	using UnityEngine;
	using UnityStandardAssets.Utility;

	public class QualityManager : MonoBehaviour
	{
		public Light KeyLight;
		public FPSCounter fps;

		private bool qualityReduced;
		private const float LowFpsDuration = 5f;
		private float lowFpsTime;
		private bool IsQualityReduced()
		{
			return qualityReduced;
		}
		private float CurrentFps()
		{
			return fps.CurrentFps;
		}
		private float MinFps
		{
			get
			{
				return 50f;
			}
		}
		private void Update()
		{
			if(IsQualityReduced())
			{
				return;
			}
			if(IsWarmingUp())
			{
				return;
			}
			if(CurrentFps() < MinFps)
			{
				lowFpsTime += Time.deltaTime;
			}
			else
			{
				// Good frames shrink the total by ten percent rather than resetting it, so brief
				// recoveries don't erase a long slowdown.
				lowFpsTime *= 0.9f;
			}
			if(lowFpsTime > LowFpsDuration)
			{
				ReduceQuality();
			}
		}
		private bool IsWarmingUp()
		{
			return Time.time < 3f;
		}
		private void ReduceQuality()
		{
			qualityReduced = true;
			KeyLight.shadows = LightShadows.None;
		}
	}
}
