namespace Drarivio.Orca.Mobile.ViewModel
{
    /// <summary>
    /// One row of the profile's basic details: the field name spelled out for display and its value.
    /// </summary>
    public class UserBasicInfo
    {
        public string Key { get; set; }
        public string ValuePair { get; set; }
    }
}
