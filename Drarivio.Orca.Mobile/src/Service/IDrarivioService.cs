/*
 * Declares the server calls the app makes. ConnectivityCheck returns a bool, and every other call
 * returns ResponseData, whose Status and ResponseValue callers inspect. In the callers shown,
 * ConnectivityCheck is awaited before any other call is made.
 */
using Drarivio.Orca.Mobile.Data;
using System.Threading.Tasks;

namespace Drarivio.Orca.Mobile.Service
{
    public interface IDrarivioService
    {
        Task<bool> ConnectivityCheck();
        Task<ResponseData> VerifyDevice();
        Task<ResponseData> ChangePasswordAsync(string userName, string oldPassword, string newPassword);
        Task<ResponseData> ResetPasswordAsync(string userName, string newPassword, string otp);
        Task<ResponseData> UnlockUserAsync(string userName, string otp);
        Task<ResponseData> PostTermsAccept();
        Task<ResponseData> GetUserBasicInfo();
        Task<ResponseData> GetUserContactDetails();
        Task<ResponseData> GetUserOrgDetails();
        Task<ResponseData> GetUserEntitlements();
        Task<ResponseData> GetUserAccessData();
        Task<ResponseData> GetNotificationStatus();
        /// <summary>
        /// StatsPage passes "Digital Token" here. It treats a "Success" response whose
        /// ResponseValue deserializes to a non-null MobileAuthentication as a pending sign-in
        /// request.
        /// </summary>
        Task<ResponseData> CheckPushNotificationData(string mfaMethod);
        /// <summary>
        /// This call and the next two are keyed by the login secret of a sign-in request. That
        /// secret is the text read from a scanned QR code.
        /// </summary>
        Task<ResponseData> UpdateApprovalStatebyLoginSecret(string approvalText, string loginsecret);
        Task<ResponseData> GetDatabyLoginSecret(string loginsecret);
        Task<ResponseData> SaveUserbyloginsecret(string loginsecret);
        Task<ResponseData> GetQuickDashboardProgress(int index);
        /// <summary>
        /// Paging uses a start and end index instead of a page size; the code leaves open
        /// whether the end is inclusive.
        /// </summary>
        Task<ResponseData> GetTaskList(string status, int startIndex, int endIndex);
        /// <summary>
        /// The approval, delegation and delegate-search calls take their task and delegation lists
        /// as single strings rather than collections.
        /// </summary>
        Task<ResponseData> GetApprovalChainData(string requestUserID);
        Task<ResponseData> TaskApproval(string approveStatus, string taskList);
        Task<ResponseData> GetDelegateUserList(string searchText, string variantValue);
        Task<ResponseData> CreateDelegationTask(string delegatId, string delegationList, string delegationComments);
    }
}
