/*
 * Holds one approval-chain entry for Json.NET: approver name, role and code, level, status,
 * remarks, sequence and delegation numbers, and dates. Serialization is opt-in, so only members
 * marked JsonProperty are read or written, and the three unmarked strings are filled only by
 * assignment.
 */
using System;
using Newtonsoft.Json;

namespace Drarivio.Orca.Mobile.Data
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]

    class ApproveChainModel
    {
        public string CreatedDateString { get; set; }
        public string DisplayUserInfo { get; set; }
        public string UserName { get; set; }
        [JsonProperty]
        public string ApproverName { get; set; }
        [JsonProperty]
        public string ApproverRole { get; set; }
        [JsonProperty]
        public string ApproverCode { get; set; }
        [JsonProperty]
        public DateTime? ApprovedOn { get; set; }
        [JsonProperty]
        public string Level { get; set; }
        [JsonProperty]
        public string Status { get; set; }
        [JsonProperty]
        public string Remarks { get; set; }
        [JsonProperty]
        public int SequenceNumber { get; set; }
        [JsonProperty]
        public int? DelegationLevel { get; set; }
        [JsonProperty]
        public object FileName { get; set; }
        [JsonProperty]
        public object AttachmentFile { get; set; }
        [JsonProperty]
        public DateTime CreatedDate { get; set; }
        [JsonProperty]
        public bool IsNew { get; set; }
        [JsonProperty]
        public int Id { get; set; }
    }

}
