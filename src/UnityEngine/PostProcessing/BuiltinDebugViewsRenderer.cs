/*
 * Draws one of three debug views (scene depth, depth-normals or motion vectors) over the camera
 * image by recording blits and mesh draws into a command buffer. Render resets the shared
 * material's keywords, enables SOURCE_GBUFFER when a G-buffer exists, and dispatches on the
 * model's mode. GetCameraDepthTextureMode requests the camera textures each mode reads, and
 * GetCameraEvent attaches the motion-vector view at BeforeImageEffects and the others at
 * BeforeImageEffectsOpaque. The motion-vector view chains temporary render targets and an arrow
 * mesh held in GridMeshCache, which is rebuilt when the grid size changes and destroyed in
 * OnDisable.
 */
namespace UnityEngine.PostProcessing
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Rendering;

	public sealed class BuiltinDebugViewsRenderer : PostProcessCommandBufferRenderer<BuiltinDebugViewsModel>
	{
		private const string ShaderName = "Hidden/Post FX/Builtin Debug Views";

		/// <summary>
		/// Property ids are resolved once and reused, so recording a frame does no string lookups.
		/// </summary>
		private static class ShaderIds
		{
			internal static readonly int DepthScale = Shader.PropertyToID("_DepthScale");
			internal static readonly int TempRT = Shader.PropertyToID("_TempRT");
			internal static readonly int Opacity = Shader.PropertyToID("_Opacity");
			internal static readonly int MainTex = Shader.PropertyToID("_MainTex");
			internal static readonly int TempRT2 = Shader.PropertyToID("_TempRT2");
			internal static readonly int Amplitude = Shader.PropertyToID("_Amplitude");
			internal static readonly int Scale = Shader.PropertyToID("_Scale");
		}

		private GridMeshCache gridMeshCache;

		public override string GetName()
		{
			return "Builtin Debug Views";
		}

		public override bool IsActive
		{
			get
			{
				// Any other mode leaves the renderer inactive, so Render's switch only ever
				// receives one of these three values.
				return model.IsModeActive(BuiltinDebugViewsModel.DebugMode.Depth) || model.IsModeActive(BuiltinDebugViewsModel.DebugMode.Normals) || model.IsModeActive(BuiltinDebugViewsModel.DebugMode.MotionVectors);
			}
		}

		public override void Render(CommandBuffer cb)
		{
			BuiltinDebugViewsModel.Settings settings = model.settings;

			Material mat = context.materialFactory.Get(ShaderName);
			// The material comes from the shared factory and keeps its keywords between frames, so
			// they are cleared first; otherwise SOURCE_GBUFFER would stay enabled once the
			// G-buffer goes away.
			mat.shaderKeywords = null;

			if (context.isGBufferAvailable)
			{
				mat.EnableKeyword("SOURCE_GBUFFER");
			}

			switch (settings.mode)
			{
				case BuiltinDebugViewsModel.DebugMode.Depth:
					DepthPass(cb);
					break;
				case BuiltinDebugViewsModel.DebugMode.Normals:
					DepthNormalsPass(cb);
					break;
				case BuiltinDebugViewsModel.DebugMode.MotionVectors:
					MotionVectorsPass(cb);
					break;
			}

			context.Interrupt();
		}

		public override void OnDisable()
		{
			if (gridMeshCache != null)
			{
				gridMeshCache.DestroyMesh();
			}

			// Clearing the reference makes the next PrepareArrows build a fresh cache and mesh.
			gridMeshCache = null;
		}

		private void PrepareArrows()
		{
			int motionVectorsResolution;
			BuiltinDebugViewsModel.Settings settings = model.settings;
			motionVectorsResolution = settings.motionVectors.motionVectorsResolution;
			// Multiplying before dividing keeps integer precision: resolution 24 at 1920x1080
			// gives 46080 / 1080 = 42 columns, truncated from 42.67.
			int columns = motionVectorsResolution * Screen.width / Screen.height;

			if (gridMeshCache == null)
			{
				gridMeshCache = new GridMeshCache();
			}

			// A resolution or aspect change alters either dimension, and the old mesh is destroyed
			// before the new one replaces it.
			if (gridMeshCache.Width != columns || gridMeshCache.Height != motionVectorsResolution)
			{
				gridMeshCache.DestroyMesh();
				gridMeshCache.RebuildGrid(columns, motionVectorsResolution);
			}
		}

		private void MotionVectorsPass(CommandBuffer cb)
		{
			Material mat = context.materialFactory.Get(ShaderName);
			BuiltinDebugViewsModel.Settings settings = model.settings;
			BuiltinDebugViewsModel.MotionVectorsSettings motionVectors = settings.motionVectors;
			int tempRT = ShaderIds.TempRT;
			cb.GetTemporaryRT(tempRT, context.width, context.height, 0, FilterMode.Bilinear);
			cb.SetGlobalFloat(ShaderIds.Opacity, motionVectors.sourceOpacity);
			cb.SetGlobalTexture(ShaderIds.MainTex, BuiltinRenderTextureType.CameraTarget);
			// Pass 2 copies the camera image into the temporary target at the source opacity,
			// giving a base for the optional overlays.
			cb.Blit(BuiltinRenderTextureType.CameraTarget, tempRT, mat, 2);

			// Both opacity and amplitude must be positive; the result moves to the second target
			// and the first is released, so only one temporary stays alive.
			if (motionVectors.motionImageOpacity > 0f && motionVectors.motionImageAmplitude > 0f)
			{
				int tempRT2 = ShaderIds.TempRT2;
				cb.GetTemporaryRT(tempRT2, context.width, context.height, 0, FilterMode.Bilinear);
				cb.SetGlobalFloat(ShaderIds.Opacity, motionVectors.motionImageOpacity);
				cb.SetGlobalFloat(ShaderIds.Amplitude, motionVectors.motionImageAmplitude);
				cb.SetGlobalTexture(ShaderIds.MainTex, tempRT);
				cb.Blit(tempRT, tempRT2, mat, 3);
				cb.ReleaseTemporaryRT(tempRT);
				tempRT = tempRT2;
			}

			if (motionVectors.motionVectorsOpacity > 0f && motionVectors.motionVectorsAmplitude > 0f)
			{
				PrepareArrows();
				// Rows span the full height, while the horizontal scale is corrected for aspect:
				// resolution 24 at 1920x1080 gives scale 0.0417 and scaleX 0.0234.
				float scale = 1f / motionVectors.motionVectorsResolution;
				float scaleX = scale * context.height / context.width;
				cb.SetGlobalVector(ShaderIds.Scale, new Vector2(scaleX, scale));
				cb.SetGlobalFloat(ShaderIds.Opacity, motionVectors.motionVectorsOpacity);
				cb.SetGlobalFloat(ShaderIds.Amplitude, motionVectors.motionVectorsAmplitude);
				cb.DrawMesh(gridMeshCache.GridMesh, Matrix4x4.identity, mat, 0, 4);
			}

			// Whichever temporary now holds the composite is copied back to the camera target and
			// released.
			cb.SetGlobalTexture(ShaderIds.MainTex, tempRT);
			cb.Blit(tempRT, BuiltinRenderTextureType.CameraTarget);
			cb.ReleaseTemporaryRT(tempRT);
		}

		public override DepthTextureMode GetCameraDepthTextureMode()
		{
			BuiltinDebugViewsModel.DebugMode mode;
			BuiltinDebugViewsModel.Settings settings = model.settings;

			mode = settings.mode;
			DepthTextureMode result = DepthTextureMode.None;

			switch (mode)
			{
				case BuiltinDebugViewsModel.DebugMode.Normals:
					result |= DepthTextureMode.DepthNormals;
					break;
				case BuiltinDebugViewsModel.DebugMode.MotionVectors:
					result |= DepthTextureMode.Depth | DepthTextureMode.MotionVectors;
					break;
				case BuiltinDebugViewsModel.DebugMode.Depth:
					result |= DepthTextureMode.Depth;
					break;
			}

			return result;
		}

		private void DepthNormalsPass(CommandBuffer cb)
		{
			Material mat = context.materialFactory.Get(ShaderName);
			// No source texture is bound; the pass depends on the depth-normals texture requested
			// in GetCameraDepthTextureMode.
			cb.Blit((Texture)null, BuiltinRenderTextureType.CameraTarget, mat, 1);
		}

		private void DepthPass(CommandBuffer cb)
		{
			Material mat = context.materialFactory.Get(ShaderName);
			BuiltinDebugViewsModel.DepthSettings depth = model.settings.depth;
			// The shader receives the reciprocal, so a depth scale of 2 sends 0.5.
			cb.SetGlobalFloat(ShaderIds.DepthScale, 1f / depth.scale);
			cb.Blit((Texture)null, BuiltinRenderTextureType.CameraTarget, mat, 0);
		}

		public override CameraEvent GetCameraEvent()
		{
			return model.settings.mode != BuiltinDebugViewsModel.DebugMode.MotionVectors ? CameraEvent.BeforeImageEffectsOpaque : CameraEvent.BeforeImageEffects;
		}

		private class GridMeshCache
		{
			public int Height { get; private set; }

			public void DestroyMesh()
			{
				RenderTextureUtil.Destroy(GridMesh);
				GridMesh = null;
			}

			public int Width { get; private set; }

			public void RebuildGrid(int columns, int rows)
			{
				// With line topology, consecutive vertex pairs form segments: a shaft from the
				// origin to the tip at (0,1), then two head strokes from the tip to (-1,1) and
				// (1,1).
				Vector3[] arrow = new Vector3[6]
				{
					new Vector3(0f, 0f, 0f),
					new Vector3(0f, 1f, 0f),
					new Vector3(0f, 1f, 0f),
					new Vector3(-1f, 1f, 0f),
					new Vector3(0f, 1f, 0f),
					new Vector3(1f, 1f, 0f)
				};

				int vertexCount = 6 * columns * rows;
				List<Vector3> vertices = new List<Vector3>(vertexCount);
				List<Vector2> uvs = new List<Vector2>(vertexCount);
				for (int i = 0; i < rows; i++)
				{
					for (int j = 0; j < columns; j++)
					{
						// Every vertex of an arrow carries its cell-centre UV, so with 4 columns
						// cell 0 samples at u = 0.125.
						Vector2 uv = new Vector2((j + 0.5f) / columns, (i + 0.5f) / rows);
						for (int k = 0; k < 6; k++)
						{
							vertices.Add(arrow[k]);
							uvs.Add(uv);
						}
					}
				}
				// Each vertex is used exactly once, so the index buffer is the identity sequence.
				int[] indices = new int[vertexCount];
				for (int l = 0; l < vertexCount; l++)
				{
					indices[l] = l;
				}
				Mesh mesh = new Mesh();
				// DontSave meshes are not cleaned up with the scene and must be destroyed
				// explicitly, as DestroyMesh does.
				mesh.hideFlags = HideFlags.DontSave;
				GridMesh = mesh;
				GridMesh.SetVertices(vertices);
				GridMesh.SetUVs(0, uvs);
				GridMesh.SetIndices(indices, MeshTopology.Lines, 0);
				// This releases the CPU-side copy; the vertex data can no longer be read from
				// script after the upload.
				GridMesh.UploadMeshData(markNoLongerReadable: true);
				Width = columns;
				Height = rows;
			}

			public Mesh GridMesh { get; private set; }
		}

		/// <summary>
		/// The order matches the material pass indices used above: 0 depth, 1 normals, and 2 to 4
		/// for the motion-vector copy, image and arrows.
		/// </summary>
		private enum DebugViewType
		{
			Depth,

			Normals,

			MovecOpacity,

			MovecImaging,

			MovecArrows
		}
	}
}
