/*
 * Records one mobile login for Json.NET: user, application, client, location, multi-factor method,
 * login time, expiry flag, status and token. Each serialized member names its JSON key explicitly,
 * and most keys match the property name.
 */
using Newtonsoft.Json;
using System;

namespace Drarivio.Orca.Mobile.Data
{
    /// <summary>
    /// Opt-in: showButtons is not serialized, so it holds view state that is lost on every round
    /// trip.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class MobileAuthentication
    {
        [JsonProperty("UserName")]
        public string UserName { get; set; }
        [JsonProperty("ApplicationID")]
        public string ApplicationID { get; set; }
        [JsonProperty("IPAddress")]
        public string IPAddress { get; set; }
        [JsonProperty("ClientType")]
        public string ClientType { get; set; }
        [JsonProperty("Location")]
        public string Location { get; set; }
        [JsonProperty("Country")]
        public string Country { get; set; }
        /// <summary>
        /// Typed object, so it holds whatever Json.NET reads: null, a primitive value, or a JObject
        /// or JArray for structured JSON. Token works the same way.
        /// </summary>
        [JsonProperty("FirebaseMessageID")]
        public object FirebaseMessageID { get; set; }
        [JsonProperty("MFAMethod")]
        public string MFAMethod { get; set; }
        /// <summary>
        /// Non-nullable, so when the key is absent it stays at DateTime.MinValue.
        /// </summary>
        [JsonProperty("LoginTime")]
        public DateTime LoginTime { get; set; }
        [JsonProperty("IsExpired")]
        public bool IsExpired { get; set; }
        [JsonProperty("Status")]
        public string Status { get; set; }
        /// <summary>
        /// The JSON key is lower-case loginSecret, and serialization writes it in that form.
        /// </summary>
        [JsonProperty("loginSecret")]
        public string LoginSecret { get; set; }
        [JsonProperty("Token")]
        public object Token { get; set; }
        [JsonProperty("PageName")]
        public string PageName { get; set; }
        [JsonProperty]
        public bool IsNew { get; set; }
        [JsonProperty]
        public int Id { get; set; }

        public bool showButtons { get; set; }

        [JsonProperty("ElapseTime")]
        public double ElapseTime { get; set; }
    }
}
