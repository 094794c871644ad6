/*
 * Maps each FairyGUI blend mode to a pair of source and destination blend factors and writes them
 * into a material's shader properties. The Factors table is indexed by the blend mode's integer
 * value, so its order must match that enum. Apply reads an entry, and Override rewrites one in
 * place, which changes what every later Apply call sets for that mode.
 */
using UnityEngine;

namespace FairyGUI
{
	public class BlendModeUtils
	{
		public class BlendFactor
		{
			public UnityEngine.Rendering.BlendMode srcFactor;
			public UnityEngine.Rendering.BlendMode dstFactor;
			/// <summary>
			/// When true, Apply sets the shader's color option to 1 instead of 0.
			/// </summary>
			public bool pma;

			public BlendFactor(UnityEngine.Rendering.BlendMode srcFactor, UnityEngine.Rendering.BlendMode dstFactor, bool pma = false)
			{
				this.srcFactor = srcFactor;
				this.dstFactor = dstFactor;
				this.pma = pma;
			}
		}

		/// <summary>
		/// Thirteen entries; several share the same SrcAlpha and OneMinusSrcAlpha factors but are
		/// separate objects, so overriding one mode leaves the others unchanged.
		/// </summary>
		public static BlendFactor[] Factors = new BlendFactor[]
		{
			new BlendFactor(UnityEngine.Rendering.BlendMode.SrcAlpha,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.One,UnityEngine.Rendering.BlendMode.One),
			new BlendFactor(UnityEngine.Rendering.BlendMode.SrcAlpha,UnityEngine.Rendering.BlendMode.One),
			new BlendFactor(UnityEngine.Rendering.BlendMode.DstColor,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha,true),
			new BlendFactor(UnityEngine.Rendering.BlendMode.One,UnityEngine.Rendering.BlendMode.OneMinusSrcColor,true),
			new BlendFactor(UnityEngine.Rendering.BlendMode.Zero,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.Zero,UnityEngine.Rendering.BlendMode.SrcAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.OneMinusDstAlpha,UnityEngine.Rendering.BlendMode.DstAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.One,UnityEngine.Rendering.BlendMode.Zero),
			new BlendFactor(UnityEngine.Rendering.BlendMode.One,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.SrcAlpha,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.SrcAlpha,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha),
			new BlendFactor(UnityEngine.Rendering.BlendMode.SrcAlpha,UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha)
		};

		public static void Apply(Material mat, BlendMode blendMode)
		{
			var bf = Factors[(int)blendMode];
			// Material.SetFloat takes a float, so the numeric value of the Rendering.BlendMode
			// enum is what gets stored.
			mat.SetFloat(ShaderConfig.ID_BlendSrcFactor, (float)bf.srcFactor);
			mat.SetFloat(ShaderConfig.ID_BlendDstFactor, (float)bf.dstFactor);
			if (bf.pma)
				mat.SetFloat(ShaderConfig.ID_ColorOption, 1);
			else
				mat.SetFloat(ShaderConfig.ID_ColorOption, 0);
		}

		/// <summary>
		/// Override blending factors for a blend mode.
		/// </summary>
		/// <param name="blendMode"></param>
		/// <param name="srcFactor"></param>
		/// <param name="dstFactor"></param>
		public static void Override(BlendMode blendMode, UnityEngine.Rendering.BlendMode srcFactor, UnityEngine.Rendering.BlendMode dstFactor)
		{
			// Only the two factors change and the entry's pma flag is kept; materials set up
			// earlier keep their old values until Apply runs on them again.
			var bf = Factors[(int)blendMode];
			bf.srcFactor = srcFactor;
			bf.dstFactor = dstFactor;
		}
	}
}
