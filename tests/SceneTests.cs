/*
 * Runs the player scene through Harness and checks what it sets up at start and what its buttons
 * and Engine requests do. Objects are found by name, and GameObject.Find skips inactive objects,
 * so hidden controls and models read as null. Model changes go through Engine.ChangeModelName,
 * which is cleared after each frame that handles it. Other tests step frames with set delta times
 * to drive the shadow fallback, or move the projector to check when UV2 is rewritten.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PeldaFen.Tests
{
    /// <summary>The player's scene: what it does at start and what its buttons do.</summary>
    public class SceneTests
    {
        /// <summary>
        /// Returns the name and width of the face's first material's main texture, for example
        /// "face 4", so both the chosen set and its size are compared.
        /// </summary>
        static string FaceTexture(string face)
        {
            var texture = Harness.Find<SkinnedMeshRenderer>(face).materials[0].mainTexture;
            return texture.name + " " + texture.width;
        }

        static Transform Neck { get { return GameObject.Find(AppConstants.RobotName).transform.Find("NeckController"); } }

        [Fact]
        public void DefaultFaceIsLoadedFromModelsAtStart()
        {
            using (new Harness())
            {
                var bertil = GameObject.Find("bertil").GetComponent<BlendShapeController>();
                Assert.Equal("bertil", bertil.MaterialPrefix);
                // The doubled slashes are part of the expected path, so the path joining must keep
                // them.
                Assert.EndsWith("/models//bertil//textures/", bertil.TexturePath);
                // Only the default face has a controller at start, so rowan's is added the first
                // time rowan is chosen.
                Assert.Null(GameObject.Find("rowan").GetComponent<BlendShapeController>());
            }
        }

        [Fact]
        public void ChangeModelButtonSwitchesToRowanAndBackFromTheCache()
        {
            using (new Harness())
            {
                var bertil = GameObject.Find("bertil");
                // The click stores a request that the next frame handles and clears. The null
                // check below confirms that it was handled.
                Harness.Click("ChangeModelButton");
                Harness.Frames(1);
                var rowan = GameObject.Find("rowan");
                Assert.False(bertil.activeSelf);
                Assert.Equal("rowan", rowan.GetComponent<BlendShapeController>().MaterialPrefix);
                Assert.Null(Engine.ChangeModelName);
                // bertil is hidden, so GameObject.Find can't load it again: only the cache brings it back.
                Engine.ChangeModelName = "bertil";
                Harness.Frames(1);
                Assert.True(bertil.activeSelf);
                Assert.False(rowan.activeSelf);
                // An unknown name leaves the current face active and is still cleared.
                Engine.ChangeModelName = "nobody";
                Harness.Frames(1);
                Assert.True(bertil.activeSelf);
                Assert.Null(Engine.ChangeModelName);
            }
        }

        [Fact]
        public void ChangeModelWorksWhenTheDefaultFaceFailedToLoad()
        {
            using (new Harness())
            {
                // A new manager wakes while bertil is hidden, so its default face fails to load.
                var bertil = GameObject.Find("bertil");
                // Destroy takes effect at the end of the frame, so one frame is stepped before the
                // new manager wakes.
                Object.Destroy(GameObject.Find("BlendShapeManager"));
                Object.Destroy(bertil.GetComponent<BlendShapeController>());
                bertil.SetActive(false);
                Harness.Frames(1);
                new GameObject("Manager").AddComponent<BlendShapeManager>();
                Engine.ChangeModelName = "rowan";
                Harness.Frames(1);
                var rowan = GameObject.Find("rowan");
                Assert.Equal("rowan", rowan.GetComponent<BlendShapeController>().MaterialPrefix);
                Assert.Null(Engine.ChangeModelName);
                // The failed default was not cached, so it loads once it can be found.
                bertil.SetActive(true);
                Engine.ChangeModelName = "bertil";
                Harness.Frames(1);
                Assert.Equal("bertil", bertil.GetComponent<BlendShapeController>().MaterialPrefix);
                Assert.False(rowan.activeSelf);
            }
        }

        [Fact]
        public void TextureButtonsLoadTheirSets()
        {
            using (new Harness())
            {
                Harness.Click("ChangeTextureNAButton");
                // Until waits for the face texture to change, because it is not asserted in the
                // same frame as the click.
                Assert.True(Harness.Until(() => FaceTexture("bertil") == "face 4"));
                Harness.Click("ChangeTextureButton");
                Assert.True(Harness.Until(() => FaceTexture("bertil") == "face 8"));
            }
        }

        [Fact]
        public void TiltAndPanButtonsAddTenDegreesAndTurnTheNeck()
        {
            using (new Harness())
            {
                Harness.Click("TiltButton");
                Harness.Click("PanButton");
                Harness.Click("PanButton");
                Harness.Frames(10);
                Assert.Equal(10, Engine.Instance.TiltDegrees);
                Assert.Equal(20, Engine.Instance.PanDegrees);
                // Pan 20 gives 110 about the neck's y axis, and the tilt doesn't appear in this
                // rotation.
                Assert.Equal(Quaternion.Euler(0, 110, 0), Neck.localRotation);
            }
        }

        [Fact]
        public void ConnectButtonConnectsToTheTypedAddressAndStoresIt()
        {
            using (var player = new Harness())
            {
                // The listener is opened before the click and accepted after it, so the connect
                // attempt finds a server.
                player.Listen();
                Harness.Click("SettingsButton");
                var field = Harness.Find<InputField>("InputField");
                Assert.Equal("localhost", field.text);
                field.text = "127.0.0.1";
                Harness.Click("ConnectButton");
                player.Accept();
                // The typed address is saved under the key IPADDRESS.
                Assert.Equal("127.0.0.1", PlayerPrefs.GetString("IPADDRESS"));
                Assert.True(Harness.Until(() => Harness.Find<Image>("ConnectionStatus").color == Color.green));
            }
        }

        [Fact]
        public void SettingsButtonShowsThenHidesTheConnectionControls()
        {
            using (new Harness())
            {
                // The controls start hidden, because Find returns only active objects.
                Assert.Null(GameObject.Find("ConnectButton"));
                Harness.Click("SettingsButton");
                Assert.NotNull(GameObject.Find("ConnectButton"));
                Assert.NotNull(GameObject.Find("InputField"));
                Harness.Click("SettingsButton");
                Assert.Null(GameObject.Find("ConnectButton"));
                Assert.Null(GameObject.Find("InputField"));
            }
        }

        [Fact]
        public void LedRingOf86IsPlacedBlackJustOutsideTheCollider()
        {
            using (new Harness())
            {
                var lights = GameObject.Find("LedStrip").GetComponentsInChildren<Light>();
                Assert.Equal(AppConstants.MaxLedCount, lights.Length);
                var ringCenter = new Vector3(0f, 0.05f, 0f);
                // The ring sits at height 0.05 on the radius 0.15 collider: √(0.0225 − 0.0025) =
                // 0.1414, plus 0.002 gives 0.1434.
                float onSurface = Mathf.Sqrt(0.15f * 0.15f - 0.05f * 0.05f) + 0.002f;
                foreach (var light in lights)
                {
                    Assert.Equal(Color.black, light.color);
                    Assert.Equal(onSurface, (light.transform.position - ringCenter).magnitude, 4);
                    // Each light's forward matches the unit vector to the ring centre, so every
                    // LED faces inward.
                    Assert.Equal(0f, Vector3.Distance(light.transform.forward, (ringCenter - light.transform.position).normalized), 4);
                }
                // 86 distinct positions mean no two LEDs share a spot.
                Assert.Equal(86, lights.Select(l => l.transform.position.ToString()).Distinct().Count());
            }
        }

        [Fact]
        public void SustainedLowFrameRateTurnsShadowsOffOnlyAfterWarmUpAndFiveSeconds()
        {
            using (new Harness())
            {
                var keyLight = Harness.Find<Light>("KeyLight");
                // Three seconds of warm-up at 10 frames per second are ignored, then 4.5 slow seconds.
                Harness.Frames(75, 0.1f);
                Assert.Equal(LightShadows.Soft, keyLight.shadows);
                Harness.Frames(10, 0.1f);
                Assert.Equal(LightShadows.None, keyLight.shadows);
            }
        }

        [Fact]
        public void BriefDipsDecayAndKeepShadowsOn()
        {
            using (new Harness())
            {
                var keyLight = Harness.Find<Light>("KeyLight");
                // 300 frames × 0.01 s = 3 s of fast warm-up. Each later dip lasts 3 s, followed by
                // 1 s of fast frames. Three dips add up to 9 slow seconds, but shadows stay on, so
                // slow time decays between dips instead of adding up.
                Harness.Frames(300, 0.01f);
                for (int i = 0; i < 3; i++)
                {
                    Harness.Frames(30, 0.1f);
                    Harness.Frames(100, 0.01f);
                }
                Assert.Equal(LightShadows.Soft, keyLight.shadows);
            }
        }

        [Fact]
        public void ProjectionWritesUv2AtStartAndOnlyAgainWhenTheProjectorChanges()
        {
            using (new Harness())
            {
                var mesh = Harness.Find<MeshFilter>("ProjectionSurface").mesh;
                // Corner (-0.5, -0.5, -0.5) seen 1.5 in front of a 60 degree projector at z = -2.
                Assert.Equal(0.5f - 0.25f / Mathf.Sqrt(3f) * 2f, mesh.uv2[0].x, 4);
                var marker = new[] { new Vector2(9f, 9f) };
                // Swapping in a one-entry marker shows whether any later frame rewrites uv2.
                // Assert.Same passing means the unchanged projector caused no write.
                mesh.uv2 = marker;
                Harness.Frames(2);
                Assert.Same(marker, mesh.uv2);
                GameObject.Find("Projector").transform.position = new Vector3(0f, 0f, -3f);
                Harness.Frames(1);
                // Eight entries replace the one-entry marker, so moving the projector triggered a
                // full rewrite.
                Assert.Equal(8, mesh.uv2.Length);
                // The corner is now 2.5 in front of the projector: 0.5 − (0.5 · √3 / 2.5) / 2 =
                // 0.327.
                Assert.Equal(0.5f - 0.5f / Mathf.Sqrt(3f) / 2.5f * 1.5f, mesh.uv2[0].x, 4);
            }
        }

        [Fact]
        public void TwoSurfacesAwayFromTheOriginEachFollowTheProjector()
        {
            using (new Harness())
            {
                var projector = Harness.Find<Camera>("Projector");
                var second = new GameObject("Second Surface");
                // The object stays inactive until its mesh and Projector are set, so the
                // component's startup sees both on SetActive(true).
                second.SetActive(false);
                second.transform.position = new Vector3(0.5f, 0f, 0f);
                var mesh = second.AddComponent<MeshFilter>().mesh = new Mesh { vertices = Harness.Find<MeshFilter>("ProjectionSurface").mesh.vertices };
                second.AddComponent<ProjectionMapping>().Projector = projector;
                second.SetActive(true);
                // Corner (-0.5, -0.5, -0.5) moved to (0, -0.5, -0.5): the projector's centre line.
                Assert.Equal(0.5f, mesh.uv2[0].x, 4);
                projector.transform.position = new Vector3(0f, 0f, -3f);
                Harness.Frames(1);
                Assert.Equal(0.5f - 0.5f / Mathf.Sqrt(3f) / 2.5f * 1.5f, Harness.Find<MeshFilter>("ProjectionSurface").mesh.uv2[0].x, 4);
                // The moved corner's y is −0.5 at the same 2.5 depth, so it gets the same 0.327 on
                // the y axis.
                Assert.Equal(0.5f - 0.5f * Mathf.Sqrt(3f) / 5f, mesh.uv2[0].y, 4);
            }
        }

        [Fact]
        public void SecondEngineIsDestroyedAndTheFirstStaysTheInstance()
        {
            using (new Harness())
            {
                var first = Engine.Instance;
                var second = new GameObject("Second Engine");
                second.AddComponent<Engine>();
                Harness.Frames(1);
                Assert.Same(first, Engine.Instance);
                // Engine is a UnityEngine.Object, so == null is true once Unity has destroyed it,
                // even though the reference is still held.
                Assert.True(second == null);
            }
        }
    }
}
