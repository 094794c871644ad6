/*
 * Loads the game's JSON config tables from Resources into static lookup dictionaries and seeds
 * default player values in PlayerPrefs. OnInitData loads the tables first and then writes defaults
 * only for keys that are absent, so saved progress is kept. The other helpers use the same
 * PlayerPrefs keys at runtime: OnVibrate reads the vibration flag and OnChangeGold adds to the
 * stored gold total.
 */
using System.Collections.Generic;
using UnityEngine;
using Fishtail.PlayTheBall;
using Newtonsoft.Json;

public class DataManager
{
    /// <summary>
    /// Must run once per process, because the config dictionaries are never cleared and a second
    /// call would re-add the same keys, making Dictionary.Add throw.
    /// </summary>
    public static void OnInitData()
    {
        OnJsonInit();
        CountBaseData();
    }
    public static void OnVibrate()
    {
        // Vibrates only when the stored flag is exactly 1; CountBaseData seeds it to 1, so
        // vibration is on until another value is written.
        if (PlayerPrefs.GetInt(DataEvents.Data_vitate_state) == 1)
        {
            MoreMountains.NiceVibrations.MMVibrationManager.Vibrate();
        }
    }
    /// <summary>
    /// A first launch starts at level 1 with zero gold and with audio and vibration flags at 1,
    /// while existing saves are left as they are.
    /// </summary>
    public static void CountBaseData()
    {
        if (!PlayerPrefs.HasKey(DataEvents.Data_audio_state))
        {
            PlayerPrefs.SetInt(DataEvents.Data_audio_state, 1);
        }
         if (!PlayerPrefs.HasKey(DataEvents.Data_vitate_state))
        {
            PlayerPrefs.SetInt(DataEvents.Data_vitate_state, 1);
        }
     if (!PlayerPrefs.HasKey(DataEvents.Data_Total_Gold))
        {
            PlayerPrefs.SetInt(DataEvents.Data_Total_Gold, 0);
        }
        if (!PlayerPrefs.HasKey(DataEvents.Data_Game_Level))
        {
            PlayerPrefs.SetInt(DataEvents.Data_Game_Level, 1);
        }
        if (!PlayerPrefs.HasKey(DataEvents.Data_UpGrade_Total_Number))
        {
            PlayerPrefs.SetInt(DataEvents.Data_UpGrade_Total_Number, 1);
        }
        if (!PlayerPrefs.HasKey(DataEvents.Data_UpGrade_Gold_Number))
        {
            PlayerPrefs.SetInt(DataEvents.Data_UpGrade_Gold_Number, 1);
        }
        if (!PlayerPrefs.HasKey(DataEvents.Data_UpGrade_ads_Number))
        {
            PlayerPrefs.SetInt(DataEvents.Data_UpGrade_ads_Number, 0);
        }
    }
    public static int OnChangeGold(int _addGold)
    {
        Debug.Log("_addGold===" + _addGold+"   total=="+PlayerPrefs.GetInt(DataEvents.Data_Total_Gold));
        // Negative amounts subtract: a stored 50 with _addGold of -20 stores and returns 30. The
        // new total is returned so callers need not read it again.
        int _total = PlayerPrefs.GetInt(DataEvents.Data_Total_Gold)+_addGold;
        PlayerPrefs.SetInt(DataEvents.Data_Total_Gold,_total);
        return _total;
    }
    public static Dictionary<int, LevelBase> cfg_LevelBase_list = new Dictionary<int, LevelBase>();
    public static Dictionary<int, BingLockBase> cfg_BingLockBase_list = new Dictionary<int, BingLockBase>();
    /// <summary>
    /// Both PlayerUpBase maps hold the same rows, one keyed by TNumber and one by GoldNumber, so
    /// each of those values must be unique across rows or loading throws.
    /// </summary>
    public static Dictionary<int, PlayerUpBase> cfg_PlayerUpBase_number_list = new Dictionary<int, PlayerUpBase>();
    public static Dictionary<int, PlayerUpBase> cfg_PlayerUpBase_gold_list = new Dictionary<int, PlayerUpBase>();
    public static Dictionary<int, GameTips> cfg_GameTips_list = new Dictionary<int, GameTips>();

    private static void OnJsonInit()
    {
        TextAsset levelbaseText = Resources.Load(ResPath.LevelBasePath, typeof(TextAsset)) as TextAsset;

        if (levelbaseText.text != null)
        {
            Debug.Log("levelbaseText==="+levelbaseText.text);
            DataJsonRoot root = JsonConvert.DeserializeObject<DataJsonRoot>(levelbaseText.text);
            Debug.Log("levelbaseText ===" + root.LevelBase.Count);
            foreach (LevelBase row in root.LevelBase)
            {
                // Keys come from each row's Level; a repeated level makes Add throw, and the
                // tables after this one are then not loaded.
                cfg_LevelBase_list.Add(row.Level, row);
            }
        }
        TextAsset BingLockBaseText = Resources.Load(ResPath.BingLockBasePath, typeof(TextAsset)) as TextAsset;
        if (BingLockBaseText.text != null)
        {
            DataJsonRoot root = JsonConvert.DeserializeObject<DataJsonRoot>(BingLockBaseText.text);
            foreach (BingLockBase row in root.BingLockBase)
            {
                cfg_BingLockBase_list.Add(row.ID, row);
            }
        }
        TextAsset PlayerUpBaseText = Resources.Load("Configs/PlayerUpBase", typeof(TextAsset)) as TextAsset;
        if (PlayerUpBaseText.text != null)
        {
            DataJsonRoot root = JsonConvert.DeserializeObject<DataJsonRoot>(PlayerUpBaseText.text);
            foreach (PlayerUpBase row in root.PlayerUpBase)
            {
                cfg_PlayerUpBase_number_list.Add(row.TNumber, row);
                cfg_PlayerUpBase_gold_list.Add(row.GoldNumber, row);
            }
        }
        TextAsset GameTipsBaseText = Resources.Load("Configs/GameTips", typeof(TextAsset)) as TextAsset;
        if (GameTipsBaseText.text != null)
        {
            DataJsonRoot root = JsonConvert.DeserializeObject<DataJsonRoot>(GameTipsBaseText.text);
            foreach (GameTips row in root.GameTips)
            {
                cfg_GameTips_list.Add(row.ID, row);
            }
        }
    }
}
