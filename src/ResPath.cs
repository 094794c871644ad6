using UnityEngine;
public class ResPath
{
    /// <summary>
    /// Prefix for FairyGUI package URLs.
    /// </summary>
    public static string Res_Common = "ui://Res_Common/";
    public static readonly string prefabsPath = "Prefabs/";
    public static readonly string audiosPath = "Audios/";

    /// <summary>
    /// Paths are Resources-relative and have no file extension, as Resources.Load expects.
    /// </summary>
    public static readonly string clip_oh_no = audiosPath + "oh_no";
    public static readonly string clip_tiaotou = audiosPath + "tiaotou";
    public static readonly string kaishi = audiosPath + "kaishi";
    public static readonly string kaizhan = audiosPath + "kaizhan";
    public static readonly string shengji = audiosPath + "shengji";
    public static readonly string shengli = audiosPath + "shengli";
    public static readonly string shibai = audiosPath + "shibai";

    public static readonly string configsPath = "Configs/";
    public static readonly string LevelBasePath = configsPath + "LevelBase";
    public static readonly string BingLockBasePath = configsPath + "BingLockBase";
}
