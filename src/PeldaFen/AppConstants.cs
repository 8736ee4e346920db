/*
 * Holds shared constants: a robot name, the target frame rate, a change threshold, an LED count
 * limit, accepted image extensions, and the folder and list-file names for models and textures.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;


namespace PeldaFen
{
    public static class AppConstants
    {
        public const string RobotName = "Robot";

        public const int DefaultFrameRate = 30;

        public const float ChangeThreshold = 0.008f;

        public const int MaxLedCount = 86;

        /// <summary>
        /// Extensions are stored without a leading dot.
        /// </summary>
        public static readonly string[] ImageExtensions =
        {
            "jpg",
            "png"
        };

        /// <summary>
        /// Both folder values start with a slash, but only ModelsFolder ends with one.
        /// </summary>
        public const string ModelsFolder = "/models/";

        public const string TexturesListFile = "textures.txt";

        public const string TexturesFolder = "/textures";
    }
}
