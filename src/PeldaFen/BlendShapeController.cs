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
					// A duplicate key makes Dictionary.Add throw, so material keys must be unique.
					this.texturePaths.Add(current, string.Empty);
				}
			}
			Renderer component = base.gameObject.GetComponent<Renderer>();

			// There must be exactly one key per material.
			if (component.materials.Length != this.texturePaths.Count)
			{
				Debug.LogError("texturePaths is configured incorrectly!");
				return false;
			}
			Material[] materials = component.materials;

			using (Dictionary<string, string>.KeyCollection.Enumerator enumerator2 = this.texturePaths.Keys.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					string key = enumerator2.Current;
					Material material = materials.FirstOrDefault((Material candidate) => candidate.name.Contains(key));
					if (material == null)
					{
						// Fails as soon as a key matches no material name.
						return false;
					}
					// The texture each material starts with is kept so it can be restored when a
					// set has no image for it.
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
			// The request is cleared whether or not the folder exists, so each name is handled
			// once.
			Engine.ChangeTextureName = null;
		}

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
				// Changes are cleared after applying, so each queued weight is set only once.
				Engine.Instance.BlendShapeChanges.Clear();
			}
		}

		private void ApplyTextures()
		{
			Material[] materials = this.SkinnedRenderer.materials;
			using (Dictionary<string, string>.KeyCollection.Enumerator enumerator = this.texturePaths.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string key = enumerator.Current;
					// Materials are matched by substring of their name, so the first material
					// whose name contains the key wins.
					Material material = materials.FirstOrDefault((Material candidate) => candidate.name.Contains(key));
					if (!(material == null))
					{
						string text = this.texturePaths[key];
						// An empty path means no image was found for this material, so its texture
						// from Initialize is restored.
						if (string.IsNullOrEmpty(text))
						{
							this.SetMainTexture(material, this.defaultTextures[key]);
						}
						else
						{
							// Textures load through a callback, so a material keeps its current
							// texture until that texture arrives; a null texture leaves it
							// unchanged.
							TextureLoader.LoadTextureFromUrl(text, (Texture texture) => this.SetMainTexture(material, texture));
						}
					}
				}
			}
		}

		private bool FindTexturePaths(string textureName)
		{
			bool result;
			try
			{
				// The set's folder is TexturePath followed by the set name and a slash, so
				// TexturePath must end with a separator.
				string text = this.TexturePath + textureName + "/";
				if (!FileAndEnumerableExtensions.DirectoryExistsOrLog(text, true))
				{
					result = false;
				}
				else
				{
					// The keys are copied to a list because the loop writes back into the same
					// dictionary.
					List<string> list = this.texturePaths.Keys.ToList<string>();
					foreach (string text2 in list)
					{
						string text3 = string.Empty;

						string[] extensions = AppConstants.ImageExtensions;
						for (int i = 0; i < extensions.Length; i++)
						{
							string text4 = extensions[i];
							text3 = text + text2 + "." + text4;
							if (FileAndEnumerableExtensions.FileExistsOrLog(text3, false))
							{
								break;
							}
							text3 = text + text2 + "." + text4.ToUpper();
							if (FileAndEnumerableExtensions.FileExistsOrLog(text3, false))
							{
								break;
							}
							text3 = text + text2 + "." + text4.ToLower();
							if (FileAndEnumerableExtensions.FileExistsOrLog(text3, false))
							{
								break;
							}
							// Each extension is tried as given, upper case, lower case and title
							// case, e.g. "png", "PNG", "png", "Png"; the first that exists stops
							// the search.
							text3 = text + text2 + "." + new CultureInfo("en-US", false).TextInfo.ToTitleCase(text4.ToLower());
							if (FileAndEnumerableExtensions.FileExistsOrLog(text3, false))
							{
								break;
							}
						}
						if (!FileAndEnumerableExtensions.FileExistsOrLog(text3, false))
						{
							text3 = string.Empty;
						}
						if (string.IsNullOrEmpty(text3))
						{
							UnityEngine.Debug.LogError("Texture not found for: " + text2);
						}
						this.texturePaths[text2] = text3;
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

		private readonly Dictionary<string, string> texturePaths =
		new Dictionary<string, string>();

		private readonly Dictionary<string, Texture> defaultTextures = new Dictionary<string, Texture>();

		private string materialPrefix;

		private string texturePath;

		private SkinnedMeshRenderer skinnedRenderer;
	}
}
