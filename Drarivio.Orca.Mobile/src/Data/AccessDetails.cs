namespace Drarivio.Orca.Mobile.ViewModel
{
    /// <summary>
    /// One entitlement of an access, as GetUserEntitlements sends it and AccessDetailsPage shows it.
    /// </summary>
    public class AccessDetails
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string EntitlementType { get; set; }
        public string Status { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
        public string SoDConflict { get; set; }
        public string SensitiveAccess { get; set; }
    }
}
