namespace Drarivio.Mobile.Strings
{
    /// <summary>
    /// Text shown to the user by the lock screen.
    /// </summary>
    public static class Language
    {
        public const string BioTitle = "Unlock with your fingerprint";
    }
}
