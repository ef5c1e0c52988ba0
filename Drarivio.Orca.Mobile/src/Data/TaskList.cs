/*
 * Wraps TaskItemsModel entries under the JSON key MyArray; if that key is absent, the list stays
 * null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Drarivio.Orca.Mobile.Data
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class TaskList
    {
        [JsonProperty(PropertyName = "MyArray")]
        public List<TaskItemsModel> MyArray { get; set; }

    }
}
