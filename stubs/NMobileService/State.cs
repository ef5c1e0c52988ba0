// Stand-in for the vendor's identity server: what it holds (users, their phones, sign-in requests, approval
// tasks and chains, delegations, branding), in memory, seeded from seed.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using OtpNet;

namespace NMobileService
{
    public class User
    {
        public long Id { get; set; }
        public string UserIdentifier { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string Password { get; set; }
        /// <summary>The one-time-code secret as text; codes are TOTP (SHA1, 30 s, 6 digits) over its ASCII bytes.</summary>
        public string TotpSecret { get; set; }
        public bool Locked { get; set; }
        public bool MobileEnabled { get; set; } = true;
        public bool TermsAccepted { get; set; }
        public string LastLoginTime { get; set; }
        public string LastLoginIP { get; set; }
        public string MFAMethod { get; set; }
        public JsonObject BasicInfo { get; set; }
        public JsonObject ContactDetails { get; set; }
        public JsonObject OrgDetails { get; set; }
        /// <summary>The user's accesses; each has an "Id" that keys its entitlements in ServerState.Entitlements.</summary>
        public JsonArray Accesses { get; set; } = new JsonArray();
        /// <summary>The configuration QR text an administrator hands this user (for the README and tests).</summary>
        public string ConfigurationQR { get; set; }

        public bool CheckCode(string code) =>
            !string.IsNullOrWhiteSpace(code) && new Totp(Encoding.ASCII.GetBytes(TotpSecret)).VerifyTotp(code.Trim(), out _, VerificationWindow.RfcSpecifiedNetworkDelay);
    }

    public class Person
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public class Device
    {
        public string DeviceID { get; set; }
        public string UserIdentifier { get; set; }
        public string DeviceName { get; set; }
        public string DeviceOS { get; set; }
        public string FirebaseToken { get; set; }
        public string LoginOTP { get; set; }
        /// <summary>Pending, Confirmed, OTP Failed or Declined.</summary>
        public string State { get; set; } = "Pending";
        public DateTime Registered { get; set; } = DateTime.Now;
    }

    public class SignInRequest
    {
        public int Id { get; set; }
        public string LoginSecret { get; set; }
        /// <summary>UserIdentifier of the user asked; empty for a QR request until someone scans it.</summary>
        public string UserIdentifier { get; set; }
        public string Application { get; set; }
        public string IPAddress { get; set; }
        public string ClientType { get; set; }
        public string Location { get; set; }
        public string Country { get; set; }
        /// <summary>"Push Notification", "Digital Token" or "QR Code".</summary>
        public string Method { get; set; }
        public DateTime LoginTime { get; set; }
        public DateTime ExpiresAt { get; set; }
        /// <summary>Pending, Approved or Rejected.</summary>
        public string Decision { get; set; } = "Pending";
        public DateTime? DecidedAt { get; set; }
        public string ScannedBy { get; set; }
        public bool Expired => Decision == "Pending" && DateTime.Now > ExpiresAt;
    }

    public class Delegation
    {
        public int TaskId { get; set; }
        public long FromUserId { get; set; }
        public long ToId { get; set; }
        public string Comments { get; set; }
        public DateTime Date { get; set; }
    }

    public class ServerState
    {
        public List<User> Users { get; set; } = new();
        public List<Person> People { get; set; } = new();
        /// <summary>Approval tasks in the wire shape of the app's TaskItemsModel. RequestApprovalId is the task id,
        /// RequestApprovalStatusCode its state (Pending, Approved, Rejected), ApproverValue the Id of the user it waits on,
        /// RequesteeUserId the requester's Id and RequestUserId the key of its approval chain.</summary>
        public List<JsonObject> Tasks { get; set; } = new();
        /// <summary>Approval chains (wire shape of ApproveChainModel) by RequestUserId.</summary>
        public Dictionary<string, List<JsonObject>> Chains { get; set; } = new();
        /// <summary>Entitlements of each access, by access Id.</summary>
        public Dictionary<string, JsonArray> Entitlements { get; set; } = new();
        /// <summary>Branding handed out by GetConfiguration.</summary>
        public JsonObject Configuration { get; set; } = new();
        public int RequestLifetimeSeconds { get; set; } = 120;
        public List<Device> Devices { get; set; } = new();
        public List<SignInRequest> SignIns { get; set; } = new();
        public List<Delegation> Delegations { get; set; } = new();

        static readonly JsonSerializerOptions ReadOptions = new() { PropertyNameCaseInsensitive = true };

        /// <summary>Reads a seed file. A string "today", "today-3" or "today+1T09:30" stands for that day (and time)
        /// relative to the start, so the seed's dates stay current.</summary>
        public static ServerState Load(string path)
        {
            string text = Regex.Replace(File.ReadAllText(path), "\"today([+-]\\d+)?(?:T(\\d\\d:\\d\\d))?\"", m =>
            {
                DateTime day = DateTime.Today.AddDays(m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0);
                if (m.Groups[2].Success)
                    day = day.Add(TimeSpan.Parse(m.Groups[2].Value));
                return "\"" + day.ToString("yyyy-MM-ddTHH:mm:ss") + "\"";
            });
            return JsonSerializer.Deserialize<ServerState>(text, ReadOptions);
        }

        public User FindUser(string key) =>
            Users.FirstOrDefault(u => string.Equals(u.UserIdentifier, key, StringComparison.OrdinalIgnoreCase) || string.Equals(u.UserName, key, StringComparison.OrdinalIgnoreCase));

        public string NameOf(long id) => Users.FirstOrDefault(u => u.Id == id)?.DisplayName ?? People.FirstOrDefault(p => p.Id == id)?.Name;
    }
}
