namespace Drarivio.Orca.Mobile.Common.Application
{
    /// <summary>
    /// The action a ConfirmPopup asks the user to confirm.
    /// </summary>
    public enum ApprovalPopUpOption
    {
        Approve,
        MultiApprove,
        Reject,
        MultiReject,
        UnDelegate
    }
}
