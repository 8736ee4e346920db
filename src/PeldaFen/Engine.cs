/*
 * Keeps one scene-wide Engine, which reads command-line arguments on Awake to start communication
 * with a given address or to enable quitting on disconnect. MarkRecentlyConnected and
 * HandleDisconnect only set flags. Update reads those flags once per frame, colours ConnectedImage
 * green or red, and clears the flag it acted on. The connected flag is checked first, so if both
 * are set in the same frame, red appears one frame later.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace PeldaFen
{
    public class Engine : MonoBehaviour
    {
        public bool RecentlyConnected;
        public bool RecentlyDisconnected;
        public bool ShouldQuitOnDisconnect;
        public bool PositionChanged;

        public CommunicationService ComService;
        public Image ConnectedImage;

        public Dictionary<int,int> BlendShapeChanges = new Dictionary<int, int>();
        public Dictionary<int, Color32> LedsChanges = new Dictionary<int, Color32>();

        private static Engine _instance;

        public static string ChangeTextureName;
        public static string ChangeModelName;

        public int PanDegrees { get; set; }
        public int RollDegrees { get; set; }
        public int TiltDegrees { get; set; }
        public int SpeedLevel { get; set; }

        private void Awake()
        {
            // These settings run before the duplicate check, so a duplicate that is about to be
            // destroyed still applies them.
            Application.targetFrameRate = AppConstants.DefaultFrameRate;
            Application.runInBackground = true;

            // The first instance is kept: this object is destroyed when another exists.
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            Instance = this;

            // Only the kept instance parses arguments, so duplicates never start a second
            // communication.
            ParseCommandLineArgs();
        }

        internal void MarkRecentlyConnected()
        {
            RecentlyConnected = true;
        }
        internal void ClearRecentlyConnected()
        {
            RecentlyConnected = false;
        }

        internal void HandleDisconnect()
        {
            RecentlyDisconnected = true;

            // Quitting happens at once, so Update may never get to show the red disconnected
            // colour.
            if (ShouldQuitOnDisconnect)
            {
                Application.Quit();
            }
        }

        internal void ResetRecentlyConnected()
        {
            RecentlyConnected = false;
        }

        void Update()
        {
            // Each flag is cleared here after use, so the colour is set once per event rather than
            // every frame.
            if (RecentlyConnected)
            {
                ConnectedImage.color = Color.green;
                RecentlyConnected = false;
            }
            else if (RecentlyDisconnected)
            {
                ConnectedImage.color = Color.red;
                RecentlyDisconnected = false;
            }
        }

        public static Engine Instance
        {
            get { return _instance; }
            private set { _instance = value; }
        }
        
        private void ParseCommandLineArgs()
        {
            string[] arg = Environment.GetCommandLineArgs();

            foreach (string s in arg)
            {
                try
                {
                    if (s.StartsWith("-ipaddress"))
                    {
                        Debug.Log("Using given ipaddress and starting communication");
                        // This takes the text after the first '='. For example, "-ipaddress=host"
                        // gives "host". An argument without '=' throws an index exception, which
                        // the catch below logs before moving on to the next argument.
                        string ipAddress = s.Split('=')[1];
                        PlayerPrefs.SetString("IPADDRESS", ipAddress);
                        // This uses whatever ComService holds before parsing, because the
                        // GetComponentInChildren lookup only runs after the loop.
                        Instance.ComService.StartCommunication(ipAddress);
                    }
                    else if (s.StartsWith("-quitondisconnect"))
                    {
                        Debug.Log("Will quit on disconnect");
                        ShouldQuitOnDisconnect = true;
                    }
                }
                catch (Exception e)
                {
                    Debug.Log("Invalid commandline argument");
                    Debug.LogException(e);
                }
            }

            // Replaces any earlier ComService value with the first CommunicationService found on
            // this object or its children.
            ComService = gameObject.GetComponentInChildren<CommunicationService>();
        }
    }
}
