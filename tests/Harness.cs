using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PeldaFen.Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeldaFen.Tests
{
    /// <summary>The player's scene, built anew, with frames stepped by hand.</summary>
    public class Harness : IDisposable
    {
        TcpListener listener;
        TcpClient server;

        public Harness()
        {
            PlayerLoop.Clear();
            Engine.ChangeModelName = Engine.ChangeTextureName = null;
            Scene.Build();
        }

        public static void Frames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++) PlayerLoop.Frame(deltaTime);
        }

        // Steps frames, giving the connection's thread time, until the condition holds.
        public static bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(10);
                PlayerLoop.Frame(1f / 30f);
            }
            return condition();
        }

        // A control server on 127.0.0.1:8082 that the player is connected to.
        public void Connect()
        {
            Listen();
            Engine.Instance.ComService.StartCommunication("127.0.0.1");
            Accept();
        }

        public void Listen()
        {
            listener = new TcpListener(IPAddress.Loopback, 8082);
            listener.Start();
        }

        public void Accept()
        {
            server = listener.AcceptTcpClient();
        }

        public static void Click(string button)
        {
            Find<UnityEngine.UI.Button>(button).onClick.Invoke();
        }

        public void Send(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            server.GetStream().Write(bytes, 0, bytes.Length);
        }

        public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

        public void Dispose()
        {
            if (server != null) server.Close();
            if (listener != null) listener.Stop();
            // Lets the connection's thread see the close before the next scene is built.
            if (server != null) Until(() => Find<UnityEngine.UI.Image>("ConnectionStatus").color == Color.red);
            PlayerLoop.Clear();
        }
    }
}
