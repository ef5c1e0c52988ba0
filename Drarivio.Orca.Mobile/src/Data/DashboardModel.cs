/*
 * Describes one dashboard entry for Json.NET in opt-in mode: name, command, count, percentage text
 * and value, notation, status and colour.
 */
using Newtonsoft.Json;

namespace Drarivio.Orca.Mobile.Data
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class DashboardModel
    {
        /// <summary>
        /// This is not marked JsonProperty, so Json.NET never fills or writes it; the serialized
        /// percentage travels in Percentage and PercentageValue.
        /// </summary>
        public string Percent { get; set; }
        [JsonProperty]
        public string Name { get; set; }
        [JsonProperty]
        public string CommandName { get; set; }
        [JsonProperty]
        public int Count { get; set; }
        [JsonProperty]
        public string Percentage { get; set; }
        [JsonProperty]
        public int PercentageValue { get; set; }
        [JsonProperty]
        public string Notation { get; set; }
        [JsonProperty]
        public string Status { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public bool IsNew { get; set; }
        [JsonProperty]
        public int Id { get; set; }
    }
}
