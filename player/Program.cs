using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace PeldaFen.Player
{
    /// <summary>
    /// Runs the player: the scene, then the loop at the scripts' frame rate until Application.Quit.
    /// Lines on standard input stand for the window, one a frame: "click NAME" clicks a button,
    /// "press X Y", "move X Y" and "release" drive the left mouse button at a screen position,
    /// "scroll D" turns the wheel, "type TEXT" fills the shown input field, "show" prints the scene
    /// and "quit" quits.
    /// </summary>
    public static class Program
    {
        static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

        public static void Main(string[] args)
        {
            Scene.Build();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Enqueue(line);
            }) { IsBackground = true }.Start();
            PlayerLoop.Run(() =>
            {
                string line;
                Input.SetAxis("Mouse X", 0f);
                Input.SetAxis("Mouse Y", 0f);
                Input.SetAxis("Mouse ScrollWheel", 0f);
                if (lines.TryDequeue(out line)) Window(line.Trim().Split(' '));
            });
        }

        static void Window(string[] words)
        {
            float x = words.Length > 2 ? float.Parse(words[1]) : 0f, y = words.Length > 2 ? float.Parse(words[2]) : 0f;
            Vector3 at = Input.mousePosition;
            switch (words[0])
            {
                case "click":
                    var button = GameObject.Find(words[1]);
                    if (button == null || button.GetComponent<Button>() == null) Console.WriteLine("No button " + words[1] + " is shown");
                    else button.GetComponent<Button>().onClick.Invoke();
                    break;
                case "press":
                    Input.SetMouse(true, new Vector3(x, y, 0f));
                    break;
                case "move":
                    // Unity's mouse axes give 0.1 per pixel moved.
                    Input.SetAxis("Mouse X", (x - at.x) * 0.1f);
                    Input.SetAxis("Mouse Y", (y - at.y) * 0.1f);
                    Input.SetMouse(Input.GetMouseButton(0), new Vector3(x, y, 0f));
                    break;
                case "release":
                    Input.SetMouse(false, at);
                    break;
                case "type":
                    var field = GameObject.Find("InputField");
                    if (field == null) Console.WriteLine("No input field is shown");
                    else field.GetComponent<InputField>().text = words[1];
                    break;
                case "scroll":
                    Input.SetAxis("Mouse ScrollWheel", float.Parse(words[1]));
                    break;
                case "show":
                    Console.WriteLine(Scene.Show());
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    Console.WriteLine("Lines: click NAME, press X Y, move X Y, release, type TEXT, scroll D, show, quit");
                    break;
            }
        }
    }
}
