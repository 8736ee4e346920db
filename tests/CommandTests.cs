/*
 * Drives the player through a real TCP connection: each test builds a fresh scene with Harness,
 * connects it to a local listener, writes command text to the socket and then steps frames until
 * the scene shows the effect. As the tests write it, a command is a letter followed by numbers or
 * a name: B sets a blend shape weight, L an LED colour, R, T and P the head's roll, tilt and pan,
 * and S a skin set. Results that depend on the connection's thread are awaited with Harness.Until,
 * which polls with frames in between. Checks made straight after a successful Until rely on the
 * earlier commands of the same write already being applied.
 */
using System;
using System.IO;
using PeldaFen.Player;
using UnityEngine;
using Xunit;

namespace PeldaFen.Tests
{
    /// <summary>Commands from the control server, through CommunicationService as the player connects it.</summary>
    public class CommandTests
    {
        /// <summary>
        /// The child index is the LED number used in the L command, as the assertions read Led(5)
        /// after sending L5.
        /// </summary>
        static Transform Led(int index) { return GameObject.Find("LedStrip").transform.GetChild(index); }

        /// <summary>
        /// Gives the texture name and width of one material slot on the face, so "face 4" means a
        /// texture named face that is 4 pixels wide; the width is what tells apart images that
        /// share a name.
        /// </summary>
        static string Texture(string face, int material)
        {
            var texture = Harness.Find<SkinnedMeshRenderer>(face).materials[material].mainTexture;
            return texture.name + " " + texture.width;
        }

        [Fact]
        public void BlendShapeCommandSetsTheWeightOnTheFace()
        {
            using (var player = new Harness())
            {
                player.Connect();
                player.Send("B2,40\n");
                var face = Harness.Find<SkinnedMeshRenderer>("bertil");
                Assert.True(Harness.Until(() => face.GetBlendShapeWeight(2) == 40f));
            }
        }

        [Fact]
        public void LedCommandColoursOnlyThatLed()
        {
            using (var player = new Harness())
            {
                player.Connect();
                player.Send("L5,255,0,0\n");
                Assert.True(Harness.Until(() => Led(5).GetComponent<Light>().color == Color.red));
                Assert.Equal(Color.red, Led(5).GetComponent<LensFlare>().color);
                Assert.Equal(Color.red, Led(5).GetChild(0).GetComponent<MeshRenderer>().material.color);
                // The neighbouring LEDs stay black, which shows that L5 changed only index 5.
                Assert.Equal(Color.black, Led(4).GetComponent<Light>().color);
                Assert.Equal(Color.black, Led(6).GetChild(0).GetComponent<MeshRenderer>().material.color);
            }
        }

        [Fact]
        public void HeadPoseCommandsTurnTheNeckAndHead()
        {
            using (var player = new Harness())
            {
                player.Connect();
                player.Send("R20\nT15\nP30\n");
                var neck = GameObject.Find(AppConstants.RobotName).transform.Find("NeckController");
                var head = neck.Find("Fillet27").Find("HeadController");
                // P30 gives PanDegrees -30, so the pan sign is flipped while roll and tilt keep
                // theirs.
                Assert.True(Harness.Until(() => Engine.Instance.PanDegrees == -30 && Engine.Instance.RollDegrees == 20));
                Assert.Equal(15, Engine.Instance.TiltDegrees);
                // The neck has not reached its target yet when the values arrive; it gets there
                // only after further frames.
                Assert.NotEqual(Quaternion.Euler(0, 60, 0), neck.localRotation);
                Harness.Frames(10);
                Assert.Equal(Quaternion.Euler(0, 60, 0), neck.localRotation);
                Assert.Equal(Quaternion.Euler(0, 90, 110), head.localRotation);
            }
        }

        [Fact]
        public void SkinCommandLoadsTheSetAndRestoresTheDefaultForAMissingImage()
        {
            using (var player = new Harness())
            {
                player.Connect();
                player.Send("Savery\n");
                Assert.True(Harness.Until(() => Texture("bertil", 0) == "face 4" && Texture("bertil", 1) == "eyes 4"));
                // The obama set has face.PNG in upper case and no eyes image at all.
                player.Send("Sobama\n");
                Assert.True(Harness.Until(() => Texture("bertil", 0) == "face 8"));
                // The new set has no eyes image, so slot 1 goes back to the 1-pixel default
                // texture instead of keeping the previous set's eyes.
                Assert.Equal("default 1", Texture("bertil", 1));
                player.Send("Snobody\n");
                // An unknown set changes nothing: five frames later the face still shows the
                // previous set's image.
                Harness.Frames(5);
                Assert.Equal("face 8", Texture("bertil", 0));
            }
        }

        [Fact]
        public void SeveralCommandsInOneLineRunAndAnUnknownOneIsLogged()
        {
            var log = new StringWriter();
            var console = Console.Out;
            Console.SetOut(log);
            try
            {
                using (var player = new Harness())
                {
                    player.Connect();
                    // B1,10 and L3 share a line with no separator, Z9 is unknown, and B4,20 comes
                    // last; the test waits on the last one before checking the earlier ones.
                    player.Send("B1,10L3,0,255,0\nZ9\nB4,20\n");
                    var face = Harness.Find<SkinnedMeshRenderer>("bertil");
                    Assert.True(Harness.Until(() => face.GetBlendShapeWeight(4) == 20f));
                    Assert.Equal(10f, face.GetBlendShapeWeight(1));
                    Assert.Equal(Color.green, Led(3).GetComponent<Light>().color);
                    Assert.Contains("Could not parse command from server: Z9", log.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void CommandSplitAcrossTwoReadsIsKept()
        {
            using (var player = new Harness())
            {
                player.Connect();
                // The first write stops in the middle of a command; the frames and the pause let
                // the player read it alone before the rest arrives, so the weight only shows up if
                // the partial text is kept.
                player.Send("B3,");
                Harness.Frames(5);
                System.Threading.Thread.Sleep(100);
                player.Send("70\n");
                var face = Harness.Find<SkinnedMeshRenderer>("bertil");
                Assert.True(Harness.Until(() => face.GetBlendShapeWeight(3) == 70f));
            }
        }
    }
}
