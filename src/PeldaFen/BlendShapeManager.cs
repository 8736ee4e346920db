/*
 * Keeps one character on screen by giving each character its own BlendShapeController. At Awake it
 * finds the model folder next to the application data path and loads the "bertil" character. Each
 * frame it checks Engine.ChangeModelName for a request to switch. A character loads only if it has
 * a scene GameObject of that name with a SkinnedMeshRenderer, plus a model subfolder holding a
 * texture list file and a textures folder. Loaded controllers are cached by name, and a switch
 * deactivates the current object before activating the new one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace PeldaFen
{
    /// <summary>
    /// 角色融合变形管理器
    /// </summary>
    public class BlendShapeManager : MonoBehaviour
    {
        #region Params

        /// <summary>
        /// 角色融合变形控制器
        /// </summary>
        BlendShapeController blendShapeController;
        /// <summary>
        /// 游戏根路径
        /// </summary>
        string gameRootPath;
        /// <summary>
        /// 模型文件根路径
        /// </summary>
        string modelRootPath;
        /// <summary>
        /// 角色融合变形控制器列表
        /// </summary>
        private readonly Dictionary<string, BlendShapeController> blendShapeControllerList = new Dictionary<string, BlendShapeController>();

        #endregion


        /// <summary>
        /// 读取txt文件
        /// </summary>
        /// <param name="pathCFile">C文件的路径</param>
        List<string> ReadCFile(string pathCFile)
        {
            try
            {
                List<string> _dataList = new List<string>();
                using (StreamReader sr = new StreamReader(pathCFile, System.Text.Encoding.Default))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Split always returns at least one element, so Last never throws. For
                        // "a\tb\tc" only "c" is kept, and a line that is blank or ends in a tab
                        // gives an empty value that is skipped.
                        string[] datas = line.Split('\t');
                        string val = datas.Last();
                        if (!string.IsNullOrEmpty(val))
                            _dataList.Add(val);
                    }
                    sr.Close();
                    return _dataList;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                // Any read error gives null rather than an empty list, and the caller treats both
                // the same way.
                return null;
            }
        }

        #region Unity

        private void Awake()
        {
            Init();
        }

        private void Update()
        {
            UpdatePar();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            gameRootPath = Application.dataPath;
            // The macOS player walks one extra directory up, because its data path sits one level
            // deeper, inside the application bundle.
            if (Application.platform.Equals(RuntimePlatform.OSXPlayer))
                modelRootPath = Directory.GetParent(gameRootPath).Parent.Parent.Parent.FullName + AppConstants.ModelsFolder;
            else
                modelRootPath = Directory.GetParent(gameRootPath).Parent.Parent.FullName + AppConstants.ModelsFolder;
            // The result is ignored here: a missing folder is only logged, and shows up later when
            // each character load fails.
            FileAndEnumerableExtensions.DirectoryExistsOrLog(modelRootPath, true);

            // The default character is also cached, so switching back to it never reloads it. A
            // failed load is not cached, as in UpdatePar.
            blendShapeController = InitBlendShapeController("bertil");
            if (blendShapeController != null)
                blendShapeControllerList.Add("bertil", blendShapeController);
        }

        /// <summary>
        /// 初始化角色融合变形控制器
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        BlendShapeController InitBlendShapeController(string modelName)
        {
            try
            {
                var tempParamPath = modelRootPath + "/" + modelName + "/";
                if (!FileAndEnumerableExtensions.DirectoryExistsOrLog(tempParamPath, true))
                    return null;

                // GameObject.Find only returns active objects. A character hidden by a switch can
                // only come back through the cache, not through a new load.
                GameObject go = GameObject.Find(modelName);
                if (!go)
                    return null;

                SkinnedMeshRenderer tempSkinnedMeshRenderer = go.GetComponent<SkinnedMeshRenderer>();
                if (!tempSkinnedMeshRenderer)
                    return null;

                // An existing component is reused, so loading the same object again does not stack
                // extra controllers.
                BlendShapeController tempBlendShapeController = go.GetComponent<BlendShapeController>();
                if (!tempBlendShapeController)
                    tempBlendShapeController = go.AddComponent<BlendShapeController>();

                var textureFileInfo = tempParamPath + AppConstants.TexturesListFile;
                if (!FileAndEnumerableExtensions.FileExistsOrLog(textureFileInfo, true))
                    return null;

                var textureData = ReadCFile(textureFileInfo);
                if (textureData == null || textureData.Count == 0)
                    return null;

                var tempTexturePath = tempParamPath + AppConstants.TexturesFolder + "/";
                if (!FileAndEnumerableExtensions.DirectoryExistsOrLog(tempTexturePath, true))
                    return null;

                var tempInitSucess = tempBlendShapeController.Initialize(modelName, tempTexturePath, textureData);
                if (!tempInitSucess)
                {
                    // When Initialize fails, the whole character object is destroyed. Any later
                    // request for that name then stops at Find and returns null.
                    GameObject.Destroy(go);
                    return null;
                }
                return tempBlendShapeController;
            }
            catch (Exception e)
            {
                // Exceptions are logged and end as null, like every other failure, so the caller
                // never caches a half-built controller.
                Debug.LogException(e);
                return null;
            }
        }

        #endregion

        #region Changer

        /// <summary>
        /// 更新参数
        /// </summary>
        void UpdatePar()
        {
            var tempChangeModelName = Engine.ChangeModelName;
            if (tempChangeModelName != null)
            {
                BlendShapeController tempController = null;
                // Characters are matched by the current controller's MaterialPrefix. A request for
                // the character already shown changes nothing, but it is still cleared below. With
                // no current character (the default failed to load) any name is loaded.
                if (blendShapeController == null || tempChangeModelName != blendShapeController.MaterialPrefix) //改变角色
                {
                    if (blendShapeControllerList.ContainsKey(tempChangeModelName))
                        tempController = blendShapeControllerList[tempChangeModelName];

                    // This check covers both a name that is not cached and one cached as null.
                    if (tempController == null)
                    {
                        tempController = InitBlendShapeController(tempChangeModelName);
                        if (tempController != null)
                            blendShapeControllerList.Add(tempChangeModelName, tempController);
                    }
                    if (tempController != null)
                    {
                        // If loading failed, this step is skipped and the current character stays
                        // visible.
                        if (blendShapeController != null)
                            blendShapeController.gameObject.SetActive(false);
                        tempController.gameObject.SetActive(true);
                        blendShapeController = tempController;
                    }
                }
                // The request is cleared whether or not the switch worked, so a failing name is
                // not retried every frame. A later request for it tries to load it again.
                Engine.ChangeModelName = null;
            }
        }

        #endregion
    }
}
