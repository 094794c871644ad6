/*
 * Singleton MonoBehaviour that initializes iOS haptics in Awake and releases them on destroy. It
 * plays a light impact only while vibrate is true, which is false by default.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

namespace Fishtail.PlayTheBall.Vibration
{
    public class VibrationController : MonoBehaviour
    {
        public static VibrationController instance { get; private set; }

        public bool vibrate { get; set; }

        void Awake()
        {
            instance = this;
            MMVibrationManager.iOSInitializeHaptics();
        }

        void OnDestroy()
        {
            MMVibrationManager.iOSReleaseHaptics();
        }

        public void Impact()
        {
            if (!vibrate) return;
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
        }
    }
}
