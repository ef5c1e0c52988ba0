/*
 * Summarises one task as Json.NET reads it: request and task ids, requester and approver details,
 * status, type names and dates. Only the JsonProperty members are serialized. The lower block of
 * plain properties holds text, colour and flag values that Json.NET ignores.
 */
using Drarivio.Orca.Mobile.Converters;

using Newtonsoft.Json;
using System;

namespace Drarivio.Orca.Mobile.Data
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class TaskModel
    {
        [JsonProperty("RequestId")]
        public int RequestId { get; set; }
        [JsonProperty("RequesterName")]
        public string RequesterName { get; set; }
        [JsonProperty("ApproverName")]
        public object ApproverName { get; set; }
        [JsonProperty("Comments")]
        public string Comments { get; set; }
        [JsonProperty("TaskDetailType")]
        public int TaskDetailType { get; set; }
        [JsonProperty("TaskStatus")]
        public string TaskStatus { get; set; }
        [JsonProperty("TaskId")]
        public string TaskId { get; set; }
        [JsonProperty("RequestDate")]
        public DateTime RequestDate { get; set; }
        [JsonProperty("RequestTypeCode")]
        public string RequestTypeCode { get; set; }
        [JsonProperty("AccountType")]
        public string AccountType { get; set; }
        [JsonProperty("RequestUserId")]
        public int RequestUserId { get; set; }
        /// <summary>
        /// Nullable, so a JSON null leaves it null, whereas the non-nullable RequestUserId would
        /// fail under default settings.
        /// </summary>
        [JsonProperty("RequestApproverId")]
        public int? RequestApproverId { get; set; }
        [JsonProperty("IsApproverUser")]
        public bool IsApproverUser { get; set; }
        [JsonProperty("RequestApproverName")]
        public string RequestApproverName { get; set; }
        [JsonProperty("TaskTypeName")]
        public string TaskTypeName { get; set; }
        /// <summary>
        /// Kept as a string here, so no date parsing happens; TaskItemsModel has a nullable
        /// DateTime of the same name outside serialization.
        /// </summary>
        [JsonProperty("RequestSubmittedDate")]
        public string RequestSubmittedDate { get; set; }
        [JsonProperty("RequesterId")]
        public int? RequesterId { get; set; }
        [JsonProperty("Id")]
        public int Id { get; set; }


        /// <summary>
        /// Lower-case and unmarked, so a JSON category key is not read into it, unlike
        /// TaskItemsModel, which maps that key to Category.
        /// </summary>
        public string category { get; set; }
        public string AccessName { get; set; }

        public string SecondLine { get; set; }

        public string ThirdLine { get; set; }

        public bool IsAttachement { get; set; }

        public bool IsPlus { get; set; }
        public bool IsMinus { get; set; }

        public string FrameColor { get; set; }

    }
}
