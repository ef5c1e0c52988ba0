/*
 * Names five item kinds; default(AccessRequestItemType) is Application (0), not Others.
 */
namespace Drarivio.Orca.Mobile.Converters
{
    public enum AccessRequestItemType
    {
        Application = 0,
        Entitlement = 1,
        PrivilegedAccess = 2,
        Others = 3,
        ResourceDirectAccess = 4
    }
}
