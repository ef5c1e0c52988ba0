/*
 * Lists endpoint connector kinds with DescriptionAttribute display labels. The labels are not
 * derived from member names, and several differ from them, so a lookup by label and a lookup by
 * name can give different results. Values are explicit, sparse and declared out of numeric order.
 * The enum keeps the default int base because codes reach 1101. Enum.GetValues and Enum.GetNames
 * return members sorted by value, not in declaration order. A list built from them therefore puts
 * UniversalConnectorFramework (50) after DACMNetApp (45).
 */
using System.ComponentModel;

namespace Drarivio.Orca.Mobile.Converters
{
    public enum EndpointType
    {
        [Description("None")]
        None = 0,
        [Description("Microsoft Active Directory Connector")]
        ActiveDirectory = 1,
        /// <summary>
        /// This member is declared second but has the value 50. Because every value is explicit,
        /// inserting members never shifts existing codes.
        /// </summary>
        [Description("Universal Connector Framework Flat-file Connector")]
        UniversalConnectorFramework = 50,
        [Description("SAP Systems Connector")]
        SAP = 3,
        [Description("IBM Lotus Notes Connector")]
        LotusNotes = 6,
        [Description("Linux (RHEL)")]
        Linux = 9,
        [Description("IBM RACF User Management Connector")]
        RACF = 10,
        [Description("Microsoft SQL Server Connector")]
        MSSQL = 11,
        [Description("Microsoft Windows Server Connector")]
        WindowsFileServer = 12,
        [Description("Microsoft Office 365 Connector")]
        Office365 = 13,
        [Description("Oracle Database Connector")]
        OracleDB = 14,
        [Description("Oracle Fusion ERP Cloud Connector")]
        OracleERP = 15,
        [Description("Oracle eBusiness Suite HRMS Connector")]
        OracleHRMS = 16,
        [Description("Microsoft Exchange Server Connector")]
        Exchange = 19,
        [Description("MainFrame Application")]
        MainFrameApps = 27,
        /// <summary>
        /// The label reads Others while the name is OfflineWithoutData. A search for the text
        /// Others finds this member only through its label.
        /// </summary>
        [Description("Others")]
        OfflineWithoutData = 34,
        [Description("Inhouse Systems")]
        InhouseSystems = 36,
        [Description("IDM")]
        IDM = 37,
        [Description("File HRMS")]
        FileHRMS = 38,
        [Description("Unix")]
        Unix = 39,
        [Description("IBM AS/400 Connector")]
        AS400 = 40,
        [Description("Microsoft Windows File Server Connector")]
        DACMWindows = 41,
        [Description("Sharepoint Online File Server Connector")]
        DACMSharepointOnline = 42,
        [Description("SharePoint")]
        SharePoint = 43,
        [Description("Sharepoint Online")]
        SharepointOnline = 44,
        [Description("DACM Net App")]
        DACMNetApp = 45,
        [Description("Successfactor Connector")]
        SucessFactorsHRMS = 60,
        [Description("Amazon AWS Platform Connector")]
        AWS = 61,
        [Description("Microsoft Azure Platform Connector")]
        Azure = 62,
        [Description("Google Cloud Platform Connector")]
        GCP = 63,
        [Description("MasterSAM PAM Connector")]
        MasterSAM = 64,
        /// <summary>
        /// This label and the next one keep a trailing space. An exact string comparison without
        /// that space does not match them.
        /// </summary>
        [Description("InbuildHRMS ")]
        InbuildHRMS = 100,
        [Description("Active Directory HRMS ")]
        ActiveDirectoryHRMS = 71,
		[Description("Teams")]
        Teams =66,
        [Description("Okta")]
        Okta = 75,
        [Description("SAP HRMS")]
        SAPHRMS = 76,
        /// <summary>
        /// C# accepts a repeated value in an enum, but then ToString and Enum.GetName may return
        /// either name for it. Each new code in the 1000 range must stay distinct from 1000, 1001,
        /// 1100 and 1101.
        /// </summary>
        [Description("MFA Provider")]
        MFAProvider = 1100,
        [Description("Drarivio IACM")]
        DrarivioIACM = 101,
        [Description("Drarivio SSO")]
        DrarivioSSO = 102,
        [Description("Drarivio MFA")]
        DrarivioMFA = 103,
        [Description("SSO Application")]
        SSOApplication = 1000,
        [Description("External Authentication System")]
        ExternalAuthentiactionSystem = 1001,
        [Description("Smart Login")]
        SmartLogin = 1101

    }
}
