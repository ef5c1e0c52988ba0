/*
 * Names four categories; Default is 0, so default(ACRCategory) yields Default.
 */
namespace Drarivio.Orca.Mobile.Converters
{
    public enum ACRCategory
    {
        Default = 0,
        SpecialAccessRequest = 1,
        PrivilegedAccess = 2,
        DGM = 3
    }
}
