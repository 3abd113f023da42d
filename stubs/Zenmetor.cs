// Stand-ins for the maker's libraries Zenmetor.Localization and Zenmetor.SoundManager (outside code).
// No string tables ship: a key is its own English text. The sound manager holds the volumes; there
// is no audio device.
using System;

namespace Zenmetor.Localization
{
    public static class Strings
    {
        public static string Locale = "en";

        public static string GetString(string key) { return key; }

        public static string GetStringFormat(string key, params object[] args) { return string.Format(GetString(key), args); }
    }
}

namespace Zenmetor.SoundManager
{
    public class SoundManager : UnityEngine.MonoBehaviour
    {
        public static SoundManager Instance { get; private set; }
        public float VolumeSounds = 1f;
        public float VolumeMusic = 1f;

        private void Awake() { Instance = this; }
    }
}
