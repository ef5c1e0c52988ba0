// What every test of the app starts from: a fresh phone (its own Preferences folder, nothing in front of the
// camera, a matching finger), the server stand-in on a loopback port, and the app's console (alerts, toasts).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Drarivio.Orca.Mobile;
using Drarivio.Orca.Mobile.Droid;
using Host;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using NMobileService;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Drarivio.Tests
{
    public abstract class PhoneTest : IDisposable
    {
        static readonly StringBuilder Output = new StringBuilder();
        static readonly TextWriter Screen = Console.Out;

        protected readonly WebApplication Server;
        protected readonly ServerState State;
        protected readonly string ServerUrl;

        protected PhoneTest()
        {
            lock (Output)
                Output.Clear();
            Console.SetOut(TextWriter.Synchronized(new Tee()));
            Environment.SetEnvironmentVariable("DRARIVIO_PREFS", Directory.CreateTempSubdirectory("drarivio-test").FullName);
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", null);
            Environment.SetEnvironmentVariable("DRARIVIO_FINGERPRINT", null);
            Server = NMobileServer.StartAsync("http://127.0.0.1:0").GetAwaiter().GetResult();
            State = Server.Services.GetRequiredService<ServerState>();
            ServerUrl = Server.Urls.First();
        }

        public virtual void Dispose()
        {
            while (PopupNavigation.PopupStack.Count > 0)
                PopupNavigation.RemovePageAsync(PopupNavigation.PopupStack[0]).Wait();
            Server.StopAsync().Wait();
        }

        /// <summary>All the app and the stand-ins printed since the test began (alerts, toasts, launches).</summary>
        protected static string Printed()
        {
            lock (Output)
                return Output.ToString();
        }

        protected static void WaitUntil(Func<bool> condition, string what, int seconds = 15)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("waited for " + what + "\n" + Printed());
                Thread.Sleep(50);
            }
        }

        protected static void WaitForPrinted(string text, int seconds = 15) => WaitUntil(() => Printed().Contains(text), text, seconds);

        protected static T WaitFor<T>(int seconds = 15) where T : Page
        {
            WaitUntil(() => Phone.CurrentPage() is T, typeof(T).Name, seconds);
            return (T)Phone.CurrentPage();
        }

        /// <summary>Waits until a page of type T is on screen, itself or as the container of the current page.</summary>
        protected static T WaitForShown<T>(int seconds = 15) where T : Page
        {
            WaitUntil(() => Phone.Pages().OfType<T>().Any(), typeof(T).Name, seconds);
            return Phone.Pages().OfType<T>().First();
        }

        protected static MainActivity Start(params string[] extras) => Phone.Start<MainActivity>(extras);

        /// <summary>The new-format configuration QR of a seed user, pointing at this test's server.</summary>
        protected string ConfigurationQR(string userName = "jdoe")
        {
            var port = new Uri(ServerUrl).Port.ToString();
            return State.Users.First(u => u.UserName == userName).ConfigurationQR.Replace("\"5080\"", "\"" + port + "\"");
        }

        /// <summary>Registers the phone as a person does: scan the configuration QR, read the code the app shows,
        /// confirm it on the server, then accept the terms; ends on HomePage.</summary>
        protected HomePage Register(string userName = "jdoe")
        {
            Start();
            var page = WaitFor<LoginPage>();
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", ConfigurationQR(userName));
            Phone.Tap("Scan_Button");
            WaitForPrinted("Please Enter the OTP: ");
            Environment.SetEnvironmentVariable("DRARIVIO_CAMERA", null);
            var code = Printed().Split("Please Enter the OTP: ")[1].Split(' ')[0];
            Admin("registrations/confirm", "{\"user\":\"" + userName + "\",\"code\":\"" + code + "\"}");
            WaitUntil(() => page.FindByName<Button>("Login_Button").IsVisible && Phone.CurrentPage() == page, "Login_Button");
            Phone.Tap("Login_Button");
            WaitFor<LicensePage>();
            Phone.Tap("AcceptButton");
            return WaitForShown<HomePage>();
        }

        /// <summary>A server-side action (what a person does on the server's screens); answers its body.</summary>
        protected string Admin(string route, string json = null)
        {
            using var client = new HttpClient();
            var answer = json == null ? client.GetAsync(ServerUrl + "/admin/" + route).Result
                : client.PostAsync(ServerUrl + "/admin/" + route, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            return answer.Content.ReadAsStringAsync().Result;
        }

        /// <summary>stubs/Host in its own process on this phone's Preferences and camera (for what ends the app's
        /// process), fed these commands with its input kept open.</summary>
        protected static (Process Host, Task<string[]> Output) StartHost(string commands, params string[] extras)
        {
            var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
            foreach (var extra in extras)
                info.ArgumentList.Add(extra);
            var host = Process.Start(info);
            var output = Task.WhenAll(host.StandardOutput.ReadToEndAsync(), host.StandardError.ReadToEndAsync());
            host.StandardInput.Write(commands);
            host.StandardInput.Flush();
            return (host, output);
        }

        /// <summary>Its output, once it has ended by itself within the seconds given without an unhandled exception.</summary>
        protected static string Ended((Process Host, Task<string[]> Output) run, int seconds = 30)
        {
            using var host = run.Host;
            var ended = host.WaitForExit(seconds * 1000);
            if (!ended)
                host.Kill();
            host.WaitForExit();
            var text = string.Concat(run.Output.Result);
            Assert.True(ended && !text.Contains("Unhandled exception"), text);
            return text;
        }

        class Tee : TextWriter
        {
            public override Encoding Encoding => Encoding.UTF8;

            public override void Write(char value)
            {
                lock (Output)
                    Output.Append(value);
                Screen.Write(value);
            }
        }
    }
}
