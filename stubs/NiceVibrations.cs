// Stand-in for MoreMountains' Nice Vibrations, which drives the phone's vibration device:
// each call writes one line naming what the device was asked.
using System;

namespace MoreMountains.NiceVibrations
{
    /// <summary>
    /// The library defines more haptic types than LightImpact.
    /// </summary>
    public enum HapticTypes
    {
        LightImpact
    }

    public static class MMVibrationManager
    {
        public static void Vibrate()
        {
            Console.WriteLine("Vibrate");
        }

        public static void Haptic(HapticTypes type)
        {
            Console.WriteLine("Haptic " + type);
        }

        public static void iOSInitializeHaptics()
        {
            Console.WriteLine("iOSInitializeHaptics");
        }

        public static void iOSReleaseHaptics()
        {
            Console.WriteLine("iOSReleaseHaptics");
        }
    }
}
