/*
 * Builds a ring of LEDs around the world vertical axis once at startup, then recolors them each
 * frame from a shared change queue. Awake clones one template object into the ring and keeps each
 * LED's Light, LensFlare and mesh material in three parallel arrays indexed by LED number. Update
 * applies every queued entry in Engine.Instance.LedsChanges through SetLedColor, then empties the
 * queue.
 */
using System;
using System.Linq;
using UnityEngine;

namespace PeldaFen
{
    public class LedStripController : MonoBehaviour
    {
        public GameObject LedInstance;
        public Collider PositionCollider;
        Light[] leds;
        LensFlare[] LensFlares;
        Material[] materials;
        bool ledsCreated;
        Vector3 ringCenter;

        public void Update()
        {
            if (Engine.Instance.LedsChanges.Count > 0) {
                foreach(var change in Engine.Instance.LedsChanges){
                    this.SetLedColor(change.Key, change.Value);
                }
                // Clearing after the loop means each queued change is applied only once.
                Engine.Instance.LedsChanges.Clear();
            }
        }
        private void CreateLeds(int ledCount)
        {
            if (ledsCreated)
            {
                return;
            }
            this.leds = new Light[ledCount];
            this.materials = new Material[ledCount];
            this.LensFlares = new LensFlare[ledCount];
            // For example, 12 LEDs give a 30-degree step.
            float angleStep = 360f / ledCount;
            // The ring center sits on the world Y axis at the template's height, matching the
            // rotation pivot at the origin.
            this.ringCenter = new Vector3(0, this.LedInstance.transform.position.y, 0);
            for (int i = 0; i < ledCount; i++)
            {
                GameObject led;
                // Index 0 reuses the template itself instead of a clone.
                if (i > 0)
                {
                    led = UnityEngine.Object.Instantiate<GameObject>(this.LedInstance);
                    led.transform.position = this.LedInstance.transform.position;
                    led.transform.RotateAround(Vector3.zero, Vector3.up, angleStep * i);
                }
                else
                {
                    led = this.LedInstance;
                }
                led.transform.SetParent(transform);
                this.leds[i] = led.GetComponent<Light>();
                this.LensFlares[i] = led.GetComponent<LensFlare>();
                // Renderer.material gives each LED its own material instance, so recoloring one
                // LED leaves the others unchanged.
                this.materials[i] = led.transform.GetChild(0).GetComponent<MeshRenderer>().material;
            }
            SetAllLedsToColor(Color.black);
            foreach (Light light in this.leds)
            {
                // The ray points from the LED toward the ring center.
                Ray ray = new Ray(light.transform.position, -light.transform.position + ringCenter);
                RaycastHit raycastHit;
                if (this.PositionCollider.Raycast(ray, out raycastHit, 10f))
                {
                    light.transform.LookAt(ringCenter, Vector3.up);
                    // This snaps the LED to 0.002 units short of the collider surface; LEDs whose
                    // ray misses within 10 units keep their rotated position.
                    light.transform.position = ray.GetPoint(raycastHit.distance - 0.002f);
                }
            }
            this.ledsCreated = true;
        }
        /// <summary>
        /// The index must be below the LED count, because all three arrays are indexed directly.
        /// </summary>
        public void SetLedColor(int index, UnityEngine.Color color)
        {
            this.leds[index].color = color;
            this.LensFlares[index].color = color;
            this.materials[index].color = color;
        }
        public void SetAllLedsToColor(UnityEngine.Color color)
        {	
            for (int i = 0; i < leds.Length; i++)
            {
                this.SetLedColor(i, color);
            }
        }
        public void Awake() {	
            this.CreateLeds(AppConstants.MaxLedCount);
        }
    }
}
