namespace Drarivio.Mobile.Services
{
    /// <summary>
    /// The security settings App and SecurityManager share, held in memory for the whole app.
    /// </summary>
    public class Settings
    {
        public static Settings Instance { get; } = new Settings();

        public bool AppSecurity { get; set; }
        public bool UseBiometrics { get; set; }
        public bool AppLocked { get; set; }
    }
}
