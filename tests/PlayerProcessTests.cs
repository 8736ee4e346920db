/*
 * Starts the built Player.exe under mono with its standard input and output redirected. A TCP
 * listener on loopback port 8082 plays the server. Output lines arrive on a reader thread and
 * gather in a shared StringBuilder under a lock. Printed polls that text and writes "show" each
 * round so the player prints its status. Dispose kills a player that is still running and stops
 * the listener.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace PeldaFen.Tests
{
    /// <summary>The player started as the README starts it, with the command line and standard input.</summary>
    public class PlayerProcessTests : IDisposable
    {
        /// <summary>
        /// The port is fixed. Start opens the listener before launching the player, so the player's
        /// first connection attempt finds it.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 8082);
        readonly StringBuilder output = new StringBuilder();
        Process player;

        void Start(string arguments)
        {
            listener.Start();
            // Resolved against the test base directory as a sibling "player" folder, not against
            // the working directory.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "player", "Player.exe");
            player = Process.Start(new ProcessStartInfo("mono", exe + " " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // The handler runs on the reader thread, so appends take the same lock that Printed
            // reads under. The handler is attached before BeginOutputReadLine so no line is
            // missed.
            player.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            player.BeginOutputReadLine();
        }

        /// <summary>
        /// It tries up to 100 times, 100 ms apart, which is about 10 seconds. The text is checked
        /// before each "show", so output already printed counts at once.
        /// </summary>
        bool Printed(string text)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (output) if (output.ToString().Contains(text)) return true;
                player.StandardInput.WriteLine("show");
                Thread.Sleep(100);
            }
            return false;
        }

        [Fact]
        public void IpAddressArgumentConnectsAndTurnsTheStatusGreen()
        {
            Start("-ipaddress=127.0.0.1");
            using (listener.AcceptTcpClient())
            {
                // This exact text is full green. Waiting for it proves the player saw the accepted
                // connection.
                Assert.True(Printed("status RGBA(0.000, 1.000, 0.000, 1.000)"));
                Assert.Contains("Starting communication on ip: 127.0.0.1", output.ToString());
                player.StandardInput.WriteLine("quit");
                Assert.True(player.WaitForExit(10000));
            }
        }

        [Fact]
        public void QuitOnDisconnectQuitsWhenTheServerCloses()
        {
            Start("-ipaddress=127.0.0.1 -quitondisconnect");
            using (var server = listener.AcceptTcpClient())
            {
                // Disposing the accepted client closes the connection. With -quitondisconnect,
                // that alone has to end the process.
                Assert.True(Printed("status RGBA(0.000, 1.000"));
            }
            Assert.True(player.WaitForExit(10000));
        }

        [Fact]
        public void QuitCommandQuitsThePlayer()
        {
            Start("-ipaddress=127.0.0.1");
            using (var server = listener.AcceptTcpClient())
            {
                // The two bytes are "Q" and a newline, sent over the socket and not through
                // standard input.
                server.GetStream().Write(Encoding.ASCII.GetBytes("Q\n"), 0, 2);
                Assert.True(player.WaitForExit(10000));
                Assert.Contains("Received message to quit from input : Q", output.ToString());
            }
        }

        public void Dispose()
        {
            // Every test calls Start, so player is set here. A process that is still running would
            // keep the next test from binding port 8082.
            if (!player.HasExited) player.Kill();
            listener.Stop();
        }
    }
}
