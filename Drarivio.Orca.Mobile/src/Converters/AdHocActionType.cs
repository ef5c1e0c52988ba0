/*
 * Lists action codes, each carrying a DescriptionAttribute label. The label is reachable only
 * through reflection on the enum field, because ToString() returns the member name. Values are set
 * explicitly and are not contiguous. Code must not use them as array indexes or infer a member
 * count from the highest value.
 */
using System.ComponentModel;

namespace Drarivio.Orca.Mobile.Converters
{
    /// <summary>
    /// The byte base keeps every code within 0–255; a member valued above 255 fails to compile.
    /// </summary>
    public enum AdHocActionType : byte
    {
        [Description("None")]
        None = 0,
        [Description("New Account")]
        NewAccount = 1,
        [Description("Amendment Add")]
        AmendmentAdd = 2,
        [Description("Amendment Remove")]
        AmendmentRemove = 3,
        [Description("Delete Account")]
        DeleteAccount = 4,
        [Description("Add PIM Access")]
        AddPIMAccess = 5,
        [Description("Remove PIM Access")]
        RemovePIMAccess = 6,
        [Description("Modify Account")]
        ModifyAccount = 7,
        [Description("Amendment Modify")]
        AmendmentModify = 8,
        [Description("ReActivate Account")]
        ReActivateAccount = 9,
        [Description("Amendment ReActivate")]
        AmendmentReActivate = 10,
        [Description("Amendment Misc")]
        AmendmentMisc = 11,
        [Description("Disable Account")]
        DisableAccount = 12,
        [Description("Enable Account")]
        EnableAccount = 13,
        [Description("AddAccessToResource")]
        AddAccessToResource = 14,
        [Description("RemoveAccessFromResource")]
        RemoveAccessFromResource = 15,
        [Description("ModifyResourceAccess")]
        ModifyResourceAccess = 16,
        [Description("Transfer Account")]
        TransferAccount = 17,
        [Description("Retain Role")]
        RetainRole = 18,
        /// <summary>
        /// Numbering skips 19 here. Casting the byte 19 to this type gives an unnamed value, and
        /// Enum.IsDefined reports false for it.
        /// </summary>
        [Description("Account Backend Added")]
        AccountBackendAdded = 20,
        [Description("Account Backend Removed")]
        AccountBackendRemoved = 21,
        [Description("Entitlement Backend Added")]
        EntitlementBackendAdded = 22,
        [Description("Entitlement Backend Removed")]
        EntitlementBackendRemoved = 23,
        [Description("MoveAccountOwnership")]
        MoveAccountOwnership = 24,
        [Description("CreateObject")]
        CreateObject = 25,
        [Description("UpdateObject")]
        UpdateObject = 26,
        [Description("DeleteObject")]
        DeleteObject = 27,
        [Description("Add Object")]
        AddObject = 28,
        [Description("remove Object")]
        RemoveObject = 29,
        [Description("CreateOU")]
        CreateOU = 30,
        [Description("CreateGroup")]
        CreateGroup = 31,
        /// <summary>
        /// Value 32 is also skipped, so this member is 33. The highest code is 33, although the
        /// enum has only 32 members.
        /// </summary>
        [Description("Entitlement Deleted By Role Management")]
        EntitlementRemovedRoleMgt = 33
    }
}
