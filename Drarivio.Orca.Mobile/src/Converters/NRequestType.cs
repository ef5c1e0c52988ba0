/*
 * Four request kinds; default(NRequestType) is Add, value 0.
 */
namespace Drarivio.Orca.Mobile.Converters
{
    public enum NRequestType
    {
        Add = 0,
        Remove = 1,
        Modify = 2,
        ReActivate = 3
    }
}
