/*
 * Lists entitlement kinds as int codes 0 through 68 with no gaps. Each has a DescriptionAttribute
 * label that ToString() does not return. Several members have near-equal names or labels but
 * separate values: TCodes (8) and Tcodes (46); Application (22) and Applications (61); and
 * Organization (35), OrganisationUnit (60), OrganizationalUnit (62) and OU (63). Code that stores
 * or compares these must use the numeric value or the exact, case-sensitive name.
 */
using System.ComponentModel;

namespace Drarivio.Orca.Mobile.Converters
{
    public enum EntitlementType
    {
        [Description("None")]
        None = 0,
        [Description("Role")]
        Role = 1,
        [Description("Group")]
        Group = 2,
        [Description("Profile")]
        Profile = 3,
        [Description("Parameter")]
        Parameter = 4,
        [Description("Position")]
        Position = 5,
        [Description("Permission")]
        Permission = 6,
        [Description("Level")]
        Level = 7,
        /// <summary>
        /// This name differs from Tcodes (46) only in letter case. Only a case-sensitive name match
        /// keeps the two codes apart.
        /// </summary>
        [Description("TCodes")]
        TCodes = 8,
        [Description("Responsibility")]
        Responsibility = 9,
        [Description("Technical Role")]
        TechnicalRole = 10,
        [Description("Account")]
        Account = 11,
        [Description("Member")]
        Member = 12,
        [Description("MemberOf")]
        MemberOf = 13,
        [Description("Privilege")]
        Privilege = 14,
        [Description("License")]
        License = 15,
        [Description("ServicePlan")]
        ServicePlan = 16,
        [Description("OAuth Application")]
        OAuthApplication = 17,
        [Description("Device")]
        Device = 18,
        [Description("Access")]
        Access = 19,
        [Description("Project")]
        Project = 20,
        [Description("OperatorProfile")]
        OperatorProfile = 21,
        [Description("Application")]
        Application = 22,
        [Description("Contractor")]
        Contractor = 23,
        [Description("UserGroup")]
        UserGroup = 24,
        [Description("Repo")]
        Repo = 25,
        [Description("AD Associated Group")]
        ADAssociatedGroup = 26,
        [Description("Supervisor")]
        Supervisor = 27,
        [Description("BusinessRole")]
        BusinessRole = 28,
        [Description("PermissionDetails")]
        PermissionDetails = 29,
        [Description("Authorizations")]
        Authorizations = 30,
        [Description("Menu")]
        Menu =31,
        [Description("SubMenu")]
        SubMenu = 32,
        [Description("Function")]
        Function = 33,
        [Description("Transaction")]
        Transaction = 34,
        [Description("Organization")]
        Organization = 35,
        [Description("SessionType")]
        SessionType = 36,
        [Description("ClientType")]
        ClientType = 37,
        [Description("PasswordReset")]
        PasswordReset = 38,
        [Description("Folder")]
        Folder=39,
        /// <summary>
        /// The name spells Subfolder with a lowercase f, while the label reads SubFolder. Name and
        /// label therefore do not match letter for letter.
        /// </summary>
        [Description("SubFolder")]
        Subfolder=40,
        [Description("File")]
        File=41,
        [Description("Active Directory User")]
        ActiveDirectoryUser = 42,
        [Description("Active Directory Group")]
        ActiveDirectoryGroup = 43,
        [Description("Windows User")]
        WindowsUser = 44,
        [Description("Windows Group")]
        WindowsGroup = 45,
        [Description("Tcodes")]
        Tcodes = 46,
        [Description("Companies")]
        Companies = 47,
        [Description("Branch")]
        Branch = 48,
        [Description("TGroup")]
        TGroup = 49,
        [Description("ITMenu")]
        ITMenu = 50,
        [Description("Policy")]
        Policy = 51,
        [Description("Site")]
        Site = 52,
        [Description("SubSite")]
        SubSite = 53,
        [Description("Document")]
        Document = 54,
        [Description("List")]
        List = 55,
        [Description("ListItem")]
        ListItem = 56,
        [Description("Misc")]
        Misc = 57,
        [Description("Unit")]
        Unit = 58,
        [Description("Repository")]
        Repository = 59,
        [Description("Organisation Unit")]
        OrganisationUnit = 60,
        [Description("Applications")]
        Applications = 61,
        [Description("OrganizationalUnit")]
        OrganizationalUnit = 62,
        [Description("OU")]
        OU = 63,
        [Description("Sharepoint User")]
        SharepointUser = 64,
        [Description("Sharepoint Group")]
        SharepointGroup = 65,
        /// <summary>
        /// These codes reuse numbers that EndpointType also uses, for example Teams is 66 there. An
        /// explicit cast between the two enums keeps the number but changes the meaning.
        /// </summary>
        [Description("Azure User")]
        AzureUser = 66,
        [Description("Azure Group")]
        AzureGroup = 67,
        /// <summary>
        /// Rank (68) is the highest code. A member appended after the trailing comma without a
        /// value gets 69 automatically.
        /// </summary>
        [Description("Rank")]
        Rank = 68,


    }
}
