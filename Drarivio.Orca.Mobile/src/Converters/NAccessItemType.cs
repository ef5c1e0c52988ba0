/*
 * Lists item kinds where None is 6 rather than 0, so default(NAccessItemType) is Entitlement.
 */
namespace Drarivio.Orca.Mobile.Converters
{
    public enum NAccessItemType
    {
        Entitlement = 0,
        TechnicalRole = 1,
        BusinessRole = 2,
        User = 3,
        Request = 4,
        Others = 5,
        None = 6,
        PrivilegeAccount = 7,
        ResourceDirectAccess = 8,
        DACMRequest = 9
    }
}
