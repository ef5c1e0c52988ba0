// Stands in for Plugin.Fingerprint: the sensor is a setting, the environment variable
// DRARIVIO_FINGERPRINT read at each call: unset or "match" = a sensor whose enrolled finger
// matches, "nomatch" = a sensor that does not match, "none" = no sensor.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint.Abstractions
{
    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }

        public string Reason { get; }

        public bool AllowAlternativeAuthentication { get; set; }
    }

    public enum FingerprintAuthenticationResultStatus
    {
        Succeeded,
        Failed,
        NotAvailable
    }

    public class FingerprintAuthenticationResult
    {
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;

        public FingerprintAuthenticationResultStatus Status { get; set; }
    }

    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);

        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);

        Task<FingerprintAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default);
    }
}

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        public static IFingerprint Current { get; } = new Sensor();

        // The activity that shows the prompt: nothing is shown here.
        public static void SetCurrentActivityResolver(Func<object> resolver)
        {
        }

        class Sensor : IFingerprint
        {
            static string Setting => Environment.GetEnvironmentVariable("DRARIVIO_FINGERPRINT") ?? "match";

            /// <summary>
            /// The allowAlternativeAuthentication argument is ignored here, while the plugin also
            /// counts a device PIN or pattern as available when it is true.
            /// </summary>
            public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) => Task.FromResult(Setting != "none");

            public async Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
            {
                // The prompt waits for a finger, as on the phone, before it answers.
                await Task.Delay(100, cancellationToken);
                var setting = Setting;
                // Unlike the plugin, which shows the system prompt, this stub only writes the
                // title, reason and setting to the console, and ignores
                // AllowAlternativeAuthentication.
                Console.WriteLine("FINGERPRINT " + authRequestConfig.Title + ": " + authRequestConfig.Reason + " -> " + setting);
                var status = setting == "none" ? FingerprintAuthenticationResultStatus.NotAvailable
                    : setting == "nomatch" ? FingerprintAuthenticationResultStatus.Failed
                    : FingerprintAuthenticationResultStatus.Succeeded;
                return new FingerprintAuthenticationResult { Status = status };
            }

            public Task<FingerprintAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default) =>
                AuthenticateAsync(new AuthenticationRequestConfiguration("", reason), cancellationToken);
        }
    }
}
