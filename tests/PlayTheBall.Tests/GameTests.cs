/*
 * Checks the game's data, vibration, number, time and blending helpers against the stub engine and
 * haptics library. Every test class derives from GameTest, whose constructor empties PlayerPrefs
 * and DataManager's five tables, so each test starts from nothing and sets up only what it needs.
 * Device requests are observed through Output, which captures what the stubs write to the console
 * during one action. Offline-earning tests build quit stamps with AwayFor and read the payout from
 * DateStringFromNow. The blend tests read back the floats that Apply writes to a stub Material.
 */
using System;
using System.IO;
using FairyGUI;
using Fishtail.PlayTheBall.Vibration;
using UnityEngine;
using Xunit;

// PlayerPrefs, DataManager's tables and the console are shared: run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlayTheBall.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor runs before every single
    /// test.
    /// </summary>
    public abstract class GameTest
    {
        protected GameTest()
        {
            // With nothing stored, GetInt reads 0 and GetString reads an empty string until a test
            // or the game writes a key.
            PlayerPrefs.DeleteAll();
            // The tables are static, so without clearing them one test's loaded rows would still
            // be present in the next.
            DataManager.cfg_LevelBase_list.Clear();
            DataManager.cfg_BingLockBase_list.Clear();
            DataManager.cfg_PlayerUpBase_number_list.Clear();
            DataManager.cfg_PlayerUpBase_gold_list.Clear();
            DataManager.cfg_GameTips_list.Clear();
        }

        // What the code wrote to standard output, where the stand-ins say what the device was asked.
        protected static string Output(Action action)
        {
            // The old writer is kept so that finally puts it back even when the action throws;
            // otherwise all later output would land in a discarded StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            // The text keeps its trailing newline, so callers Trim before comparing one line and
            // compare untrimmed against an empty string when nothing should be written.
            return output.ToString();
        }

        // A quit-time stamp as OnResetOfflineTime stores it, for a player away this many seconds.
        protected static string AwayFor(long seconds)
        {
            // For example, AwayFor(7200) gives the current Unix second minus 7500.
            return (TimeManger.OnAtGameTime() - 300 - seconds).ToString();
        }
    }

    public class DataManagerTests : GameTest
    {
        [Fact]
        public void OnInitData_FillsEveryTableFromTheShippedConfigs()
        {
            // In the stub, the configs are read from the Resources folder beside the test binary.
            DataManager.OnInitData();

            Assert.Equal(new[] { 1, 2, 3 }, DataManager.cfg_LevelBase_list.Keys);
            Assert.Equal(new[] { 1, 2, 3 }, DataManager.cfg_BingLockBase_list.Keys);
            // The same upgrade row is keyed by TNumber 2 in one table and by GoldNumber 200 in the
            // other.
            Assert.Equal(200, DataManager.cfg_PlayerUpBase_number_list[2].GoldNumber);
            Assert.Equal(2, DataManager.cfg_PlayerUpBase_gold_list[200].TNumber);
            Assert.Equal(new[] { 1, 2, 3 }, DataManager.cfg_GameTips_list.Keys);
        }

        [Fact]
        public void CountBaseData_SeedsTheDefaults()
        {
            DataManager.CountBaseData();

            Assert.Equal(1, PlayerPrefs.GetInt(DataEvents.Data_audio_state));
            Assert.Equal(1, PlayerPrefs.GetInt(DataEvents.Data_vitate_state));
            Assert.Equal(0, PlayerPrefs.GetInt(DataEvents.Data_Total_Gold));
            // GetInt gives 0 both for a stored 0 and for a missing key, so HasKey shows that the
            // zero was really written.
            Assert.True(PlayerPrefs.HasKey(DataEvents.Data_Total_Gold));
            Assert.Equal(1, PlayerPrefs.GetInt(DataEvents.Data_Game_Level));
            Assert.Equal(1, PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Total_Number));
            Assert.Equal(1, PlayerPrefs.GetInt(DataEvents.Data_UpGrade_Gold_Number));
            Assert.Equal(0, PlayerPrefs.GetInt(DataEvents.Data_UpGrade_ads_Number));
            Assert.True(PlayerPrefs.HasKey(DataEvents.Data_UpGrade_ads_Number));
        }

        [Fact]
        public void CountBaseData_KeepsWhatIsStored()
        {
            PlayerPrefs.SetInt(DataEvents.Data_vitate_state, 0);
            PlayerPrefs.SetInt(DataEvents.Data_Total_Gold, 50);

            // A value already present is left alone: vibrate stays 0 and gold stays 50 instead of
            // the defaults.
            DataManager.CountBaseData();

            Assert.Equal(0, PlayerPrefs.GetInt(DataEvents.Data_vitate_state));
            Assert.Equal(50, PlayerPrefs.GetInt(DataEvents.Data_Total_Gold));
        }

        [Fact]
        public void OnChangeGold_AddsAndSpendsOnTheStoredTotal()
        {
            DataManager.OnInitData();

            // Each call returns the new stored total: 0 + 500 = 500, then 500 - 120 = 380.
            Assert.Equal(500, DataManager.OnChangeGold(500));
            Assert.Equal(380, DataManager.OnChangeGold(-120));
            Assert.Equal(380, PlayerPrefs.GetInt(DataEvents.Data_Total_Gold));
        }
    }

    public class VibrationTests : GameTest
    {
        [Fact]
        public void OnVibrate_VibratesOnlyWhileTheSettingIsOn()
        {
            DataManager.OnInitData();
            // OnInitData leaves the vibrate setting at 1, so exactly one Vibrate line is written.
            // Once it is set to 0, nothing is written.
            Assert.Equal("Vibrate", Output(DataManager.OnVibrate).Trim());

            PlayerPrefs.SetInt(DataEvents.Data_vitate_state, 0);
            Assert.Equal("", Output(DataManager.OnVibrate));
        }

        [Fact]
        public void VibrationController_ImpactsOnlyWhileVibrateIsOn()
        {
            VibrationController controller = null;
            // The stub's AddComponent runs Awake, which asks to initialise haptics and sets the
            // static instance checked next.
            Assert.Equal("iOSInitializeHaptics", Output(() => controller = new GameObject("Vibration").AddComponent<VibrationController>()).Trim());
            Assert.Same(controller, VibrationController.instance);

            controller.vibrate = true;
            // Impact reads the vibrate flag on each call, so switching it off takes effect
            // immediately.
            Assert.Equal("Haptic LightImpact", Output(controller.Impact).Trim());
            controller.vibrate = false;
            Assert.Equal("", Output(controller.Impact));
            // Destroy invokes OnDestroy through the stub, which asks to release haptics.
            Assert.Equal("iOSReleaseHaptics", Output(() => UnityEngine.Object.Destroy(controller)).Trim());
        }
    }

    public class MathChangeTests : GameTest
    {
        [Fact]
        public void OnChangeGlodNumber_ShortensBigAmounts()
        {
            Assert.Equal("1.2m", MathChange.OnChangeGlodNumber("1234567"));
        }

        /// <summary>
        /// Amounts up to 1000 are shown unchanged. Only an amount strictly above a power of a
        /// thousand moves to the next unit, so 1000000 is still 1000.0k while 1000001 is 1.0m.
        /// After t, the units continue as aa to ae.
        /// </summary>
        [Theory]
        [InlineData("1000", "1000")]
        [InlineData("1001", "1.0k")]
        [InlineData("1000000", "1000.0k")]
        [InlineData("1000001", "1.0m")]
        [InlineData("1000000001", "1.0b")]
        [InlineData("1000000000001", "1.0t")]
        [InlineData("1000000000000001", "1.0aa")]
        [InlineData("1000000000000000001", "1.0ab")]
        [InlineData("1000000000000000000001", "1.0ac")]
        [InlineData("1000000000000000000000001", "1.0ad")]
        [InlineData("1000000000000000000000000001", "1.0ae")]
        [InlineData("1000000000000000000000000000000", "1000.0ae")]
        [InlineData("1000000000000000000000000000001", "999.9ae")]
        public void OnChangeGlodNumber_SwitchesUnitAboveEachPowerOfAThousand(string amount, string shown)
        {
            Assert.Equal(shown, MathChange.OnChangeGlodNumber(amount));
        }

        [Fact]
        public void OnChangeGlodNumber_LogsANegativeAmountAndShowsIt()
        {
            string shown = null;

            // A negative amount is written to the output and returned as it came in.
            Assert.Contains("-5", Output(() => shown = MathChange.OnChangeGlodNumber("-5")));
            Assert.Equal("-5", shown);
        }
    }

    public class TimeMangerTests : GameTest
    {
        [Fact]
        public void OfflineEarnings_ComeFromTheStoredIncomeForTheTimeAway()
        {
            TimeManger.OnResetOfflineTime();
            string quit = PlayerPrefs.GetString(DataEvents.Data_player_offline_time);
            PlayerPrefs.SetString(DataEvents.Data_shouyi_money, "10");

            // The stored stamp is the current time in whole Unix seconds, allowing one tick
            // between the two reads.
            Assert.InRange(long.Parse(quit), TimeManger.OnAtGameTime() - 1, TimeManger.OnAtGameTime());
            Assert.Equal(0, TimeManger.DateStringFromNow(quit));
            // 7200 seconds away at an income of 10 pays 10800.
            Assert.Equal(10800, TimeManger.DateStringFromNow(AwayFor(7200)));
        }

        [Fact]
        public void OfflineEarnings_AreNothingForTwoMinutesAndCappedAtADay()
        {
            PlayerPrefs.SetString(DataEvents.Data_shouyi_money, "10");

            // At an income of 10, 120 s pays 0 and 180 s pays 360. A day and three days both pay
            // 21240, so time beyond a day adds nothing.
            Assert.Equal(0, TimeManger.DateStringFromNow(AwayFor(120)));
            Assert.Equal(360, TimeManger.DateStringFromNow(AwayFor(180)));
            Assert.Equal(21240, TimeManger.DateStringFromNow(AwayFor(86400)));
            Assert.Equal(21240, TimeManger.DateStringFromNow(AwayFor(3 * 86400)));
        }

        [Fact]
        public void OnChangeMoney_PaysNothingBetweenFourAndFiveHours()
        {
            // The first argument is seconds: 240 and 300 minutes pay the same, and 360 minutes
            // pays 360 more at a rate of 10.
            Assert.Equal(TimeManger.OnChangeMoney(240 * 60, 10), TimeManger.OnChangeMoney(300 * 60, 10));
            Assert.Equal(TimeManger.OnChangeMoney(300 * 60, 10) + 360, TimeManger.OnChangeMoney(360 * 60, 10));
        }

        [Fact]
        public void ParseTimeSeconds_AsAClock()
        {
            // Under an hour the format is mm:ss. With hours, 3725 s = 1 h 2 min 5 s gives
            // 01:02:05. 90061 s = 25 h 1 min 1 s shows as 25:1:1.
            Assert.Equal("00:05", TimeManger.parseTimeSeconds(5, 0));
            Assert.Equal("01:05", TimeManger.parseTimeSeconds(65, 0));
            Assert.Equal("01:02:05", TimeManger.parseTimeSeconds(3725, 0));
            Assert.Equal("25:1:1", TimeManger.parseTimeSeconds(90061, 0));
        }

        [Fact]
        public void ParseTimeSeconds_InWords()
        {
            // The word form leaves out seconds and uses days: 90061 s is 1 day 1 hour 1 minute.
            Assert.Equal("1hour2minute", TimeManger.parseTimeSeconds(3725, 1));
            Assert.Equal("1day1hour1minute", TimeManger.parseTimeSeconds(90061, 1));
        }

        [Fact]
        public void Countdown_AndStamps()
        {
            // The countdown text starts with a space and may read 01:29 if the clock ticks, and a
            // count of 0 gives an empty string.
            Assert.Contains(TimeManger.OnDaoJiShi(90), new[] { " 01:29", " 01:30" });
            Assert.Equal("", TimeManger.OnDaoJiShi(0));
            // GetLiftTimes(60) is a stamp 60 s ahead, GetTimeStamp is the UTC Unix second, and
            // OnGetActionTime is today's local midnight.
            Assert.InRange(TimeManger.GetLiftTimes(60) - TimeManger.GetTimeStamp(), 59, 60);
            Assert.InRange(TimeManger.GetTimeStamp() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
            Assert.Equal(new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds(), TimeManger.OnGetActionTime());
        }
    }

    public class BlendModeUtilsTests : GameTest
    {
        /// <summary>
        /// The expected factors are UnityEngine.Rendering.BlendMode numbers: Normal is 5/10
        /// (SrcAlpha/OneMinusSrcAlpha), Multiply is 2/10 (DstColor/OneMinusSrcAlpha) and Screen is
        /// 1/6 (One/OneMinusSrcColor).
        /// </summary>
        [Theory]
        [InlineData(BlendMode.Normal, 5, 10, 0)]
        [InlineData(BlendMode.Multiply, 2, 10, 1)]
        [InlineData(BlendMode.Screen, 1, 6, 1)]
        public void Apply_SetsTheFactorsAndThePremultipliedFlag(BlendMode mode, float src, float dst, float colorOption)
        {
            Material material = new Material();

            BlendModeUtils.Apply(material, mode);

            // Looking up by name works because the stub's PropertyToID returns the same id that
            // ShaderConfig got for that name.
            Assert.Equal(src, material.GetFloat(Shader.PropertyToID("_BlendSrcFactor")));
            Assert.Equal(dst, material.GetFloat(Shader.PropertyToID("_BlendDstFactor")));
            Assert.Equal(colorOption, material.GetFloat(Shader.PropertyToID("_ColorOption")));
        }

        [Fact]
        public void Override_ChangesTheFactorsOfTheNextApply()
        {
            Material material = new Material();

            // Override runs before Apply, and that Apply then writes One (1) and Zero (0) for
            // Custom1.
            BlendModeUtils.Override(BlendMode.Custom1, UnityEngine.Rendering.BlendMode.One, UnityEngine.Rendering.BlendMode.Zero);
            BlendModeUtils.Apply(material, BlendMode.Custom1);

            Assert.Equal(1, material.GetFloat(ShaderConfig.ID_BlendSrcFactor));
            Assert.Equal(0, material.GetFloat(ShaderConfig.ID_BlendDstFactor));
        }
    }
}
