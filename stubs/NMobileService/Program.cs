// Stand-in for the vendor's identity server that the phone app registers with and calls: every action the app's
// DrarivioService sends (under /NMobileService/v1/), answered from in-memory state (State.cs, seeded from
// seed.json), plus the admin routes for what a person does on the server (confirm a phone's registration code,
// raise a sign-in request, read its decision).
// Start: dotnet run --project stubs/NMobileService -- --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NMobileService;

await NMobileServer.Build(args).RunAsync();

namespace NMobileService
{
    public record AdminRequest(string User, string Code, string Application, string IPAddress, string ClientType,
        string Location, string Country, string Method, int? ExpiresInSeconds);

    public static class NMobileServer
    {
        public const string BasePath = "/NMobileService/v1";
        const string Sep = "?.......?";
        static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static readonly HashSet<string> Base64Actions = new() { "LoginApproval", "ChangePassword", "ResetPassword", "UnlockUser" };
        static readonly HashSet<string> RegistrationActions = new() { "VerifyDevice", "CheckMARCompleted", "getUserTOTP", "GetConfiguration" };

        /// <summary>Starts the server in-process on url (e.g. http://127.0.0.1:0 picks a free port; read app.Urls).</summary>
        public static async Task<WebApplication> StartAsync(string url, string seedPath = null)
        {
            var app = Build(new[] { "--urls", url }, seedPath);
            await app.StartAsync();
            return app;
        }

        /// <summary>Builds the server; its state is the ServerState service (app.Services.GetRequiredService&lt;ServerState&gt;()).</summary>
        public static WebApplication Build(string[] args, string seedPath = null)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var state = ServerState.Load(seedPath ?? builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(state);
            builder.Services.ConfigureHttpJsonOptions(o => { o.SerializerOptions.PropertyNamingPolicy = null; o.SerializerOptions.Encoder = Json.Encoder; });
            var app = builder.Build();
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
                app.Urls.Add("http://127.0.0.1:5080");

            var api = app.MapGroup(BasePath);
            api.MapGet("CheckConnection", () => Results.Ok());
            api.MapGet("CheckUnauthorised", (HttpRequest r) => Call(state, r, "CheckUnauthorised", null, c => Results.Ok()));
            api.MapGet("getUserTOTP", (HttpRequest r) => Call(state, r, "getUserTOTP", null, c => Ok(c, "", c.User.TotpSecret)));
            api.MapGet("GetConfiguration", (HttpRequest r) => Call(state, r, "GetConfiguration", null, c => Ok(c, "", Ser(state.Configuration))));
            api.MapPost("{action}", async (string action, HttpRequest r) =>
            {
                var body = await r.ReadFromJsonAsync<JsonObject>();
                string details = (string)body?["details"] ?? "";
                if (Base64Actions.Contains(action))
                    details = Encoding.UTF8.GetString(Convert.FromBase64String(details));
                return Actions.TryGetValue(action, out var handler) ? Call(state, r, action, details.Contains(Sep) ? details.Split(Sep) : details.Split('|'), c => handler(state, c)) : Results.NotFound();
            });

            // Admin routes: what a person does on the server.
            app.MapPost("/admin/registrations/confirm", (AdminRequest q) => Locked(state, () =>
            {
                var user = state.FindUser(q.User);
                var device = state.Devices.LastOrDefault(d => d.UserIdentifier == user?.UserIdentifier && d.State == "Pending");
                if (device == null)
                    return Results.NotFound(new { Status = "No registration waiting for this user" });
                device.State = string.Equals(device.LoginOTP, q.Code?.Trim(), StringComparison.OrdinalIgnoreCase) ? "Confirmed" : "OTP Failed";
                return device.State == "Confirmed" ? Results.Ok(new { Status = device.State, device.DeviceID, device.DeviceName }) : Results.BadRequest(new { Status = device.State });
            }));
            app.MapPost("/admin/registrations/decline", (AdminRequest q) => Locked(state, () =>
            {
                var user = state.FindUser(q.User);
                var device = state.Devices.LastOrDefault(d => d.UserIdentifier == user?.UserIdentifier && d.State == "Pending");
                if (device == null)
                    return Results.NotFound(new { Status = "No registration waiting for this user" });
                device.State = "Declined";
                return Results.Ok(new { Status = device.State, device.DeviceID });
            }));
            app.MapDelete("/admin/devices/{deviceId}", (string deviceId) => Locked(state, () =>
                state.Devices.RemoveAll(d => d.DeviceID == deviceId) > 0 ? Results.Ok(new { Status = "Removed" }) : Results.NotFound()));
            app.MapPost("/admin/signins", (AdminRequest q) => Locked(state, () =>
            {
                var user = state.FindUser(q.User);
                string method = string.IsNullOrEmpty(q.Method) ? "Push Notification" : q.Method;
                if (user == null && method != "QR Code")
                    return Results.NotFound(new { Status = "Unknown user" });
                var request = new SignInRequest
                {
                    Id = state.SignIns.Count + 1, LoginSecret = Guid.NewGuid().ToString("N"), UserIdentifier = user?.UserIdentifier,
                    Application = q.Application ?? "Self-Service Portal", IPAddress = q.IPAddress, ClientType = q.ClientType,
                    Location = q.Location, Country = q.Country ?? "", Method = method, LoginTime = DateTime.Now,
                    ExpiresAt = DateTime.Now.AddSeconds(q.ExpiresInSeconds ?? state.RequestLifetimeSeconds)
                };
                state.SignIns.Add(request);
                return Results.Ok(new { request.LoginSecret, request.Method, request.ExpiresAt });
            }));
            app.MapGet("/admin/signins/{loginSecret}", (string loginSecret) => Locked(state, () =>
            {
                var s = state.SignIns.FirstOrDefault(x => x.LoginSecret == loginSecret);
                return s == null ? Results.NotFound() : Results.Ok(new
                {
                    s.LoginSecret, User = state.FindUser(s.UserIdentifier ?? "")?.UserName, s.Method, s.Application,
                    Status = s.Expired ? "Expired" : s.Decision, s.DecidedAt, s.ScannedBy
                });
            }));
            return app;
        }

        public class Ctx
        {
            public User User;
            public Device Device;
            public string[] F;
            public string Field(int i) => i < F.Length ? F[i] : "";
        }

        static IResult Locked(ServerState state, Func<IResult> f)
        {
            lock (state)
                return f();
        }

        /// <summary>Answers 401 for an unknown user or device (the app logs out on it); a phone whose registration is
        /// not yet confirmed may only finish registering.</summary>
        static IResult Call(ServerState state, HttpRequest r, string action, string[] fields, Func<Ctx, IResult> handler) => Locked(state, () =>
        {
            string userName = r.Headers["UserName"];
            var user = state.Users.FirstOrDefault(u => u.UserIdentifier == r.Headers["UserKeyIdentifier"]);
            if (user == null || (!string.IsNullOrEmpty(userName) && !string.Equals(userName, user.UserName, StringComparison.OrdinalIgnoreCase)))
                return Results.Unauthorized();
            var device = state.Devices.FirstOrDefault(d => d.DeviceID == r.Headers["DeviceKeyIdentifier"] && d.UserIdentifier == user.UserIdentifier);
            if (action != "VerifyDevice" && (device == null || (device.State != "Confirmed" && !RegistrationActions.Contains(action))))
                return Results.Unauthorized();
            return handler(new Ctx { User = user, Device = device, F = fields ?? Array.Empty<string>() });
        });

        static IResult Answer(Ctx c, string status, string message, string value = null) =>
            Results.Json(new { Username = c.User.UserName, Status = status, ResponseMessage = message, ResponseValue = value }, Json);
        static IResult Ok(Ctx c, string message, string value = null) => Answer(c, "Success", message, value);
        static IResult Fail(Ctx c, string message) => Answer(c, "Fail", message);
        static string Ser(object o) => o is JsonNode n ? n.ToJsonString(Json) : JsonSerializer.Serialize(o, Json);

        static long Long(JsonObject t, string key) => t[key] == null ? 0 : long.Parse(t[key].ToString());
        static string Str(JsonObject t, string key) => t[key]?.ToString() ?? "";
        static bool IsPending(JsonObject t) => Str(t, "RequestApprovalStatusCode") == "Pending";

        static bool StatusMatches(string wanted, JsonObject t) => (wanted ?? "").Trim().ToLowerInvariant() switch
        {
            "" or "all" => true,
            "pending" or "mypending" => IsPending(t),
            "complete" or "completed" => !IsPending(t),
            var w => Str(t, "RequestApprovalStatusCode").ToLowerInvariant() == w
        };

        static DateTime? ParseDate(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;
            foreach (var culture in new[] { CultureInfo.CurrentCulture, CultureInfo.InvariantCulture, CultureInfo.GetCultureInfo("en-GB") })
                if (DateTime.TryParse(s, culture, DateTimeStyles.None, out var d))
                    return d.Year <= 1 ? null : d.Date;
            return null;
        }

        static IEnumerable<JsonObject> TasksOf(ServerState s, User u) =>
            s.Tasks.Where(t => Long(t, "ApproverValue") == u.Id).OrderByDescending(t => Str(t, "RequestedDate"));

        static object SignInView(ServerState s, SignInRequest r) => new
        {
            UserName = s.FindUser(r.UserIdentifier ?? "")?.UserName ?? "", ApplicationID = r.Application, r.IPAddress, r.ClientType, r.Location,
            r.Country, FirebaseMessageID = (string)null, MFAMethod = r.Method, r.LoginTime, IsExpired = r.Expired, Status = r.Decision,
            loginSecret = r.LoginSecret, Token = (string)null, PageName = (string)null, IsNew = false, r.Id,
            ElapseTime = Math.Max(0, (int)(r.ExpiresAt - DateTime.Now).TotalSeconds)
        };

        static SignInRequest OpenRequest(ServerState s, Ctx c, string secret) =>
            s.SignIns.FirstOrDefault(r => r.LoginSecret == secret && (string.IsNullOrEmpty(r.UserIdentifier) || r.UserIdentifier == c.User.UserIdentifier));

        static IResult Decide(ServerState s, Ctx c, string decisionText, string secret)
        {
            var r = OpenRequest(s, c, secret);
            string decision = decisionText.StartsWith("Approve", StringComparison.OrdinalIgnoreCase) ? "Approved"
                : decisionText.StartsWith("Reject", StringComparison.OrdinalIgnoreCase) ? "Rejected" : null;
            if (r == null || decision == null)
                return Fail(c, "Invalid login request");
            if (r.Expired)
                return Fail(c, "Request Expired");
            if (r.Decision != "Pending")
                return Fail(c, "Request already " + r.Decision);
            r.UserIdentifier = c.User.UserIdentifier;
            r.Decision = decision;
            r.DecidedAt = DateTime.Now;
            return Ok(c, "Login request " + decision.ToLowerInvariant() + " successfully");
        }

        /// <summary>Records an approver's action in the task's approval chain: the entry waiting on someone takes the
        /// action; a delegation adds the entry now waiting on the delegate.</summary>
        static void Chain(ServerState s, JsonObject task, User u, string status, string remarks, Person delegate_ = null)
        {
            string key = Str(task, "RequestUserId");
            if (!s.Chains.TryGetValue(key, out var chain))
                s.Chains[key] = chain = new List<JsonObject>();
            var waiting = chain.LastOrDefault(e => Str(e, "Status") == "Pending");
            if (waiting == null)
                chain.Add(waiting = new JsonObject { ["Level"] = "L" + (chain.Count + 1), ["SequenceNumber"] = chain.Count + 1, ["Id"] = chain.Count + 1, ["CreatedDate"] = DateTime.Now, ["IsNew"] = false });
            waiting["ApproverName"] = u.DisplayName + " [" + u.UserName + "]";
            waiting["ApproverCode"] = u.UserName;
            waiting["Status"] = status;
            waiting["Remarks"] = remarks;
            waiting["ApprovedOn"] = DateTime.Now;
            string code = delegate_ == null ? null : s.Users.FirstOrDefault(x => x.Id == delegate_.Id)?.UserName ?? delegate_.Id.ToString();
            if (delegate_ != null)
                chain.Add(new JsonObject
                {
                    ["ApproverName"] = delegate_.Name + " [" + code + "]", ["ApproverRole"] = waiting["ApproverRole"]?.DeepClone(), ["ApproverCode"] = code,
                    ["ApprovedOn"] = null, ["Level"] = waiting["Level"]?.DeepClone(), ["Status"] = "Pending", ["Remarks"] = null, ["SequenceNumber"] = chain.Count + 1,
                    ["DelegationLevel"] = (waiting["DelegationLevel"] == null ? 0 : (int)waiting["DelegationLevel"]) + 1, ["CreatedDate"] = DateTime.Now, ["IsNew"] = true, ["Id"] = chain.Count + 1
                });
        }

        /// <summary>The tasks named in a sent TaskItemsModel list that wait on this user.</summary>
        static List<(JsonObject Task, string Comments)> SentTasks(ServerState s, Ctx c, string json) =>
            (JsonNode.Parse(json) as JsonArray ?? new JsonArray()).OfType<JsonObject>()
                .Select(i => (Task: TasksOf(s, c.User).FirstOrDefault(t => Long(t, "RequestApprovalId") == Long(i, "RequestApprovalId") && IsPending(t)), Comments: Str(i, "Comments")))
                .Where(x => x.Task != null).ToList();

        static object Ring(int id, string name, string color, int part, int total)
        {
            int pct = total == 0 ? 0 : part * 100 / total;
            return new { Name = name, CommandName = name.Replace(" ", ""), Count = total, Percentage = pct.ToString(), PercentageValue = pct, Notation = "%", Status = "Active", Color = color, IsNew = false, Id = id };
        }

        static readonly Dictionary<string, Func<ServerState, Ctx, IResult>> Actions = new()
        {
            // DeviceName|DeviceID|DeviceOS|userIdentifier|FirebaseToken|LoginOTP
            ["VerifyDevice"] = (s, c) =>
            {
                if (!c.User.MobileEnabled)
                    return Fail(c, "Mobile access is not enabled for this user. Please contact your administrator.");
                s.Devices.RemoveAll(d => d.DeviceID == c.Field(1));
                s.Devices.Add(new Device { DeviceName = c.Field(0), DeviceID = c.Field(1), DeviceOS = c.Field(2), UserIdentifier = c.User.UserIdentifier, FirebaseToken = c.Field(4), LoginOTP = c.Field(5) });
                return Ok(c, "Device registered successfully");
            },
            ["CheckMARCompleted"] = (s, c) => c.Device.State switch
            {
                "Confirmed" => Ok(c, "Registration completed"),
                "OTP Failed" => Answer(c, "Invalid", "OTP Failed"),
                "Declined" => Fail(c, "Registration declined"),
                _ => Answer(c, "Pending", "Waiting for the code on the registration screen")
            },
            ["PostTermsAccept"] = (s, c) => { c.User.TermsAccepted = c.Field(1) == "True"; return Ok(c, "Terms accepted"); },
            ["GetUserBasicInfo"] = (s, c) => Ok(c, "", Ser(c.User.BasicInfo)),
            ["GetUserContactDetails"] = (s, c) => Ok(c, "", Ser(c.User.ContactDetails)),
            ["GetUserOrgDetails"] = (s, c) => Ok(c, "", Ser(c.User.OrgDetails)),
            ["GetUserAccessData"] = (s, c) => Ok(c, "", Ser(c.User.Accesses)),
            // userName|accessId|userIdentifier|DeviceID
            ["GetUserEntitlements"] = (s, c) => c.User.Accesses.OfType<JsonObject>().Any(a => Str(a, "Id") == c.Field(1)) && s.Entitlements.TryGetValue(c.Field(1), out var list)
                ? Ok(c, "", Ser(list)) : Fail(c, "No entitlements found for this access"),
            ["GetAccountStatus"] = (s, c) =>
            {
                var last = s.SignIns.Where(r => r.UserIdentifier == c.User.UserIdentifier && r.Decision == "Approved").OrderBy(r => r.DecidedAt).LastOrDefault();
                return Ok(c, "", Ser(new
                {
                    LastLoginTime = last != null ? last.LoginTime.ToString("dd-MM-yyyy HH:mm:ss")
                        : DateTime.TryParse(c.User.LastLoginTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t.ToString("dd-MM-yyyy HH:mm:ss") : "-",
                    LastLoginIP = last?.IPAddress ?? c.User.LastLoginIP ?? "-",
                    MFAMethod = last?.Method ?? c.User.MFAMethod ?? "-",
                    AccountLocked = c.User.Locked.ToString()
                }));
            },
            ["GetNotificationStatus"] = (s, c) => Ok(c, "", Ser(new { NotificationCount = s.SignIns.Count(r => r.UserIdentifier == c.User.UserIdentifier && r.Decision == "Pending" && !r.Expired).ToString() })),
            // userName?mfaMethod?userIdentifier?DeviceID: the oldest request waiting for this user by that method;
            // the app reads any status but Success as "nothing waiting"
            ["CheckPushnotificationByUser"] = (s, c) =>
            {
                var r = s.SignIns.Where(x => x.UserIdentifier == c.User.UserIdentifier && x.Method == c.Field(1) && x.Decision == "Pending" && !x.Expired).OrderBy(x => x.LoginTime).FirstOrDefault();
                return r == null ? Fail(c, "No pending login request") : Ok(c, "", Ser(SignInView(s, r)));
            },
            ["GetDatabyLoginSecret"] = (s, c) =>
            {
                var r = OpenRequest(s, c, c.Field(1));
                return r == null || r.Decision != "Pending" || r.Expired ? Fail(c, "Invalid or expired login request") : Ok(c, "", Ser(SignInView(s, r)));
            },
            ["SaveUserbyloginsecret"] = (s, c) =>
            {
                var r = OpenRequest(s, c, c.Field(1));
                if (r == null)
                    return Fail(c, "Invalid login request");
                r.UserIdentifier = c.User.UserIdentifier;
                r.ScannedBy = c.User.UserName;
                return Ok(c, "User saved");
            },
            // userName?decision?loginSecret?userIdentifier?DeviceID
            ["LoginApproval"] = (s, c) => Decide(s, c, c.Field(1), c.Field(2)),
            ["UpdateApprovalStatebyLoginSecret"] = (s, c) => Decide(s, c, c.Field(1), c.Field(2)),
            // userName?old?new?userIdentifier?DeviceID
            ["ChangePassword"] = (s, c) =>
            {
                if (!string.Equals(c.Field(0), c.User.UserName, StringComparison.OrdinalIgnoreCase) || c.Field(1) != c.User.Password)
                    return Fail(c, "Old password is incorrect");
                c.User.Password = c.Field(2);
                return Ok(c, "Password changed successfully");
            },
            // userName?new?one-time code?userIdentifier?DeviceID
            ["ResetPassword"] = (s, c) =>
            {
                if (!string.Equals(c.Field(0), c.User.UserName, StringComparison.OrdinalIgnoreCase) || !c.User.CheckCode(c.Field(2)))
                    return Fail(c, "Invalid OTP");
                c.User.Password = c.Field(1);
                return Ok(c, "Password reset successfully");
            },
            // userName?one-time code?userIdentifier?DeviceID
            ["UnlockUser"] = (s, c) =>
            {
                if (!string.Equals(c.Field(0), c.User.UserName, StringComparison.OrdinalIgnoreCase) || !c.User.CheckCode(c.Field(1)))
                    return Fail(c, "Invalid OTP");
                c.User.Locked = false;
                return Ok(c, "Account unlocked successfully");
            },
            ["GetQuickDashboardProgress"] = (s, c) =>
            {
                var mine = TasksOf(s, c.User).ToList();
                var requested = s.Tasks.Where(t => Long(t, "RequesteeUserId") == c.User.Id).ToList();
                int delegated = s.Delegations.Count(d => d.FromUserId == c.User.Id);
                var signIns = s.SignIns.Where(r => r.UserIdentifier == c.User.UserIdentifier).ToList();
                return Ok(c, "", Ser(new[]
                {
                    Ring(1, "My Requests", "0078D7", requested.Count(t => !IsPending(t)), requested.Count),
                    Ring(2, "My Tasks", "2ECC71", mine.Count(t => !IsPending(t)), mine.Count),
                    Ring(3, "Delegations", "F39C12", delegated, delegated + mine.Count),
                    Ring(4, "Notifications", "9B59B6", signIns.Count(r => r.Decision != "Pending"), signIns.Count)
                }));
            },
            // userName?status?startIndex?endIndex?userIdentifier?DeviceID (end exclusive)
            ["GetMyTask"] = (s, c) =>
            {
                int start = int.TryParse(c.Field(2), out var a) ? a : 0, end = int.TryParse(c.Field(3), out var b) ? b : start + 10;
                return Ok(c, "", Ser(TasksOf(s, c.User).Where(t => StatusMatches(c.Field(1), t)).Skip(start).Take(Math.Max(0, end - start)).ToList()));
            },
            // userName?requestedBy?requestApprovalId?type?minDate?maxDate?status?start?end?userIdentifier?DeviceID
            ["TaskListFilter"] = (s, c) =>
            {
                DateTime? min = ParseDate(c.Field(4)), max = ParseDate(c.Field(5));
                int start = int.TryParse(c.Field(7), out var a) ? a : 0, end = int.TryParse(c.Field(8), out var b) ? b : 50;
                var found = TasksOf(s, c.User).Where(t => StatusMatches(c.Field(6), t)
                    && (c.Field(1) == "" || Str(t, "RequestFor").Contains(c.Field(1), StringComparison.OrdinalIgnoreCase))
                    && (c.Field(2) == "" || Str(t, "RequestApprovalId") == c.Field(2).Trim())
                    && (c.Field(3) == "" || Str(t, "RequestTypeCode").Contains(c.Field(3).Trim(), StringComparison.OrdinalIgnoreCase))
                    && (min == null || ParseDate(Str(t, "RequestedDate")) >= min)
                    && (max == null || ParseDate(Str(t, "RequestedDate")) <= max));
                return Ok(c, "", Ser(found.Skip(start).Take(Math.Max(0, end - start)).ToList()));
            },
            ["GetApprovalChainData"] = (s, c) => Ok(c, "", Ser(s.Chains.TryGetValue(c.Field(1), out var chain) ? chain : new List<JsonObject>())),
            // userName?"true"|"false"?JSON list of TaskItemsModel?userIdentifier?DeviceID
            ["TaskApproval"] = (s, c) =>
            {
                var tasks = SentTasks(s, c, c.Field(2));
                if (tasks.Count == 0)
                    return Fail(c, "No pending task found to update");
                string status = c.Field(1).Equals("true", StringComparison.OrdinalIgnoreCase) ? "Approved" : "Rejected";
                foreach (var (task, comments) in tasks)
                {
                    task["RequestApprovalStatusCode"] = status;
                    task["Comments"] = comments;
                    task["ActionTakenBy"] = c.User.DisplayName;
                    Chain(s, task, c.User, status, comments);
                }
                return Ok(c, tasks.Count + " task(s) " + status.ToLowerInvariant() + " successfully");
            },
            // userName?searchText?variant?userIdentifier?DeviceID: {id: name} of the people matching the search
            ["GetDelegateUserList"] = (s, c) =>
            {
                string search = c.Field(1).Replace("*", "").Trim();
                var people = s.Users.Where(u => u.Id != c.User.Id).Select(u => new Person { Id = u.Id, Name = u.DisplayName }).Concat(s.People)
                    .Where(p => search == "" || p.Name.Contains(search, StringComparison.OrdinalIgnoreCase));
                return Ok(c, "", Ser(people.ToDictionary(p => p.Id.ToString(), p => p.Name)));
            },
            // userName?delegateId?JSON list of TaskItemsModel?comments?userIdentifier?DeviceID
            ["CreateDelegationTask"] = (s, c) =>
            {
                long.TryParse(c.Field(1), out var toId);
                string name = toId == c.User.Id ? null : s.NameOf(toId);
                if (name == null)
                    return Fail(c, "Please select a user to delegate to");
                var tasks = SentTasks(s, c, c.Field(2));
                if (tasks.Count == 0)
                    return Fail(c, "No pending task found to delegate");
                foreach (var (task, comments) in tasks)
                {
                    Chain(s, task, c.User, "Delegated", c.Field(3), new Person { Id = toId, Name = name });
                    task["ApproverValue"] = toId;
                    task["Comments"] = c.Field(3);
                    s.Delegations.Add(new Delegation { TaskId = (int)Long(task, "RequestApprovalId"), FromUserId = c.User.Id, ToId = toId, Comments = c.Field(3), Date = DateTime.Now });
                }
                return Ok(c, tasks.Count + " task(s) delegated to " + name + " successfully");
            },
        };
    }
}
