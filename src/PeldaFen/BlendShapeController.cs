/*
 * Drives a skinned mesh each frame from requests queued on Engine. Pending blend-shape weight
 * changes are applied and then cleared, and a pending texture-set name is resolved to files and
 * applied to the materials. Initialize must run first: it seeds one entry per material key with an
 * empty path and records the current main texture of each matching material as that key's default.
 * FindTexturePaths fills each key's path from a folder under TexturePath, and ApplyTextures then
 * loads the files it found or restores the default for any key left empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace PeldaFen
{
	public class BlendShapeController : MonoBehaviour
	{
		public SkinnedMeshRenderer SkinnedRenderer
		{
			get
			{
				return this.skinnedRenderer;
			}
			private set
			{
				this.skinnedRenderer = value;
			}
		}

		public string MaterialPrefix
		{
			get
			{
				return this.materialPrefix;
			}
			private set
			{
				this.materialPrefix = value;
			}
		}

		public string TexturePath
		{
			get
			{
				return this.texturePath;
			}
			private set
			{
				this.texturePath = value;
			}
		}

		private void Awake()
		{
			this.SkinnedRenderer = base.gameObject.GetComponent<SkinnedMeshRenderer>();
		}

		public void Update()
		{
			this.ApplyBlendShapeChanges();
			this.ChangeTexture();
		}

		/// <summary>
		/// Returns false when the material count differs from the number of keys, or when a key
		/// matches no material name. A duplicate key makes Dictionary.Add throw.
		/// </summary>
		public bool Initialize(string materialPrefix, string texturePath, List<string> materialKeys)
		{
			this.MaterialPrefix = string.Copy(materialPrefix);
			this.TexturePath = string.Copy(texturePath);
			this.texturePaths.Clear();
			using (List<string>.Enumerator enumerator = materialKeys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					this.texturePaths.Add(current, string.Empty);
				}
			}
			Renderer renderer = base.gameObject.GetComponent<Renderer>();

			if (renderer.materials.Length != this.texturePaths.Count)
			{
				Debug.LogError("texturePaths is configured incorrectly!");
				return false;
			}
			Material[] materials = renderer.materials;

			using (Dictionary<string, string>.KeyCollection.Enumerator keyEnumerator = this.texturePaths.Keys.GetEnumerator())
			{
				while (keyEnumerator.MoveNext())
				{
					string key = keyEnumerator.Current;
					// The first material whose name contains the key is used, so a key that is a
					// substring of several material names binds to the earliest one.
					Material material = materials.FirstOrDefault((Material candidate) => candidate.name.Contains(key));
					if (material == null)
					{
						return false;
					}
					this.defaultTextures.Add(key, material.mainTexture);
				}
			}
			return true;

		}

		private void ChangeTexture()
		{
			if (Engine.ChangeTextureName == null)
			{
				return;
			}
			if (this.FindTexturePaths(Engine.ChangeTextureName))
			{
				Debug.Log("Changing texture to " + Engine.ChangeTextureName);
				this.ApplyTextures();
			}
			else
			{
				Debug.Log("No blendshape of name " + Engine.ChangeTextureName);
			}
			// Cleared whether or not the folder was found, so each request is handled only once.
			Engine.ChangeTextureName = null;
		}

		/// <summary>
		/// A null texture leaves the material's current texture in place.
		/// </summary>
		private void SetMainTexture(Material material, Texture texture)
		{
			if (texture == null)
			{
				return;
			}
			material.mainTexture = texture;
		}

		private void ApplyBlendShapeChanges()
		{
			if (Engine.Instance.BlendShapeChanges.Count > 0)
			{
				foreach (KeyValuePair<int, int> keyValuePair in Engine.Instance.BlendShapeChanges)
				{
					this.SkinnedRenderer.SetBlendShapeWeight(keyValuePair.Key, keyValuePair.Value);
				}
				Engine.Instance.BlendShapeChanges.Clear();
			}
		}

		/// <summary>
		/// An empty path is restored to the default texture recorded by Initialize. Otherwise the
		/// texture is assigned in the loader's callback, which captures this iteration's material.
		/// </summary>
		private void ApplyTextures()
		{
			Material[] materials = this.SkinnedRenderer.materials;
			using (Dictionary<string, string>.KeyCollection.Enumerator enumerator = this.texturePaths.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string key = enumerator.Current;
					Material material = materials.FirstOrDefault((Material candidate) => candidate.name.Contains(key));
					if (material != null)
					{
						string path = this.texturePaths[key];
						if (string.IsNullOrEmpty(path))
						{
							this.SetMainTexture(material, this.defaultTextures[key]);
						}
						else
						{
							TextureLoader.LoadTextureFromUrl(path, (Texture texture) => this.SetMainTexture(material, texture));
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false only if the folder is missing or an exception occurs. Keys with no
		/// matching file still count as success, and they fall back to their defaults.
		/// </summary>
		private bool FindTexturePaths(string textureName)
		{
			bool result;
			try
			{
				// The name is appended without a separator, so TexturePath needs a trailing slash.
				string folder = this.TexturePath + textureName + "/";
				if (!FileAndEnumerableExtensions.DirectoryExistsOrLog(folder, true))
				{
					result = false;
				}
				else
				{
					List<string> keys = this.texturePaths.Keys.ToList<string>();
					foreach (string key in keys)
					{
						string path = string.Empty;

						string[] extensions = AppConstants.ImageExtensions;
						// Each extension is tried as given, then in upper, lower and title case,
						// stopping at the first file that exists. For key "Skin" and extension
						// "png", the candidates are Skin.png, Skin.PNG, Skin.png and Skin.Png.
						for (int i = 0; i < extensions.Length; i++)
						{
							string extension = extensions[i];
							path = folder + key + "." + extension;
							if (FileAndEnumerableExtensions.FileExistsOrLog(path, false))
							{
								break;
							}
							path = folder + key + "." + extension.ToUpper();
							if (FileAndEnumerableExtensions.FileExistsOrLog(path, false))
							{
								break;
							}
							path = folder + key + "." + extension.ToLower();
							if (FileAndEnumerableExtensions.FileExistsOrLog(path, false))
							{
								break;
							}
							path = folder + key + "." + new CultureInfo("en-US", false).TextInfo.ToTitleCase(extension.ToLower());
							if (FileAndEnumerableExtensions.FileExistsOrLog(path, false))
							{
								break;
							}
						}
						// If nothing matched, path still holds the last candidate tried, so this
						// check blanks it.
						if (!FileAndEnumerableExtensions.FileExistsOrLog(path, false))
						{
							path = string.Empty;
						}
						if (string.IsNullOrEmpty(path))
						{
							UnityEngine.Debug.LogError("Texture not found for: " + key);
						}
						this.texturePaths[key] = path;
					}
					result = true;
				}
			}
			catch (Exception exception)
			{
				Debug.LogException(exception);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Maps each material key to its resolved file path. An empty value means the default
		/// texture is used.
		/// </summary>
		private readonly Dictionary<string, string> texturePaths =
		new Dictionary<string, string>();

		private readonly Dictionary<string, Texture> defaultTextures = new Dictionary<string, Texture>();

		private string materialPrefix;

		private string texturePath;

		private SkinnedMeshRenderer skinnedRenderer;
	}
}
