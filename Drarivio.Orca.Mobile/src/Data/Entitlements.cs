namespace Drarivio.Orca.Mobile.ViewModel
{
    /// <summary>
    /// One access of the profile's access list, as GetUserAccessData sends it; the tapped one is
    /// stored for AccessDetailsPage.
    /// </summary>
    public class Entitlements
    {
        public string Id { get; set; }
        public string AccountName { get; set; }
        public string Description { get; set; }
        public string AccountType { get; set; }
        public string Status { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
    }
}
