/// <summary>
/// Holds the PlayerPrefs key names for audio, vibrate, gold, level, upgrade counters, the quit-time
/// stamp and the offline income. Each constant's value equals its name.
/// </summary>
public class DataEvents
{
    public const string Data_audio_state = "Data_audio_state";
    public const string Data_vitate_state = "Data_vitate_state";
    public const string Data_Total_Gold = "Data_Total_Gold";
    public const string Data_Game_Level = "Data_Game_Level";
    public const string Data_UpGrade_Total_Number = "Data_UpGrade_Total_Number";
    public const string Data_UpGrade_Gold_Number = "Data_UpGrade_Gold_Number";
    public const string Data_UpGrade_ads_Number = "Data_UpGrade_ads_Number";
    public const string Data_player_offline_time = "Data_player_offline_time";
    public const string Data_shouyi_money = "Data_shouyi_money";
}
