/*
 * Wraps a list of MobileAuthentication records under the JSON key MyArray; if that key is absent,
 * the list stays null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Drarivio.Orca.Mobile.Data
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class MobileAuthenticationList
    {
        [JsonProperty(PropertyName = "MyArray")]
        public List<MobileAuthentication> MyArray { get; set; }

    }
}
