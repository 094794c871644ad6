// Stand-in for FairyGUI's BlendMode and ShaderConfig, the two types that BlendModeUtils uses.
using UnityEngine;

namespace FairyGUI
{
	public enum BlendMode
	{
		Normal,
		None,
		Add,
		Multiply,
		Screen,
		Erase,
		Mask,
		Below,
		Off,
		One_OneMinusSrcAlpha,
		Custom1,
		Custom2,
		Custom3
	}

	public static class ShaderConfig
	{
		public static int ID_BlendSrcFactor = Shader.PropertyToID("_BlendSrcFactor");
		public static int ID_BlendDstFactor = Shader.PropertyToID("_BlendDstFactor");
		public static int ID_ColorOption = Shader.PropertyToID("_ColorOption");
	}
}
