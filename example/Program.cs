/*
 * Loads the configs, prints their counts and the stored defaults, then builds the vibration
 * controller through GameObject so that its Awake runs, and gives it the stored vibrate flag
 * before anything vibrates. The numbered lines that follow exercise gold, vibration, number and
 * time formatting, offline earnings and blending. Destroying the controller last runs its
 * OnDestroy.
 */
using System;
using FairyGUI;
using Fishtail.PlayTheBall.Vibration;
using UnityEngine;

// The engine's part: load the data, put the haptic controller on a GameObject and hand it the vibrate setting.
DataManager.OnInitData();
Console.WriteLine("1. configs: levels " + DataManager.cfg_LevelBase_list.Count + ", bing locks " + DataManager.cfg_BingLockBase_list.Count
    + ", upgrades " + DataManager.cfg_PlayerUpBase_number_list.Count + "/" + DataManager.cfg_PlayerUpBase_gold_list.Count + ", tips " + DataManager.cfg_GameTips_list.Count);
Console.WriteLine("2. defaults: audio " + PlayerPrefs.GetInt(DataEvents.Data_audio_state) + ", vibrate " + PlayerPrefs.GetInt(DataEvents.Data_vitate_state)
    + ", gold " + PlayerPrefs.GetInt(DataEvents.Data_Total_Gold) + ", level " + PlayerPrefs.GetInt(DataEvents.Data_Game_Level));
VibrationController controller = new GameObject("Vibration").AddComponent<VibrationController>();
controller.vibrate = PlayerPrefs.GetInt(DataEvents.Data_vitate_state) == 1;

DataManager.OnChangeGold(500);
// Gold starts at 0 in the fresh in-memory store, so 500 then -120 leaves 380.
Console.WriteLine("3. gold after +500 and -120: " + DataManager.OnChangeGold(-120));
Console.WriteLine("4. game event:");
DataManager.OnVibrate();
Console.WriteLine("5. impact:");
// This goes through the static instance that Awake set. It prints Haptic LightImpact only because
// the stored vibrate flag read above is on.
VibrationController.instance.Impact();
Console.WriteLine("6. gold 1234567 shows as " + MathChange.OnChangeGlodNumber("1234567"));
TimeManger.OnResetOfflineTime();
PlayerPrefs.SetString(DataEvents.Data_shouyi_money, "10");
// The second stamp is the same one the tests' AwayFor(7200) builds, and for it they expect 10800.
Console.WriteLine("7. offline earnings at 10/s: just quit " + TimeManger.DateStringFromNow(PlayerPrefs.GetString(DataEvents.Data_player_offline_time))
    + ", two hours away " + TimeManger.DateStringFromNow((TimeManger.OnAtGameTime() - 300 - 7200).ToString()));
Console.WriteLine("8. 3725 s as clock " + TimeManger.parseTimeSeconds(3725, 0) + ", in words " + TimeManger.parseTimeSeconds(3725, 1)
    + ", countdown of 90 s:" + TimeManger.OnDaoJiShi(90) + ", weekday " + TimeManger.GetWeekDay());
Material material = new Material();
BlendModeUtils.Apply(material, BlendMode.Multiply);
Console.WriteLine("9. Multiply blends " + material.GetFloat(ShaderConfig.ID_BlendSrcFactor) + "/" + material.GetFloat(ShaderConfig.ID_BlendDstFactor)
    + ", color option " + material.GetFloat(ShaderConfig.ID_ColorOption));
UnityEngine.Object.Destroy(controller);
