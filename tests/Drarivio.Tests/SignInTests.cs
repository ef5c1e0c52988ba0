/*
 * Raises sign-in requests on the server through Admin, answers them on a phone registered by
 * Register, and checks both the screen and the decision the server stored. A push request is
 * opened by launching with a loginSecret argument. A QR request is opened by scanning its secret
 * on the Scan QR tab. A digital-token request is opened from Home's OfflineButton. Raise returns
 * the request's LoginSecret, which is also the key Decision uses to read the server's record back.
 */
using System;
using System.Text.Json.Nodes;
using Drarivio.Orca.Mobile;
using Host;
using Xamarin.Forms;
using Xunit;

namespace Drarivio.Tests
{
    /// <summary>Sign-in requests raised on the server and answered on the registered phone: push, QR scan, digital token.</summary>
    public class SignInTests : PhoneTest
    {
        [Fact]
        public void PushRequestShowsItsDetailsAndApprovingRecordsTheDecision()
        {
            Register();
            var secret = Raise("jdoe", "Push Notification");
            // Launching with this argument opens that request straight in LoginApproval.
            Start("loginSecret=" + secret);
            WaitFor<LoginApproval>();
            // Details load after the page appears. The application sent as "Payroll|HR" shows only
            // its first part, "Payroll".
            WaitUntil(() => Text("Application") == "Payroll", "the request's details");
            Assert.Equal("For : jdoe", Text("UserDetails"));
            Assert.Equal("IP Address - 198.51.100.7", Text("IPAddress"));
            Assert.Equal("Browser", Text("ClientType"));
            Assert.Equal("Near Location: Springfield", Text("Location"));
            // The remaining time is shown as a countdown ending in "Seconds left".
            WaitUntil(() => Text("progressText").EndsWith("Seconds left"), "the countdown");
            Phone.Tap("ApproveButton");
            WaitForPrinted("Login request approved successfully");
            Assert.Equal("Approved", Decision(secret)["Status"].ToString());
            WaitFor<StatsPage>();
            // Approving inside the default 120 seconds never produces the expired message.
            Assert.DoesNotContain("Expired", Printed());
        }

        [Fact]
        public void RejectingSendsRejected()
        {
            Register();
            var secret = Raise("jdoe", "Push Notification");
            Start("loginSecret=" + secret);
            WaitFor<LoginApproval>();
            Phone.Tap("RejectButton");
            WaitForPrinted("Login request rejected successfully");
            Assert.Equal("Rejected", Decision(secret)["Status"].ToString());
            WaitFor<StatsPage>();
        }

        [Fact]
        public void RequestPastItsExpiryIsReportedExpired()
        {
            Register();
            // With only 5 seconds to live, the request expires while the page is open. The server
            // then records no decision, so DecidedAt stays null.
            var secret = Raise("jdoe", "Push Notification", 5);
            Start("loginSecret=" + secret);
            WaitFor<LoginApproval>();
            WaitForPrinted("Sorry! Request Expired");
            WaitFor<StatsPage>();
            Assert.Null(Decision(secret)["DecidedAt"]);
        }

        [Fact]
        public void ScannedRequestIsApprovedAndTheServerLearnsWhoScannedIt()
        {
            Register();
            // A QR request is raised with a null user. The server learns who scanned it only from
            // the phone's approval, which is recorded as ScannedBy.
            var secret = Raise(null, "QR Code");
            WaitFor<StatsPage>();
            Phone.Tab("Scan QR");
            WaitFor<QRScanPage>();
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", secret);
            Phone.Tap("scanButton");
            WaitFor<LoginApproval>();
            WaitUntil(() => Text("Application") == "Payroll", "the request's details");
            Phone.Tap("ApproveButton");
            WaitForPrinted("Login request approved successfully");
            var decision = Decision(secret);
            Assert.Equal("Approved", decision["Status"].ToString());
            Assert.Equal("jdoe", decision["ScannedBy"].ToString());
            // The code still in front of the camera is not looked up again: the tab waits for the next tap.
            WaitFor<QRScanPage>();
            // Settling first shows that no second LoginApproval opens from the secret still held
            // in DRARIVIO_CAMERA.
            Phone.Settle();
            Assert.IsType<QRScanPage>(Phone.CurrentPage());

            // A request raised without its address, client or place shows a dash for each.
            var bare = JsonNode.Parse(Admin("signins", "{\"method\":\"QR Code\",\"application\":\"Payroll|HR\"}"))["LoginSecret"].ToString();
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", bare);
            Phone.Tap("scanButton");
            WaitFor<LoginApproval>();
            // Each missing field is shown as "-" inside its usual label text.
            WaitUntil(() => Text("IPAddress") == "IP Address - -", "the request's details");
            Assert.Equal("-", Text("ClientType"));
            Assert.Equal("Near Location: -", Text("Location"));
        }

        [Fact]
        public void DigitalTokenRequestOpensFromHomeAndIsApproved()
        {
            Register();
            var secret = Raise("jdoe", "Digital Token");
            WaitFor<StatsPage>();
            // The pending digital-token request is reached from Home, not by a launch argument or
            // a scan.
            Phone.Tap("OfflineButton");
            WaitFor<LoginApproval>();
            WaitUntil(() => Text("Application") == "Payroll", "the request's details");
            Phone.Tap("ApproveButton");
            WaitForPrinted("Login request approved successfully");
            Assert.Equal("Approved", Decision(secret)["Status"].ToString());
            WaitFor<StatsPage>();
            // Nothing waits any more: the page shows its no-data view.
            Phone.Tap("OfflineButton");
            // The approved request is gone, so the same button now leads to an empty
            // OfflineNotificationPage.
            var empty = WaitFor<OfflineNotificationPage>();
            WaitUntil(() => empty.FindByName<Label>("noData").IsVisible, "the no-data view");
        }

        /// <summary>
        /// Builds the request JSON by string concatenation. A null user becomes a bare JSON null
        /// rather than a quoted string. For example, Raise("jdoe", "Push Notification", 5) sends
        /// "user":"jdoe" and "expiresInSeconds":5. The LoginSecret is then read from the reply.
        /// </summary>
        string Raise(string user, string method, int seconds = 120) =>
            JsonNode.Parse(Admin("signins", "{\"user\":" + (user == null ? "null" : "\"" + user + "\"") + ",\"method\":\"" + method + "\",\"application\":\"Payroll|HR\","
                + "\"ipAddress\":\"198.51.100.7\",\"clientType\":\"Browser\",\"location\":\"Springfield\",\"expiresInSeconds\":" + seconds + "}"))["LoginSecret"].ToString();

        /// <summary>
        /// Returns the server's current record for the request: Status, DecidedAt and ScannedBy are
        /// read from it.
        /// </summary>
        JsonNode Decision(string secret) => JsonNode.Parse(Admin("signins/" + secret));

        /// <summary>
        /// Casts to Label, so the named element has to be a label.
        /// </summary>
        static string Text(string name) => ((Label)Phone.Find(name)).Text;
    }
}
