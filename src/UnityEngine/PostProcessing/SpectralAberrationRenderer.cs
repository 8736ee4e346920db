/*
 * Sets up the uber post-processing material for chromatic aberration. IsSupported requires an
 * enabled model, positive intensity and an uninterrupted context. Render binds the texture from
 * the settings, or else a cached red-green-blue lookup that it builds lazily. OnDisable releases
 * that lookup.
 */
namespace UnityEngine.PostProcessing
{
	public sealed class SpectralAberrationRenderer : PostProcessEffectRenderer<ChromaticAberrationModel>
	{
		private static class ShaderIds
		{
			internal static readonly int AmountId = Shader.PropertyToID("_ChromaticAberration_Amount");

			internal static readonly int SpectrumId = Shader.PropertyToID("_ChromaticAberration_Spectrum");
		}

		private Texture2D spectrumLut;

		public override void OnDisable()
		{
			RenderTextureUtil.Destroy(spectrumLut);
			// Clearing the reference makes the next Render build the lookup texture again.
			spectrumLut = null;
		}

		public override bool IsSupported
		{
			get
			{
				if (model.enabled && model.settings.intensity > 0f)
				{
					return !context.interrupted;
				}
				return false;
			}
		}

		public override void Render(Material uberMaterial)
		{
			ChromaticAberrationModel.Settings settings = model.settings;
			Texture2D spectralTexture = settings.spectralTexture;
			if (spectralTexture == null)
			{
				if (spectrumLut == null)
				{
					// Three texels with bilinear filtering and clamped wrapping blend smoothly
					// from red through green to blue.
					spectrumLut = new Texture2D(3, 1, TextureFormat.RGB24, false)
					{
						name = "Chromatic Aberration Spectrum Lookup",
						filterMode = FilterMode.Bilinear,
						wrapMode = TextureWrapMode.Clamp,
						anisoLevel = 0,
						hideFlags = HideFlags.DontSave
					};
					Color[] colors = new Color[3]
					{
					new Color(1f, 0f, 0f),
					new Color(0f, 1f, 0f),
					new Color(0f, 0f, 1f)
					};
					spectrumLut.SetPixels(colors);
					spectrumLut.Apply();
				}
				spectralTexture = spectrumLut;
			}
			uberMaterial.EnableKeyword("CHROMATIC_ABERRATION");
			// The intensity is scaled before the shader gets it; for example, 1 becomes 0.03.
			uberMaterial.SetFloat(ShaderIds.AmountId, settings.intensity * 0.03f);
			uberMaterial.SetTexture(ShaderIds.SpectrumId, spectralTexture);
		}
	}
}
