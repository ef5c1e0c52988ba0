namespace Drarivio.Mobile.Strings
{
    /// <summary>
    /// Preferences keys and the MessagingCenter message of the lock screen.
    /// </summary>
    public static class Constants
    {
        public const string Biometrics = "Biometrics";
        public const string AppLocked = "AppLocked";
        public const string SecurityMinTimer = "SecurityMinTimer";
    }
}
