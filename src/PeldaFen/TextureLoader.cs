/*
 * Requests a texture through UniRx's ObservableWWW and hands it to textureAction. Failures and
 * timeouts are logged and never reach the caller.
 */
using System;
using UnityEngine;
using UniRx;

namespace PeldaFen
{
    public static class TextureLoader
    {
        public static void LoadTextureFromUrl(string url, Action<Texture> textureAction)
        {
            if (!Application.platform.Equals(RuntimePlatform.WindowsPlayer))
            {
                url = "file://" + url;
            }
            
            ObservableWWW.GetWWW(url, new System.Collections.Generic.Dictionary<string, string>()
            {
                {"Access-Control-Allow-Origin", "*"}
            }, null)
                .Timeout(TimeSpan.FromMilliseconds(200))
                .Subscribe(request => { textureAction(request.texture); },
                    exception =>
                    {
                        Debug.LogErrorFormat("Attempt to download texture from [{0}] failed with exception {1}", url, exception);
                    });
        }
    }
}
