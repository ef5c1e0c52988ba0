/*
 * Declares one member, GetIdentifier, which implementers return as a string.
 */
namespace Drarivio.Orca.Mobile
{
    public interface IDevice
    {
        string GetIdentifier();
    }
}
