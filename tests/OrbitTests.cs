/*
 * Tests fake mouse buttons and axes through Input, step frames with Harness, and read back the
 * transforms of the main camera and the "Head" object. Drag is the shared gesture. It presses at a
 * screen point, holds axis values for some frames, then releases and lets 60 frames settle. Where
 * the press lands decides what turns: the screen corner orbits the camera, and the screen centre
 * turns the model.
 */
using UnityEngine;
using Xunit;

namespace PeldaFen.Tests
{
    /// <summary>The main camera's mouse orbit, driven as the window's mouse drives it.</summary>
    public class OrbitTests
    {
        /// <summary>
        /// Both objects are looked up on each access, because each test builds a new Harness and so
        /// a new scene.
        /// </summary>
        static Transform Camera { get { return UnityEngine.Camera.main.transform; } }
        static Transform Head { get { return GameObject.Find("Head").transform; } }

        /// <summary>
        /// The press gets one frame on its own so it registers before any motion arrives. The axes
        /// go back to zero before the release so no motion leaks past it. The last 60 frames let
        /// any easing finish before the caller asserts.
        /// </summary>
        static void Drag(Vector3 from, float mouseX, float mouseY, int frames)
        {
            Input.SetMouse(true, from);
            Harness.Frames(1);
            Input.SetAxis("Mouse X", mouseX);
            Input.SetAxis("Mouse Y", mouseY);
            Harness.Frames(frames);
            Input.SetAxis("Mouse X", 0f);
            Input.SetAxis("Mouse Y", 0f);
            Input.SetMouse(false, from);
            Harness.Frames(60);
        }

        [Fact]
        public void DragBesideTheModelOrbitsTheCameraAndLeavesTheModel()
        {
            using (new Harness())
            {
                Harness.Frames(60);
                // The radius is read only after the 60 settle frames. An orbit must keep it, to 3
                // decimals.
                float distance = Camera.position.magnitude;
                Drag(Vector3.zero, 5f, 0f, 10);
                Assert.NotEqual(0f, Camera.eulerAngles.y, 1);
                Assert.Equal(distance, Camera.position.magnitude, 3);
                Assert.Equal(Quaternion.identity, Head.rotation);
            }
        }

        [Fact]
        public void DragOnTheModelTurnsTheModelAndLeavesTheCamera()
        {
            using (new Harness())
            {
                Harness.Frames(60);
                // The screen centre is over the model, so this press lands on the Head instead of
                // beside it.
                Drag(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f), 5f, 0f, 10);
                Assert.NotEqual(Quaternion.identity, Head.rotation);
                Assert.Equal(0f, Camera.eulerAngles.y, 3);
            }
        }

        [Fact]
        public void ScrollZoomsInButTheCameraStaysOutsideTheCollider()
        {
            using (new Harness())
            {
                Harness.Frames(60);
                // The head's collider has radius 0.15; the zoom distance starts at 1.
                Assert.Equal(1.15f, Camera.position.magnitude, 2);
                Input.SetAxis("Mouse ScrollWheel", 10f);
                Harness.Frames(1);
                Input.SetAxis("Mouse ScrollWheel", 0f);
                Harness.Frames(120);
                // Ten scroll units for one frame, then 120 frames, leave the camera at 0.65 and
                // not inside 0.15. The zoom distance therefore stops at 0.5 above the collider
                // surface.
                Assert.Equal(0.15f + 0.5f, Camera.position.magnitude, 2);
            }
        }

        [Fact]
        public void PitchIsClampedToTheUpperLimit()
        {
            using (new Harness())
            {
                // At -50 a frame for 60 frames, the pitch runs far past 80 unless something stops
                // it, so this checks the clamp and not a small move.
                Drag(Vector3.zero, 0f, -50f, 60);
                Assert.Equal(80f, Camera.eulerAngles.x, 2);
            }
        }
    }
}
