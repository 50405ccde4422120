namespace Ixlenia
{
    /// <summary>
    /// Sound and music mute switches, kept in prefs.
    /// </summary>
    public static class AudioManager
    {
        public static bool IsSoundMuted
        {
            get { return PrefsManager.GetValue<bool>("sound_muted"); }
            set { PrefsManager.SetValue("sound_muted", value); }
        }

        public static bool IsMusicMuted
        {
            get { return PrefsManager.GetValue<bool>("music_muted"); }
            set { PrefsManager.SetValue("music_muted", value); }
        }
    }
}
