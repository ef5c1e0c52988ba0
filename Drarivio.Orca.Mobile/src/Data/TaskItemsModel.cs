/*
 * Describes one requested access item as Json.NET reads it: workflow and request flags, endpoint
 * and entitlement identifiers, validity and effective dates, approver data, account and resource
 * details, and session fields. Under opt-in serialization, members marked JsonProperty map to
 * explicit JSON keys. Json.NET ignores the block of plain properties at the end, so those values
 * come only from assignments made after deserialization. Many fields that the JSON may leave empty
 * are typed object. The plain int, bool and DateTime members fall back to their defaults when a
 * key is absent.
 */
using Drarivio.Orca.Mobile.Converters;

using Newtonsoft.Json;
using System;

namespace Drarivio.Orca.Mobile.Data
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class TaskItemsModel
    {
        [JsonProperty("IsWorkFlowSkipped")]
        public bool IsWorkFlowSkipped { get; set; }
        /// <summary>
        /// These three properties, like EndpointType, EntitlementType and ACRCategory below, use
        /// types from the Converters namespace, so how a JSON value turns into them depends on how
        /// those types are declared.
        /// </summary>
        [JsonProperty("AccessRequestItemType")]
        public AccessRequestItemType AccessRequestItemType { get; set; }
        [JsonProperty("AccountType")]
        public AccountType AccountType { get; set; }
        [JsonProperty("AccessItemType")]
        public NAccessItemType AccessItemType { get; set; }
        /// <summary>
        /// Typed object: Json.NET stores a JSON scalar as its primitive value, an object as JObject
        /// and an array as JArray. Readers must check the runtime type before casting, and the same
        /// holds for every object property here.
        /// </summary>
        [JsonProperty("RequestCategoryTypes")]
        public object RequestCategoryTypes { get; set; }
        /// <summary>
        /// Numeric request type; the string form arrives separately in RequestTypeCode.
        /// </summary>
        [JsonProperty("RequestType")]
        public int RequestType { get; set; }
        [JsonProperty("IsApplication")]
        public bool IsApplication { get; set; }
        /// <summary>
        /// Non-nullable int: a missing key leaves 0, and under Json.NET's default settings a JSON
        /// null here stops deserialization with an error. The same holds for the other plain int,
        /// bool and DateTime members.
        /// </summary>
        [JsonProperty("ItemId")]
        public int ItemId { get; set; }
        [JsonProperty("EndpointSystemId")]
        public int EndpointSystemId { get; set; }
        [JsonProperty("EndpointSystemTypeId")]
        public int EndpointSystemTypeId { get; set; }
        [JsonProperty("EndpointName")]
        public string EndpointName { get; set; }
        [JsonProperty("EndpointType")]
        public EndpointType EndpointType { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }
        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("EntitlementType")]
        public EntitlementType EntitlementType { get; set; }
        [JsonProperty("Enabled")]
        public bool Enabled { get; set; }
        [JsonProperty("IsSodConflict")]
        public bool IsSodConflict { get; set; }
        [JsonProperty("IsSubmitClicked")]
        public bool IsSubmitClicked { get; set; }
        [JsonProperty("RequestFor")]
        public string RequestFor { get; set; }
        /// <summary>
        /// A missing ValidFrom or ValidTo stays DateTime.MinValue. The text versions,
        /// validFromString and validToString below, are not filled from JSON.
        /// </summary>
        [JsonProperty("ValidFrom")]
        public DateTime ValidFrom { get; set; }
        [JsonProperty("ValidTo")]
        public DateTime ValidTo { get; set; }
        [JsonProperty("RequestApprovalStatusCode")]
        public string RequestApprovalStatusCode { get; set; }
        [JsonProperty("RequestProvisioningStatusCode")]
        public string RequestProvisioningStatusCode { get; set; }
        /// <summary>
        /// This identifier is typed object rather than int, so a JSON null is accepted without
        /// error.
        /// </summary>
        [JsonProperty("CreateTaskDetailId")]
        public object CreateTaskDetailId { get; set; }
        [JsonProperty("RequestStatusCode")]
        public object RequestStatusCode { get; set; }
        [JsonProperty("RequestUserId")]
        public int RequestUserId { get; set; }
        [JsonProperty("UserId")]
        public int UserId { get; set; }
        [JsonProperty("RequestDetailId")]
        public int RequestDetailId { get; set; }
        [JsonProperty("RequestId")]
        public int RequestId { get; set; }
        [JsonProperty("RequestApprovalId")]
        public int RequestApprovalId { get; set; }
        [JsonProperty("RequestCategory")]
        public object RequestCategory { get; set; }
        [JsonProperty("ACRCategory")]
        public ACRCategory ACRCategory { get; set; }
        [JsonProperty("Comments")]
        public string Comments { get; set; }
        [JsonProperty("ActionTakenBy")]
        public object ActionTakenBy { get; set; }
        [JsonProperty("IsBulkRequest")]
        public bool IsBulkRequest { get; set; }
        [JsonProperty("RequestTypeCode")]
        public string RequestTypeCode { get; set; }
        [JsonProperty("ActionName")]
        public object ActionName { get; set; }
        [JsonProperty("AdditionalInfo")]
        public object AdditionalInfo { get; set; }
        /// <summary>
        /// The end date is kept as a raw object, while EffectiveStartDate below is a DateTime?.
        /// Under Json.NET's default date parsing, an ISO date string lands here as a DateTime,
        /// while other strings stay strings.
        /// </summary>
        [JsonProperty("EffectiveEndDate")]
        public object EffectiveEndDate { get; set; }
        /// <summary>
        /// Nullable, so a null or an absent key leaves it null instead of DateTime.MinValue.
        /// </summary>
        [JsonProperty("EffectiveStartDate")]
        public DateTime? EffectiveStartDate { get; set; }
        [JsonProperty("EmployeeType")]
        public string EmployeeType { get; set; }
        [JsonProperty("ApplicationName")]
        public object ApplicationName { get; set; }
        [JsonProperty("AdHocActionType")]
        public int AdHocActionType { get; set; }
        [JsonProperty("Entitlement")]
        public string Entitlement { get; set; }
        [JsonProperty("ParentEntitlementId")]
        public object ParentEntitlementId { get; set; }
        [JsonProperty("ParentEntitlement")]
        public string ParentEntitlement { get; set; }
        [JsonProperty("EntitlementId")]
        public int EntitlementId { get; set; }
        /// <summary>
        /// RequestedDate is read from JSON, whereas RequestSubmittedDate near the end is a nullable
        /// DateTime with no JSON key.
        /// </summary>
        [JsonProperty("RequestedDate")]
        public DateTime RequestedDate { get; set; }
        [JsonProperty("RequesteeUserId")]
        public int RequesteeUserId { get; set; }
        [JsonProperty("ExtensionDate")]
        public object ExtensionDate { get; set; }
        /// <summary>
        /// The key string must match the incoming JSON key as spelled, and serialization writes it
        /// back exactly this way.
        /// </summary>
        [JsonProperty("ClinetDescription")]
        public string ClinetDescription { get; set; }
        [JsonProperty("NSessionType")]
        public string NSessionType { get; set; }
        [JsonProperty("ClientID")]
        public object ClientID { get; set; }
        [JsonProperty("ClientAccessName")]
        public object ClientAccessName { get; set; }
        [JsonProperty("RequestedSessionType")]
        public string RequestedSessionType { get; set; }
        [JsonProperty("RequestedClientCode")]
        public string RequestedClientCode { get; set; }
        [JsonProperty("ActionType")]
        public string ActionType { get; set; }
        [JsonProperty("ExecutionDate")]
        public object ExecutionDate { get; set; }
        [JsonProperty("AccessSnapshotID")]
        public object AccessSnapshotID { get; set; }
        [JsonProperty("AccountName")]
        public string AccountName { get; set; }
        [JsonProperty("ActionClicked")]
        public object ActionClicked { get; set; }
        [JsonProperty("BusinessFriendlyName")]
        public string BusinessFriendlyName { get; set; }
        [JsonProperty("ApproverCode")]
        public string ApproverCode { get; set; }
        [JsonProperty("ApproverTypeCode")]
        public string ApproverTypeCode { get; set; }
        [JsonProperty("ApproverValue")]
        public int ApproverValue { get; set; }
        /// <summary>
        /// The four minimum and maximum bounds for ValidFrom and ValidTo are raw objects, so each
        /// can be null, a string or a DateTime depending on the JSON.
        /// </summary>
        [JsonProperty("ValidFromMinDate")]
        public object ValidFromMinDate { get; set; }
        [JsonProperty("ValidFromMaxDate")]
        public object ValidFromMaxDate { get; set; }
        [JsonProperty("ValidToMinDate")]
        public object ValidToMinDate { get; set; }
        [JsonProperty("ValidToMaxDate")]
        public object ValidToMaxDate { get; set; }
        [JsonProperty("HasNotification")]
        public bool HasNotification { get; set; }
        [JsonProperty("HasAccountAvailable")]
        public bool HasAccountAvailable { get; set; }
        [JsonProperty("LinkDisplayText")]
        public object LinkDisplayText { get; set; }
        [JsonProperty("TokenType")]
        public object TokenType { get; set; }
        [JsonProperty("ApprovalWaitingFor")]
        public string ApprovalWaitingFor { get; set; }
        [JsonProperty("AuthenticationType")]
        public object AuthenticationType { get; set; }
        [JsonProperty("InitiateSession")]
        public bool InitiateSession { get; set; }
        [JsonProperty("PasswordCheckout")]
        public bool PasswordCheckout { get; set; }
        [JsonProperty("AccountId")]
        public int AccountId { get; set; }
        [JsonProperty("ResourceId")]
        public int ResourceId { get; set; }
        [JsonProperty("ResourceLocation")]
        public string ResourceLocation { get; set; }
        [JsonProperty("ResourceName")]
        public string ResourceName { get; set; }
        [JsonProperty("PermissionName")]
        public string PermissionName { get; set; }
        [JsonProperty("ResourcePermissionId")]
        public object ResourcePermissionId { get; set; }
        [JsonProperty("DACMRequestType")]
        public object DACMRequestType { get; set; }
        /// <summary>
        /// The lower-case JSON key category maps to the capitalised Category property and is
        /// written lower-case on output.
        /// </summary>
        [JsonProperty("category")]
        public object Category { get; set; }
        [JsonProperty("ParentItemId")]
        public object ParentItemId { get; set; }
        [JsonProperty("PermissionString")]
        public object PermissionString { get; set; }
        /// <summary>
        /// The target endpoint and entitlement identifiers for DACM are plain ints, while
        /// DACMRequestType and DACMAdminRequestCategory are objects.
        /// </summary>
        [JsonProperty("DACMTargetEndpointSystemId")]
        public int DACMTargetEndpointSystemId { get; set; }
        [JsonProperty("DACMEntitlementId")]
        public int DACMEntitlementId { get; set; }

        [JsonProperty("DACMAdminRequestCategory")]
        public object DACMAdminRequestCategory { get; set; }

        [JsonProperty("EndpointObjectId")]
        public object EndpointObjectId { get; set; }
        [JsonProperty("ObjectName")]
        public object ObjectName { get; set; }
        [JsonProperty("ParentEndpointObjectId")]
        public object ParentEndpointObjectId { get; set; }
        [JsonProperty("RoleMgtRequestType")]
        public object RoleMgtRequestType { get; set; }
        [JsonProperty("ParentRequestDetailId")]
        public object ParentRequestDetailId { get; set; }
        /// <summary>
        /// The lower-case JSON key tempSessionId maps to TempSessionId.
        /// </summary>
        [JsonProperty("tempSessionId")]
        public object TempSessionId { get; set; }
        [JsonProperty("RequestSource")]
        public object RequestSource { get; set; }
        [JsonProperty("SnapshotActionId")]
        public object SnapshotActionId { get; set; }
        [JsonProperty("CreateNewRequest")]
        public bool CreateNewRequest { get; set; }
        /// <summary>
        /// From here on no member carries JsonProperty, so opt-in serialization skips each of them
        /// in both directions. After deserialization the strings are null and the bools false until
        /// assigned, and none of them is written out.
        /// </summary>
        public string AccessName { get; set; }
        public string SecondLine { get; set; }
        public string ThirdLine { get; set; }
        public bool IsAttachement { get; set; }
        public bool IsPlus { get; set; }
        public bool IsMinus { get; set; }
        public string FrameColor { get; set; }
        /// <summary>
        /// Text copies of the validity dates; nothing in this class derives them from ValidFrom and
        /// ValidTo.
        /// </summary>
        public string validFromString { get; set; }
        public string validToString { get; set; }
        public string RequestSubmittedDateString { get; set; }
        /// <summary>
        /// A nullable DateTime here, unlike TaskModel, where RequestSubmittedDate is a string read
        /// from JSON.
        /// </summary>
        public DateTime? RequestSubmittedDate { get; set; }
        public string TaskTypeName { get; set; }
        /// <summary>
        /// Separate from the RequestCategory JSON value above; Json.NET never sets it.
        /// </summary>
        public string RequestCategoryCode { get; set; }
        public string CssClass { get; set; }

    }

}
