/*
 * Calls DrarivioService directly, with no page in between, after writing the encrypted preferences
 * that ScannedAs sets up. Each test builds a new service, which reads the url, user, device and
 * code from those preferences. The tests then compare the service's answers with what the admin
 * endpoint and State show on the server. The order matters: VerifyDevice registers the phone
 * before CheckMARCompleted or GetConfiguration can succeed.
 */
using System.Linq;
using Drarivio.Orca.Mobile.Service;
using Xamarin.Essentials;
using Xunit;

namespace Drarivio.Tests
{
    /// <summary>The server stand-in as DrarivioService calls it, with the settings a scanned QR leaves.</summary>
    public class ServerTests : PhoneTest
    {
        readonly EncryptDecrypt crypto = new EncryptDecrypt();

        void Store(string key, string value) => Preferences.Set(key, crypto.EncryptText(value));

        /// <summary>
        /// Writes the values through the app's own encryption, so the service can decrypt them.
        /// AB12CD is the code the server must receive before the registration completes.
        /// </summary>
        void ScannedAs(string userName, string userIdentifier, string deviceId)
        {
            Store("url", ServerUrl + "/NMobileService/v1/");
            Store("userName", userName);
            Store("userIdentifier", userIdentifier);
            Store("DeviceID", deviceId);
            Store("LoginOTP", "AB12CD");
        }

        [Fact]
        public void RegistrationCompletesOnceTheServerConfirmsTheCode()
        {
            ScannedAs("jdoe", "USR-1001", "phone-1");
            var service = new DrarivioService();
            Assert.True(service.ConnectivityCheck().Result);
            Assert.Equal("Success", service.VerifyDevice().Result.Status);
            // Before any confirmation arrives, the registration is not complete.
            Assert.NotEqual("Success", service.CheckMARCompleted().Result.Status);
            Admin("registrations/confirm", "{\"user\":\"jdoe\",\"code\":\"WRONG1\"}");
            // A wrong code reports "OTP Failed". The device can still verify again, and the right
            // code then completes the registration.
            Assert.Equal("OTP Failed", service.CheckMARCompleted().Result.ResponseMessage);
            Assert.Equal("Success", service.VerifyDevice().Result.Status);
            Admin("registrations/confirm", "{\"user\":\"jdoe\",\"code\":\"AB12CD\"}");
            Assert.Equal("Success", service.CheckMARCompleted().Result.Status);
            Assert.Equal("Confirmed", State.Devices.Single(d => d.DeviceID == "phone-1").State);
        }

        [Fact]
        public void ConfigurationOfAServerWithoutTheDefaultPathComesFromItsVersionedPath()
        {
            ScannedAs("jdoe", "USR-1001", "phone-1");
            var service = new DrarivioService();
            service.VerifyDevice().Wait();
            // The url now lacks the v1 segment, but with serverIP and serverPort also stored,
            // GetConfiguration still succeeds.
            Store("url", ServerUrl + "/NMobileService/");
            Store("serverIP", "http://127.0.0.1");
            Store("serverPort", new System.Uri(ServerUrl).Port.ToString());
            Assert.Equal("Success", service.GetConfiguration().Result.Status);
        }

        [Fact]
        public void UnknownPhoneIsUnauthorized()
        {
            // The server has never seen this device ID, so even a valid user gets Unauthorized.
            ScannedAs("jdoe", "USR-1001", "never-registered");
            Assert.Equal("Unauthorized", new DrarivioService().GetUserBasicInfo().Result.Status);
        }
    }
}
