// Stand-in for the Standard Assets' FPSCounter: counts frames over half a second of game time and
// keeps the last rate measured.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FPSCounter : MonoBehaviour
    {
        const float MeasurePeriod = 0.5f;
        int frames;
        float periodStart;

        public float CurrentFps { get; private set; }

        void Start()
        {
            periodStart = Time.time;
        }

        void Update()
        {
            frames++;
            float elapsed = Time.time - periodStart;
            if (elapsed < MeasurePeriod) return;
            CurrentFps = frames / elapsed;
            frames = 0;
            periodStart = Time.time;
        }
    }
}
