using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Drarivio.Orca.Mobile;
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.ViewModel;
using Host;
using OtpNet;
using ProgressRingControl.Forms.Plugin;
using Telerik.XamarinForms.DataControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Drarivio.Tests
{
    /// <summary>The Home tab (StatsPage) as HomePage opens it after registering jdoe: dashboard, one-time code,
    /// profile and access details, Exit and the Unauthorized logout.</summary>
    public class HomeTests : PhoneTest
    {
        [Fact]
        public void DashboardShowsTheRingsAndTodaysTasksAndLeadsToTheirPages()
        {
            var home = Register();
            var stats = WaitFor<StatsPage>();
            var rings = stats.FindByName<CollectionView>("ringList");
            // Four rings with My Requests first means the dashboard answer has been bound, so row
            // 1 below is My Tasks.
            WaitUntil(() => Items(rings).Count == 4 && ((DashboardModel)Items(rings)[0]).Name == "My Requests", "the server's rings");
            // The progress check divides by this count, so the seed must give approver 1001 at
            // least one task.
            var mine = State.Tasks.Where(t => (long)t["ApproverValue"] == 1001).ToList();
            var myTasks = Phone.Row(rings, 1);
            Assert.Equal("My Tasks", Find<Label>(myTasks).Text);
            // The expected progress is the share of decided tasks cut to a whole percent and then
            // made a fraction: 3 decided of 7 gives 300 / 7 = 42, so 0.42.
            Assert.Equal(mine.Count(t => (string)t["RequestApprovalStatusCode"] != "Pending") * 100 / mine.Count / 100.0, Find<ProgressRing>(myTasks).Progress);
            Assert.Equal(Color.FromHex("#2ECC71"), Find<ProgressRing>(myTasks).RingProgressColor);

            // Row 0 is tapped below, so at least one of approver 1001's pending tasks must have a
            // RequestedDate that starts with today's date.
            var today = mine.Where(t => (string)t["RequestApprovalStatusCode"] == "Pending" && ((string)t["RequestedDate"]).StartsWith(DateTime.Today.ToString("yyyy-MM-dd"))).ToList();
            var tasks = stats.FindByName<CollectionView>("taskList");
            WaitUntil(() => Items(tasks).Count == today.Count, "today's pending tasks");
            Assert.Equal(today.Count.ToString(), Phone.Value(Phone.Find("TaskCountLabel")));
            // The ids are sorted on both sides, so the order in which the page lists them is not
            // checked.
            Assert.Equal(today.Select(t => (long)t["RequestApprovalId"]).OrderBy(i => i), Items(tasks).Cast<TaskItemsModel>().Select(t => (long)t.RequestApprovalId).OrderBy(i => i));

            Phone.Tap("ApproveLabel", 0);
            Assert.Equal("Approve Confirmation - " + ((TaskItemsModel)Items(tasks)[0]).RequestApprovalId, WaitFor<ApprovePage>().Title);
            Phone.Back();
            WaitFor<StatsPage>();
            // Submitted from a row, the decision reaches the server.
            var first = (long)((TaskItemsModel)Items(tasks)[0]).RequestApprovalId;
            Phone.Tap("RejectLabel", 0);
            WaitFor<RejectPage>();
            // The reject page's submit button is named ApproveButton.
            Phone.Tap("ApproveButton");
            WaitForPrinted("TOAST Success: 1 task(s) rejected successfully");
            WaitFor<StatsPage>();
            // State is locked because the server changes its task list on its own threads.
            lock (State)
                Assert.Equal("Rejected", (string)State.Tasks.First(t => (long)t["RequestApprovalId"] == first)["RequestApprovalStatusCode"]);
            Phone.Tap("ViewAllButton");
            Assert.Equal("My Task", home.CurrentPage.Title);

            // The icon turns once the server holds a digital-token request, and leads to the notifications.
            Phone.Tab("Home");
            var icon = stats.FindByName<Image>("ShowNotificationImage");
            Assert.Equal("ic_digitalToken.png", ((FileImageSource)icon.Source).File);
            // A Digital Token sign-in by jdoe, posted on the server, is what turns the icon yellow
            // after Refresh.
            Admin("signins", "{\"user\":\"jdoe\",\"method\":\"Digital Token\"}");
            Phone.Tap("RefreshButton");
            WaitUntil(() => ((FileImageSource)icon.Source).File == "ic_digitalToken_yellow.png", "the yellow icon");
            // The rejected task leaves today's pending tasks, so a reload gives one row fewer; a
            // list that was appended to would have grown instead.
            WaitUntil(() => Items(tasks).Count == today.Count - 1, "the list reloaded, not appended to");
            Phone.Tap("ShowNotificationImage");
            Assert.Equal("My Notifications", home.CurrentPage.Title);
        }

        [Fact]
        public void HomeShowsTheServersOneTimeCode()
        {
            Register();
            WaitFor<StatsPage>();
            // OtpNet's Totp with its defaults (30-second steps, six digits) over the ASCII bytes
            // of the seed secret; polling recomputes the code each time, so a period that rolls
            // over mid-check still passes.
            var totp = new Totp(Encoding.ASCII.GetBytes(State.Users.First(u => u.UserName == "jdoe").TotpSecret));
            WaitUntil(() => Phone.Value(Phone.Find("OTPText")) == totp.ComputeTotp(), "the code of this period");
        }

        [Fact]
        public void ProfileAndAccessDetailsShowTheSeedsValues()
        {
            Register();
            WaitFor<StatsPage>();
            Phone.Tap("ProfileButton");
            var profile = WaitFor<ProfilePage>();
            var jdoe = State.Users.First(u => u.UserName == "jdoe");
            // Waiting on the access count first means the profile answer has been bound before the
            // other three lists are read.
            WaitUntil(() => Items(profile.FindByName<RadListView>("listView")).Count == jdoe.Accesses.Count, "the accesses");
            // Each list is checked for one row only, so extra rows and their order pass unchecked.
            Assert.Contains(Items(profile.FindByName<RadListView>("userBasicInfoList")).Cast<UserBasicInfo>(), r => r.Key == "Employee Id" && r.ValuePair == (string)jdoe.BasicInfo["EmployeeId"]);
            Assert.Contains(Items(profile.FindByName<RadListView>("userContactDetailsList")).Cast<UserContactDetails>(), r => r.Key == "Email" && r.ValuePair == (string)jdoe.ContactDetails["Email"]);
            Assert.Contains(Items(profile.FindByName<RadListView>("userOrgDetailsList")).Cast<UserOrgDetails>(), r => r.Key == "Manager" && r.ValuePair == "Jane Roe");

            // Row 1 is the second access, which matches Accesses[1] below.
            Phone.Pick("listView", 1);
            WaitFor<AccessDetailsPage>();
            var access = (JsonObject)jdoe.Accesses[1];
            Assert.Equal((string)access["AccountName"], Phone.Value(Phone.Find("AccountNameText")));
            WaitUntil(() => Items((RadListView)Phone.Find("listView")).Count > 0, "the entitlements");
            Assert.Equal(State.Entitlements[(string)access["Id"]].Select(e => (string)e["Name"]), Items((RadListView)Phone.Find("listView")).Cast<AccessDetails>().Select(e => e.Name));
            Phone.Up();
            WaitFor<ProfilePage>();
        }

        [Fact]
        public void DemoRegistrationHasNoProfile()
        {
            Start();
            WaitFor<LoginPage>();
            // A bare 16-digit code, not a configuration QR, brings up Login_Button without any
            // confirmation on the server.
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", "1234567812345678");
            Phone.Tap("Scan_Button");
            WaitUntil(() => Phone.CurrentPage() is LoginPage login && login.FindByName<Button>("Login_Button").IsVisible, "Login_Button");
            // Cleared so that a scanner page opened later finds nothing to scan.
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", null);
            Phone.Tap("Login_Button");
            WaitFor<LicensePage>();
            Phone.Tap("AcceptButton");
            WaitFor<StatsPage>();
            Phone.Tap("ProfileButton");
            Phone.Settle();
            Assert.IsType<StatsPage>(Phone.CurrentPage());
        }

        /// <summary>Exit and the Unauthorized logout end the process, so they run in stubs/Host on this phone's Preferences.</summary>
        [Fact]
        public void ExitAndTheUnauthorizedLogoutEndTheApp()
        {
            Register();
            WaitFor<StatsPage>();
            // The registration above stored its values in the folder that the Host inherits
            // through DRARIVIO_PREFS, so the Host's LoginPage offers Login_Button; Ended fails
            // unless the Host exits by itself within 30 seconds.
            var exit = Ended(StartHost("tap Login_Button\ntap ExitButton\n"));
            Assert.Contains("ALERT Alert!: Do you really want to exit? [Yes/No]", exit);

            // Deleting jdoe's device makes the app's next call unauthorized; Single throws unless
            // exactly one device has this identifier.
            using (var client = new HttpClient())
                client.DeleteAsync(ServerUrl + "/admin/devices/" + State.Devices.Single(d => d.UserIdentifier == "USR-1001").DeviceID).Wait();
            var logout = Ended(StartHost("tap Login_Button\ntap ProfileButton\n"));
            Assert.Contains("ALERT MyDrarivio - Self-Service: Unauthorized Action! Logging you out [/OK]", logout);
            // Read from the same folder that the Host's logout wrote to.
            Assert.False(Preferences.ContainsKey("secretKey"));
            Assert.False(Preferences.ContainsKey("userIdentifier"));

            // The next launch from a push finds no secret: Home shows without a code instead of crashing.
            Assert.Contains("PAGE StatsPage", Ended(StartHost("show\nquit\n", "loginSecret=abc")));
        }

        /// <summary>
        /// Two overloads are needed because ItemsView and RadListView are separate types; each
        /// copies ItemsSource into a new list, so every poll sees the current count, and a null
        /// source gives an empty list.
        /// </summary>
        static IList<object> Items(ItemsView list) => ((System.Collections.IEnumerable)list.ItemsSource)?.Cast<object>().ToList() ?? new List<object>();

        static IList<object> Items(RadListView list) => ((System.Collections.IEnumerable)list.ItemsSource)?.Cast<object>().ToList() ?? new List<object>();

        /// <summary>
        /// Depth-first over logical children: a child that is a T is returned, otherwise its
        /// subtree is searched, and FirstOrDefault stops at the first match. The root itself is
        /// never tested, and null comes back when nothing matches.
        /// </summary>
        static T Find<T>(Element root) where T : Element =>
            ((IElementController)root).LogicalChildren.Select(c => c as T ?? Find<T>(c)).FirstOrDefault(e => e != null);
    }
}
