/*
 * Lists account kinds, each with a DescriptionAttribute display label. The enum is byte-backed.
 * ToString() returns the member name, so reading the label needs reflection on the enum field.
 */
using System.ComponentModel;

namespace Drarivio.Orca.Mobile.Converters
{
    public enum AccountType : byte
    {
        [Description("None")]
        None = 0,
        [Description("User Account")]
        User = 1,
        [Description("Service Account")]
        Service = 2,
        [Description("Shared Account")]
        Shared = 3,
        [Description("Secondary Account")]
        Secondary = 4,
        [Description("System Account")]
        System = 5,
        [Description("Generic Account")]
        Generic = 6,
        [Description("Manage Account")]
        Manage = 7
    }
}
