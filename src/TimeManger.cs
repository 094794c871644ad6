/*
 * Time helpers for offline earnings and countdown text. The stored timestamps are whole seconds
 * counted from the 1970 epoch after it is converted to the local zone. DateStringFromNow reads
 * such a stored value back and measures the time elapsed since then. OnChangeMoney turns that time
 * into a payout by applying falling rates over successive time bands. parseTimeSeconds formats
 * countdown seconds.
 */
using UnityEngine;
using System;
using System.Numerics;

public static class TimeManger
{
    public static void OnResetOfflineTime()
    {
        TimeSpan ts = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Adds 300 seconds before storing, so the saved mark is five minutes ahead of the clock;
        // OnAtGameTime applies the same offset.
        long _startTime = (long)ts.TotalSeconds+300;
        PlayerPrefs.SetString(DataEvents.Data_player_offline_time, _startTime.ToString());
    }

    public static long OnAtGameTime()
    {
        return (long)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds+300;
    }
    public static long OnGetActionTime()
    {
        // Uses today's date at midnight, so every call on the same local day returns the same
        // value.
        TimeSpan ts = DateTime.Now.Date - TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (long)ts.TotalSeconds;
    }

    public static BigInteger DateStringFromNow(string dt)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending seven zeros multiplies the seconds by ten million to get 100-nanosecond ticks,
        // so "100" becomes 1,000,000,000 ticks, which is 100 seconds.
        long ticks = long.Parse(dt+ "0000000");
        TimeSpan timeSpan = new TimeSpan(ticks);
        DateTime renewTime = startTime.Add(timeSpan);
        TimeSpan span = DateTime.Now - renewTime;
        // Elapsed time is capped at one day, and earnings are paid only after more than two
        // minutes; otherwise 0 is returned. The money key must hold a decimal integer string or
        // Parse throws.
        int actiontime = (int)span.TotalSeconds > 86400 ? 86400 : (int)span.TotalSeconds;
        Debug.Log(actiontime + " <color=red> data_shouyi_money   收益==  </color> "+ PlayerPrefs.GetString(DataEvents.Data_shouyi_money));
        if (actiontime> 120)
        {
            BigInteger _bignumber = BigInteger.Parse(PlayerPrefs.GetString(DataEvents.Data_shouyi_money));
            return OnChangeMoney(actiontime, _bignumber);
        }
        return 0;
    }
    public static BigInteger OnChangeMoney(int totalSeconds, BigInteger syMoney)
    {
        int totalMinute = totalSeconds / 60;
        Debug.Log("<color=red>totalMinute = </color>" + totalMinute);
        totalMinute = totalMinute > 1440 ? 1440:totalMinute;
        BigInteger _startNumber = 0;
        // Bands run from the longest down. Each band pays syMoney times its seconds times a rate,
        // truncated to int, then lowers totalMinute to the band's lower edge for the next band.
        // Example: with 90 minutes and syMoney 10, 30*60*0.1 = 180 gives 1800, then 60*60*0.2 =
        // 720 gives 7200, for 9000 in total.
        if (totalMinute > 480 && totalMinute <= 1440)
        {
            _startNumber += syMoney * (int)((totalMinute - 480) * 60 * 0.01f);
            totalMinute = 480;
        }
        if (totalMinute > 420 && totalMinute <= 480)
        {
            _startNumber += syMoney * (int)((totalMinute - 420) * 60 * 0.01f);
            totalMinute = 420;
        }
        if (totalMinute > 360 && totalMinute <= 420)
        {
            _startNumber += syMoney * (int)((totalMinute - 360) * 60 * 0.01f);
            totalMinute = 360;
        }
        if (totalMinute > 300 && totalMinute <= 360)
        {
            _startNumber += syMoney * (int)((totalMinute - 300) * 60 * 0.01f);
            totalMinute = 300;
        }
        if (totalMinute > 240 && totalMinute <= 300)
        {
            // This band's rate is 0, so minutes between 240 and 300 add nothing.
            _startNumber += syMoney * (int)((totalMinute - 240) * 60 * 0.00f);
            totalMinute = 240;
        }
        if (totalMinute > 180 && totalMinute <= 240)
        {
            _startNumber += syMoney * (int)((totalMinute - 180) * 60 * 0.05f);
            totalMinute = 180;
        }
        if (totalMinute > 120 && totalMinute <= 180)
        {
            _startNumber += syMoney * (int)((totalMinute - 120) * 60 * 0.05f);
            totalMinute = 120;
        }
        if (totalMinute > 60 && totalMinute <= 120)
        {
            _startNumber += syMoney * (int)((totalMinute - 60) * 60 * 0.1f);
            totalMinute = 60;
        }
        if (totalMinute > 0 && totalMinute <= 60)
        {
            _startNumber += syMoney * (int)(totalMinute * 60*0.2f) ;
        }
        return _startNumber;
    }

    public static string OnDaoJiShi(int seconds)
    {
        // The two clock reads happen a moment apart, so this is roughly seconds itself, truncated.
        // A result of zero or less gives an empty string, and a positive one gets a leading space.
        int _seconds = (int)(GetLiftTimes(seconds) - GetTimeStamp());
        return _seconds > 0 ? " " + parseTimeSeconds(_seconds, 0) : string.Empty;
    }

    public static double GetTimeStamp()
    {
        return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds;
    }
    public static double GetLiftTimes(int seconds)
    {
        return (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds + seconds;
    }

    public static int GetWeekDay()
    {
        // DayOfWeek starts at Sunday, so Sunday returns 0.
        return (int)DateTime.Now.DayOfWeek;
    }
   
    public static string parseTimeSeconds(int t, int type)
    {
        string time_str = "";
        if (t >= 86400)
        {
            int d = Convert.ToInt16(t / 86400);
            int h = Convert.ToInt16((t % 86400) / 3600);
            int m = Convert.ToInt16((t % 86400) % 3600 / 60);
            int s = Convert.ToInt16((t % 86400) % 3600 % 60);
            if (type == 0)
            {
                // With type 0, days fold into the hour count and minutes and seconds are not
                // zero-padded: 90061 gives "25:1:1", while any other type gives
                // "1day1hour1minute".
                time_str = (h + d * 24) + ":" + m + ":" + s;
            }
            else
            {
                time_str = d + "day" + h + "hour" + m + "minute";
            }
        }
        else if (t >= 3600)
        {
            int h = Convert.ToInt16(t / 3600);
            int m = Convert.ToInt16(t % 3600 / 60);
            int s = Convert.ToInt16(t % 3600 % 60);
            if (type == 0)
            {
                time_str = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
            }
            else
            {
                time_str = h + "hour" + m + "minute";
            }
        }
        else if (t >= 60)
        {
            int m = Convert.ToInt16(t / 60);
            int s = Convert.ToInt16(t % 60);
            // Below an hour the type argument is ignored and the result is always mm:ss.
            time_str = m.ToString("00") + ":" + s.ToString("00");
        }
        else
        {
            int s = Convert.ToInt16(t);
            time_str = "00" + ":" + s.ToString("00");
        }
        return time_str;
    }

}
