/*
 * Sends the mobile app's requests to its server and turns each reply into a ResponseData or a
 * bool. A typical public method reads the server url and the caller's identity values from
 * Xamarin.Essentials Preferences and decrypts each through EncryptDecrypt. It packs them with its
 * arguments into the details string of a RequestData, gets a fresh HttpClient with identity
 * headers from CreateHttpClient, and sends a GET or a POST to a named action. A 401 reply becomes
 * a fixed "Unauthorized" result and other replies are deserialized from JSON, while the Status of
 * the exception fallback depends on the method. The three bool checks instead reuse the client
 * field, which GetConfiguration replaces, so calling GetConfiguration first changes the client
 * those checks run on.
 */
using Drarivio.Orca.Mobile.Data;
using Drarivio.Orca.Mobile.Service;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Drarivio.Orca.Mobile.Service
{
    /// <summary>
    /// Holds two pieces of per-instance state, the shared client and the decryptor, so separate
    /// instances of this class do not share a client. Only the three bool checks and
    /// GetConfiguration touch the client field. Every other method builds a throwaway client
    /// through CreateHttpClient and leaves the field as it was.
    /// </summary>
    public class DrarivioService : IDrarivioService
    {
        /// <summary>
        /// Shared client used by the three connection checks. GetConfiguration also overwrites it
        /// through its out argument, so those checks then run on the instance GetConfiguration
        /// built.
        /// </summary>
        private HttpClient client = new HttpClient();
        /// <summary>
        /// One decryptor reused by the instance methods to turn each stored Preferences value back
        /// into plain text before it is sent. CreateHttpClient is static and cannot reach this
        /// field, which is why it makes its own EncryptDecrypt.
        /// </summary>
        private EncryptDecrypt encryptdecrypt = new EncryptDecrypt();

        /// <summary>
        /// Builds a new HttpClient for each call, with a 30 second timeout and url as BaseAddress.
        /// The relative action name passed to GetAsync or PostAsync is resolved against url. Under
        /// standard Uri rules, the stored url needs a trailing slash or its last path segment is
        /// replaced. A null requestData gives null content. Otherwise the request is serialized to
        /// a UTF-8 JSON body.
        /// </summary>
        private static void CreateHttpClient(RequestData requestData, string url, out HttpClient httpClient, out StringContent httpContent)
        {
            // A local decryptor for this call only, because a static method has no access to the
            // instance field encryptdecrypt. It decrypts the three header values read at the end
            // of this method.
            Service.EncryptDecrypt EncryptDecrypt = new EncryptDecrypt();
            // A new client on each call means the headers added below start from an empty set, so
            // unlike the shared client no Remove step is needed before each Add.
            httpClient = new HttpClient();
            // requestData decides whether a body exists. Both out parameters must be assigned
            // before the method returns, and the else branch does that for httpContent with null.
            if (requestData != null)
            {
                // Newtonsoft serializes the whole RequestData object with default settings, so the
                // body carries the details string under its member name together with any other
                // public members RequestData has.
                string sendJsonObject = JsonConvert.SerializeObject(requestData);
                // The encoding and media type passed here become the Content-Type of the body,
                // application/json with a utf-8 charset, which is what the server sees on each
                // POST.
                httpContent = new StringContent(sendJsonObject, Encoding.GetEncoding("utf-8"), "application/json");
            }
            else
            {
                httpContent = null;
            }
            // The TimeSpan arguments are hours, minutes and seconds, so this is 30 seconds. A
            // request that runs longer ends with an exception, which every caller catches and maps
            // to its own failure result.
            httpClient.Timeout = new TimeSpan(0, 0, 30);
            // new Uri throws when the decrypted text cannot be parsed as an absolute URI. Every
            // caller calls this method inside its try block, so that exception ends in the
            // caller's failure result rather than escaping. Relative actions resolve like this: a
            // base whose path ends in /svc/api/ plus GetUserBasicInfo gives
            // /svc/api/GetUserBasicInfo, while a base ending in /svc/api gives
            // /svc/GetUserBasicInfo.
            httpClient.BaseAddress = new Uri(url);
            // Clear runs before Add so the Accept header holds exactly one value,
            // application/json, which matches the bodies that callers hand to JsonConvert.
            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            // The server reads these three identity headers on every request. Each value is
            // decrypted from Preferences at the moment the client is built, so a change to the
            // stored user or device takes effect on the next call.
            httpClient.DefaultRequestHeaders.Add("UserKeyIdentifier", EncryptDecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")));
            // Add validates each value against header syntax. A decrypted value that the rules
            // reject throws here, and the caller's try turns that into its failure result.
            httpClient.DefaultRequestHeaders.Add("DeviceKeyIdentifier", EncryptDecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
            // When a key is missing, Preferences.Get returns the default passed to it, and that
            // default goes through DecryptText in the same way as a stored value before it becomes
            // the header.
            httpClient.DefaultRequestHeaders.Add("UserName", EncryptDecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")));
        }

        /// <summary>
        /// Returns true only when CheckConnection answers 200 OK. Any other status, a timeout or an
        /// unreachable host all give false, so false does not by itself mean the network is down.
        /// </summary>
        public async Task<bool> ConnectivityCheck()
        {
            string url = "";
            RequestData request = new RequestData();
            // The stored url is expected to end in a separator, because "CheckConnection" is
            // appended with plain string concatenation.
            url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0")) + "CheckConnection";
            // Header setup and the request both sit inside this try, so a header value that fails
            // validation, a timeout and an unreachable host all end in the same swallowed catch.
            // The returned task then completes with false instead of carrying the exception.
            try
            {
                // DefaultRequestHeaders.Add appends rather than replaces. Without these Remove
                // calls, the shared client would collect one more value per header on every call.
                client.DefaultRequestHeaders.Remove("UserKeyIdentifier");
                client.DefaultRequestHeaders.Remove("DeviceKeyIdentifier");
                client.DefaultRequestHeaders.Remove("UserName");
                client.DefaultRequestHeaders.Add("UserKeyIdentifier", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")));
                client.DefaultRequestHeaders.Add("DeviceKeyIdentifier", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
                client.DefaultRequestHeaders.Add("UserName", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")));
                // The url is absolute, so the client's BaseAddress plays no part. The wait is
                // bounded by the shared client's Timeout: the HttpClient default of 100 seconds
                // for the instance this field starts with, or 30 seconds once GetConfiguration has
                // swapped in its own client.
                HttpResponseMessage response = await client.GetAsync(url);
                // Only an exact 200 counts. A 204, a 401 or any 5xx all fall through to false.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;
                // For example, a 401 reply gives false here, while CheckConnectionUnauthorised
                // returns true for that same reply.
                return false;
            }
            catch (Exception) { }
            // Reached only after the catch, because both branches inside the try return.
            return false;
        }

        /// <summary>
        /// Inverse test of CheckConnection: returns true only when the server answers 401
        /// Unauthorized. A network failure gives false, the same as an authorised 200.
        /// </summary>
        public async Task<bool> CheckConnectionUnauthorised()
        {
            string url = "";
            // Reads the same endpoint as ConnectivityCheck. Calling both sends two requests, and
            // together they separate the outcomes: 200 gives true and false, 401 gives false and
            // true, and anything else, including an exception, gives false and false.
            url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0")) + "CheckConnection";
            // As in ConnectivityCheck, the try covers header setup as well as the request, so a
            // header value that fails validation also yields false.
            try
            {
                // Same remove-then-add as in ConnectivityCheck, because this shares the same
                // long-lived client.
                client.DefaultRequestHeaders.Remove("UserKeyIdentifier");
                client.DefaultRequestHeaders.Remove("DeviceKeyIdentifier");
                client.DefaultRequestHeaders.Remove("UserName");
                client.DefaultRequestHeaders.Add("UserKeyIdentifier", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")));
                client.DefaultRequestHeaders.Add("DeviceKeyIdentifier", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
                client.DefaultRequestHeaders.Add("UserName", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")));
                // The absolute url bypasses BaseAddress, and the timeout is whichever one the
                // client field carries at the time of the call.
                HttpResponseMessage response = await client.GetAsync(url);
                // Only 401 is compared. A 403 Forbidden, for example, returns false.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    return true;
                return false;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Returns true only on a 401 from the CheckUnauthorised endpoint. Exceptions and every
        /// other status give false.
        /// </summary>
        public async Task<bool> CheckUnauthorised()
        {
            string url = "";
            RequestData request = new RequestData();
            // Targets the CheckUnauthorised action rather than CheckConnection. The name is
            // concatenated directly onto the decrypted url, so the stored value needs its trailing
            // separator here too.
            url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0")) + "CheckUnauthorised";
            try
            {
                // Headers are reset on the shared client for the same reason as in
                // ConnectivityCheck.
                client.DefaultRequestHeaders.Remove("UserKeyIdentifier");
                client.DefaultRequestHeaders.Remove("DeviceKeyIdentifier");
                client.DefaultRequestHeaders.Remove("UserName");
                client.DefaultRequestHeaders.Add("UserKeyIdentifier", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")));
                client.DefaultRequestHeaders.Add("DeviceKeyIdentifier", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
                client.DefaultRequestHeaders.Add("UserName", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")));
                // Uses the shared client, so its timeout depends on whether GetConfiguration has
                // already replaced the field.
                HttpResponseMessage response = await client.GetAsync(url);
                // A 401 is the only true result. An exception, a 200 or a 404 from a missing
                // endpoint all return false.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    return true;
                return false;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Fetches the user's one-time-code data with a GET. The user name goes into the query
        /// string. The relative action paths used elsewhere in this class are not used here.
        /// </summary>
        public async Task<ResponseData> GetUserTOTP()
        {
            RequestData request = new RequestData();
            // baseUrl becomes the client's BaseAddress, while the absolute query url built from it
            // is what GetAsync receives. For a stored user name "a b&c", the query part becomes
            // getUserTOTP/?username=a%20b%26c.
            string baseUrl = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // The user name is URL-encoded into the query, so it reaches the server exactly as
            // stored.
            string url = baseUrl + "getUserTOTP/?username=" + Uri.EscapeDataString(encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")));
            // Pipe-separated order is userName|userIdentifier|DeviceID. Other methods use this
            // same three-field layout.
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")), 
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")), 
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            // The try begins only after the url and details are built. An exception while reading
            // or decrypting Preferences above is not caught here, and the returned task ends with
            // that exception instead of the empty-status result.
            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                // The client is local to this call, so the shared field used by the bool checks is
                // left unchanged.
                CreateHttpClient(request, baseUrl, out httpClient, out httpContent);

                // .Result waits synchronously for the response inside this async method, so the
                // caller's thread is held for up to the 30 second timeout.
                HttpResponseMessage response = httpClient.GetAsync(url).Result;
                // The 401 test runs before the body is read, so the body of a 401 reply is not
                // parsed.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // Callers recognise this exact Status text to force a logout. Keep it
                    // identical in every method.
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                // Every status other than 401 reaches this line, so a 404 or 500 body is parsed
                // the same way as a success. A body that is not valid JSON for ResponseData throws
                // and falls to the catch. A body that is the JSON literal null returns null to the
                // caller.
                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            // On any failure the result has empty Status and ResponseMessage rather than null, so
            // callers can read the fields without a null check.
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Loads server configuration. It is the only call that falls back to version-specific
        /// paths.
        /// </summary>
        public async Task<ResponseData> GetConfiguration()
        {
            // Unlike most methods here, the try also encloses the Preferences reads and the
            // details build. An exception from any step, including decryption or any of the
            // version attempts, becomes the empty-status result.
            try
            {
                RequestData request = new RequestData();

                // This url is the base for the relative action below, so it needs the trailing
                // slash described on CreateHttpClient. The version fallback builds its base from
                // other keys and does not use this value.
                string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
                // A relative name resolved against url through BaseAddress, unlike the bool
                // checks, which concatenate the endpoint onto the url themselves.
                string action = "GetConfiguration";
                // Example: user name u, identifier i and device d give u|i|d. A value that itself
                // contains a pipe would add a field the server counts.
                request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

                StringContent httpContent;
                // Passing the field client as the out argument replaces the shared client with
                // this newly configured one.
                CreateHttpClient(request, url, out client, out httpContent);
                // A GET on the newly stored shared client. Any later bool check now runs on this
                // instance with its 30 second timeout. Those checks remove and add again the
                // identity headers that CreateHttpClient put on it.
                HttpResponseMessage response = client.GetAsync(action).Result;
                // 401 is tested before the 404 fallback, so an Unauthorized reply on the default
                // path ends the call without trying any version.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }
                // Starts as null, so the ResponseData == null test in the next condition is always
                // true at that point.
                Data.ResponseData ResponseData = null;
                // The version fallback runs only when the default path returns 404 and no
                // apiVersion has been stored. Once an apiVersion is saved, a 404 body is
                // deserialized as is.
                if (response.StatusCode == System.Net.HttpStatusCode.NotFound && ResponseData == null && string.IsNullOrEmpty(encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("apiVersion", ""))))
                {
                    // Versions are tried in the order v1, v2, v3. Each later version is tried only
                    // when the earlier one returned null. A non-null result stops the chain,
                    // including an "Unauthorized" or empty-status object.
                    ResponseData = await GetConfigforDifferentVersion("v1");
                    // Example: v1 throws or its body is the JSON literal null, so this returns
                    // null and v2 is tried. If v2 answers with any JSON object, v3 is skipped and
                    // v2's result is returned.
                    if(ResponseData == null)
                        ResponseData = await GetConfigforDifferentVersion("v2");
                    // v3 is reached only when both v1 and v2 came back null.
                    if (ResponseData == null)
                        ResponseData = await GetConfigforDifferentVersion("v3");
                    
                    // If all three versions give null, execution falls through and deserializes
                    // the original 404 body.
                    if (ResponseData != null)
                        return ResponseData; 
                }
                // Reached for any status other than 401 when the fallback did not run, and also
                // after a fallback in which all three versions returned null. In that last case a
                // 404 body is parsed here.
                ResponseData = JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
                // This can be null when the body is the JSON literal null, because only the catch
                // below substitutes an object.
                return ResponseData;
            }
            catch (Exception)
            {
                // Any exception, including one raised while trying the fallback versions, gives an
                // empty-status result.
                return (new Data.ResponseData { Status = "", ResponseMessage = "" });
            }
        }
        /// <summary>
        /// Requests GetConfiguration under a given API version segment. The base is built from
        /// serverIP and serverPort rather than the stored url, and ends in a slash so the action
        /// is resolved under the version.
        /// </summary>
        public async Task<ResponseData> GetConfigforDifferentVersion(string apiversion)
        {
            RequestData request = new RequestData();

            // Example: serverIP S, serverPort P and apiversion v2 give S:P/NMobileService/v2/, so
            // the action resolves to S:P/NMobileService/v2/GetConfiguration.
            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("serverIP", "0.0.0.0")) + ":" + encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("serverPort", "")) + "/NMobileService/" + apiversion + "/";
            // Same action name as the default path in GetConfiguration, so only the version
            // segment in the base changes between attempts.
            string action = "GetConfiguration";
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            // This try starts after the Preferences reads, so an exception while decrypting those
            // values escapes instead of returning null. GetConfiguration awaits this call inside
            // its own try, which then turns that exception into the empty-status result and tries
            // no further versions.
            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                // A local client, so trying versions does not replace the shared field that
                // GetConfiguration set just before.
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Each attempt can wait up to the 30 second timeout. The default path plus three
                // failing attempts is four requests, up to about two minutes before
                // GetConfiguration returns.
                HttpResponseMessage response = httpClient.GetAsync(action).Result;
                // A 401 here returns a non-null object, which makes GetConfiguration stop trying
                // further versions.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }
                // A 404 or 500 reply with a JSON object body also yields a non-null object and
                // ends the chain at this version. A non-JSON body throws and returns null from the
                // catch, which lets the next version run.
                Data.ResponseData ResponseData = JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
                // Nothing in this class writes to Preferences, so a version that succeeds is not
                // stored as apiVersion. A later GetConfiguration goes through the same fallback
                // under the same conditions.
                return ResponseData;
            }
            catch (Exception)
            {
                // Returns null on failure, so GetConfiguration moves on to the next version.
                return null;
            }
        }
        /// <summary>
        /// The profile reads from here on POST the JSON body to a named action under the stored
        /// url. They share the same 401 handling and empty-status fallback.
        /// </summary>
        public async Task<ResponseData> GetUserBasicInfo()
        {
            RequestData request = new RequestData();
            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // The action name alone selects the server operation. GetUserContactDetails,
            // GetUserOrgDetails, GetAccountStatus, GetNotificationStatus and GetUserAccessData
            // send a details string built the same way as this one and differ only in this name.
            string action = "GetUserBasicInfo";
            // Built before the try, so a decryption failure here ends the returned task with an
            // exception rather than producing the empty-status result.
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // The POST body is the serialized RequestData. The details string is the only
                // field set here.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                // The Unauthorized object carries a fixed message, so the body the server sent
                // with its 401 is not passed on.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                // A 2xx body and an error body are parsed the same way. Callers tell them apart
                // only through the fields the server puts in the JSON.
                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            // Reached only when the catch ran, because each path through the try returns.
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Same request shape and result handling as GetUserBasicInfo. Only the action name
        /// differs.
        /// </summary>
        public async Task<ResponseData> GetUserContactDetails()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetUserContactDetails";
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // With a stored url whose path ends in /svc/api/, this POST goes to
                // /svc/api/GetUserContactDetails.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Same three-field body and result handling as GetUserBasicInfo, posted to
        /// GetUserOrgDetails.
        /// </summary>
        public async Task<ResponseData> GetUserOrgDetails()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetUserOrgDetails";
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // PostAsync also sends the Accept header and the three identity headers set by
                // CreateHttpClient. The server therefore receives the user name both in the
                // UserName header and as the first details field.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Same three-field body and result handling as GetUserBasicInfo, posted to
        /// GetAccountStatus.
        /// </summary>
        public async Task<ResponseData> GetAccountStatus()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetAccountStatus";
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // .Result blocks until the POST completes or the 30 second timeout fires. Because
                // the method contains no await, the Task it returns is already completed when the
                // caller gets it.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            // An exception gives empty Status here, unlike the "Fail" result of the password,
            // unlock and CheckMARCompleted calls.
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Same three-field body and result handling as GetUserBasicInfo, posted to
        /// GetNotificationStatus.
        /// </summary>
        public async Task<ResponseData> GetNotificationStatus()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetNotificationStatus";
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Posts to GetNotificationStatus under the stored url, resolved through
                // BaseAddress.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            // Empty Status and ResponseMessage look the same as a server reply that sent both as
            // empty strings, so the two cannot be told apart from the result alone.
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Same three-field body and result handling as GetUserBasicInfo, posted to
        /// GetUserAccessData.
        /// </summary>
        public async Task<ResponseData> GetUserAccessData()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetUserAccessData";
            request.details = String.Format("{0}|{1}|{2}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // A non-401 error status still reaches the deserialize step below, not the catch.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Like the other profile reads, but it adds the id stored under profileSelctedListItemID,
        /// so the result depends on that stored value as well as on the user.
        /// </summary>
        public async Task<ResponseData> GetUserEntitlements()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetUserEntitlements";
            // Four fields, with the selected profile list item id second:
            // userName|profileSelctedListItemID|userIdentifier|DeviceID.
            request.details = String.Format("{0}|{1}|{2}|{3}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("profileSelctedListItemID", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            // Example: user name u, stored item id p, identifier i and device d give u|p|i|d.
            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Sends the user's answer to a login request, tied to the login secret saved in
        /// Preferences.
        /// </summary>
        public async Task<ResponseData> LoginApproval(string ApprovalText)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // Posts to LoginApproval. This is the stored-secret counterpart of
            // UpdateApprovalStatebyLoginSecret, which takes the secret as an argument.
            string action = "LoginApproval";

            // This method and the password and unlock calls separate fields with the literal
            // "?.......?" instead of "|". Field order is positional and must match what the server
            // expects. Example: "alice?.......?Approve?.......?s1?.......?u1?.......?d1".
            string data = string.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")), ApprovalText,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("LastLoginSecret", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
            // The joined text is UTF-8 encoded and then Base64 encoded. This keeps separators and
            // any non-ASCII characters intact inside the JSON string.
            byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(data);
            // Example: the two characters ab are the bytes 0x61 0x62 and encode as YWI=. Base64
            // output uses only letters, digits, plus, slash and equals, so the encoded text
            // carries no separator, and the fields come back only after decoding.
            request.details = System.Convert.ToBase64String(dataBytes);

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Posts the Base64 details in the JSON body, with the identity headers alongside.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            // Like the profile reads, an exception here gives empty Status rather than "Fail".
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }
    
        /// <summary>
        /// Registers or verifies this device. It is the only call here that sends no user name in
        /// details.
        /// </summary>
        public async Task<ResponseData> VerifyDevice()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // Posts to VerifyDevice under the stored url.
            string action = "VerifyDevice";
            // Six pipe-separated fields in this order:
            // DeviceName|DeviceID|DeviceOS|userIdentifier|FirebaseToken|LoginOTP.
            request.details = String.Format("{0}|{1}|{2}|{3}|{4}|{5}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceName", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceOS", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("FirebaseToken", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("LoginOTP", "unknown")));

            // Example: device name n, device id d, OS o, identifier i, token t and code c give
            // n|d|o|i|t|c.
            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // The device id travels twice, once in the DeviceKeyIdentifier header and once as
                // the second details field.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// The second field is fixed, so this call sends no value other than True in that position.
        /// </summary>
        public async Task<ResponseData> PostTermsAccept()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "PostTermsAccept";
            // The literal true is formatted by String.Format as "True", so the server receives
            // "name|True|id|device".
            request.details = String.Format("{0}|{1}|{2}|{3}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                true,
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Same POST and 401 handling as the other pipe-separated calls.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Unlike the read methods, an exception here returns Status "Fail" with a network message.
        /// Callers can show this to the user directly.
        /// </summary>
        public async Task<ResponseData> ChangePasswordAsync(string userName, string oldPassword, string newPassword)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // Posts to ChangePassword. The user name comes from the argument rather than
            // Preferences, so it can differ from the UserName header that CreateHttpClient adds.
            string action = "ChangePassword";

            // The old and new passwords are sent in plain text inside the Base64 payload. The
            // Base64 step is only encoding, and any confidentiality depends on the transport.
            string data = string.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}",
                    userName, oldPassword, newPassword,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
            // Example: user u, old password o, new password n, identifier i and device d give
            // u?.......?o?.......?n?.......?i?.......?d before encoding.
            byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(data);
            request.details = System.Convert.ToBase64String(dataBytes);

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                // No fallback return follows the try, because both the try and the catch return.
                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { return new Data.ResponseData { Status = "Fail", ResponseMessage = "Please check network connection." }; }
        }

        /// <summary>
        /// Resets a password with no old password. Exceptions give Status "Fail", the same as
        /// ChangePassword.
        /// </summary>
        public async Task<ResponseData> ResetPasswordAsync(string userName, string newPassword, string otp)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // Posts to ResetPassword. The field order is user name, new password, code,
            // identifier, then device.
            string action = "ResetPassword";

            // The third field is the one-time code, in the five-field layout of ChangePassword's.
            string data = string.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}",
                    userName, newPassword, otp,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
            // Example: user u, new password n and code 123456 give
            // u?.......?n?.......?123456?.......?i?.......?d before UTF-8 and Base64 encoding.
            byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(data);
            request.details = System.Convert.ToBase64String(dataBytes);

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
                // The text mentions the network, but any exception lands here, including a JSON
                // parse error or a base url that cannot be parsed.
                return (new ResponseData() { Status = "Fail", ResponseMessage = "Please check network connection." });
            }
        }

        /// <summary>
        /// Unlocks an account with a one-time code. Four fields, Base64 encoded like the password
        /// calls.
        /// </summary>
        public async Task<ResponseData> UnlockUserAsync(string userName, string otp)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "UnlockUser";

            // Example: user u and code 123456 with identifier i and device d give
            // u?.......?123456?.......?i?.......?d.
            string data = string.Format("{0}?.......?{1}?.......?{2}?.......?{3}",
                    userName, otp,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));
            byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(data);
            // Same UTF-8 then Base64 step as the password calls, so the code and name arrive as
            // one encoded field.
            request.details = System.Convert.ToBase64String(dataBytes);

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { return new Data.ResponseData { Status = "Fail", ResponseMessage = "Please check network connection." }; }
        }

        /// <summary>
        /// Sends only the user and device identifiers, with no user name. An exception gives Status
        /// "Fail".
        /// </summary>
        public async Task<ResponseData> CheckMARCompleted()
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "CheckMARCompleted";
            // Example: identifier i and device d give i|d. The user name travels only in the
            // UserName header.
            request.details = String.Format("{0}|{1}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
                // Any exception gives "Fail", in the same shape as the password calls.
                return new ResponseData() { Status = "Fail", ResponseMessage = "Please check network connection." };
            }
        }

        /// <summary>
        /// Posts mfaMethod with the user's identity to CheckPushnotificationByUser, an action name
        /// spelled differently from the method name.
        /// </summary>
        public async Task<ResponseData> CheckPushNotificationData(string mfaMethod)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "CheckPushnotificationByUser";
            // Uses the "?.......?" separator but is not Base64 encoded. Any mfaMethod value
            // containing that separator would shift the fields the server sees.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")), 
                mfaMethod,
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Sent as plain separated text inside the JSON body, with no Base64 step.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            // An exception here gives empty Status, not the "Fail" of the Base64 calls that share
            // this separator.
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Approves or rejects the login identified by the secret passed in, rather than the one
        /// stored as LastLoginSecret as in LoginApproval.
        /// </summary>
        public async Task<ResponseData> UpdateApprovalStatebyLoginSecret(string approvalText, string loginsecret)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // Posts to UpdateApprovalStatebyLoginSecret under the stored url.
            string action = "UpdateApprovalStatebyLoginSecret";

            // Sent as plain separated text, not Base64, even though it carries the login secret.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")), approvalText,
                    loginsecret,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            // Example: user u, approval text A, secret s, identifier i and device d give
            // u?.......?A?.......?s?.......?i?.......?d, sent as is.
            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Four fields with the caller's login secret second. The stored LastLoginSecret is not
        /// read here.
        /// </summary>
        public async Task<ResponseData> GetDatabyLoginSecret(string loginsecret)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetDatabyLoginSecret";

            // Example: secret s gives u?.......?s?.......?i?.......?d. String.Format writes a null
            // secret as an empty field.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    loginsecret,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// For the same secret, this sends exactly the same details as GetDatabyLoginSecret. Only
        /// the action name differs.
        /// </summary>
        public async Task<ResponseData> SaveUserbyloginsecret(string loginsecret)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "SaveUserbyloginsecret";

            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    loginsecret,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Same POST, 401 handling and empty-status fallback as GetDatabyLoginSecret.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// index is formatted as a decimal number in the second field.
        /// </summary>
        public async Task<ResponseData> GetQuickDashboardProgress(int index)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetQuickDashboardProgress";

            // Example: index 3 gives u?.......?3?.......?i?.......?d.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    index,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Posts to GetQuickDashboardProgress. Any exception yields the empty-status result
                // below.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// startIndex and endIndex are passed through unchecked. Range meaning and bounds are left
        /// to the server.
        /// </summary>
        public async Task<ResponseData> GetTaskList(string status, int startIndex, int endIndex)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // The server action is GetMyTask, not a name matching the method.
            string action = "GetMyTask";

            // Example: status Pending, start 0 and end 20 give
            // u?.......?Pending?.......?0?.......?20?.......?i?.......?d. status is inserted as
            // text without escaping.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}?.......?{5}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    status, startIndex, endIndex,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Filters the task list. Empty strings stand for "no filter" on the date fields.
        /// </summary>
        public async Task<ResponseData> GetFilterListItems(string status, string requested, string requestApprovalId, string Type, string minDate, string maxDate)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            // Posts to TaskListFilter.
            string action = "TaskListFilter";

            // Treats the default DateTime text as "no date". It matches only that exact formatting
            // (en-US style DateTime.MinValue.ToString()), so the same value formatted under
            // another culture is sent unchanged.
            if (minDate == "1/1/0001 12:00:00 AM")
                minDate = string.Empty;
            // Each date is checked on its own, so one bound can be cleared while the other is
            // still sent.
            if (maxDate == "1/1/0001 12:00:00 AM")
                maxDate = string.Empty;
            // Eleven fields. Paging is fixed at 0 and 50 in fields eight and nine, so at most the
            // first page is requested whatever the caller wants.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}?.......?{5}?.......?{6}?.......?{7}?.......?{8}?.......?{9}?.......?{10}", encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                requested, requestApprovalId, Type, 
                minDate, maxDate, status, 
                0, 50, encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown"))                  
                );

            // The details reorder the arguments so that status moves from the first parameter to
            // field seven, after the dates. For requested R, approval id A, Type T, dates m and x,
            // and status S, the result is
            // u?.......?R?.......?A?.......?T?.......?m?.......?x?.......?S?.......?0?.......?50?.......?i?.......?d.
            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Posts requestUserID as the second of four fields to GetApprovalChainData.
        /// </summary>
        public async Task<ResponseData> GetApprovalChainData(string requestUserID)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetApprovalChainData";

            // Example: request user id 42 gives u?.......?42?.......?i?.......?d.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")), 
                    requestUserID,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Same POST and 401 handling as the other separated-text calls, with empty status
                // on any exception.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// taskList is sent as one field exactly as the caller built it. Its inner format must not
        /// contain "?.......?".
        /// </summary>
        public async Task<ResponseData> TaskApproval(string approveStatus, string taskList)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "TaskApproval";

            // Example: status Approve and task list L give
            // u?.......?Approve?.......?L?.......?i?.......?d.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    approveStatus, taskList,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Posts to TaskApproval. The approval status is sent as given, with no check on
                // its value.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            { }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Looks up users who can receive delegated tasks. searchText and variantValue are sent
        /// unchanged.
        /// </summary>
        public async Task<ResponseData> GetDelegateUserList(string searchText, string variantValue)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "GetDelegateUserList";

            // Example: an empty searchText and variant V give
            // u?.......??.......?V?.......?i?.......?d, with two separators side by side.
            // String.Format writes a null searchText the same way.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    searchText, variantValue,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Posts to GetDelegateUserList. Any exception yields the empty-status result
                // below.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }

        /// <summary>
        /// Creates a delegation. The free-text comments are placed in a separated field without
        /// escaping, so they must not contain the "?.......?" sequence.
        /// </summary>
        public async Task<ResponseData> CreateDelegationTask(string delegatId, string delegationList, string delegationComments)
        {
            RequestData request = new RequestData();

            string url = encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("url", "0.0.0.0"));
            string action = "CreateDelegationTask";

            // Six fields in the order user name, delegatId, delegationList, delegationComments,
            // identifier, then device. A null comment formats as an empty field, the same as an
            // empty string.
            request.details = String.Format("{0}?.......?{1}?.......?{2}?.......?{3}?.......?{4}?.......?{5}",
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userName", "unknown")),
                    delegatId, delegationList, delegationComments,
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("userIdentifier", "unknown")),
                    encryptdecrypt.DecryptText(Xamarin.Essentials.Preferences.Get("DeviceID", "unknown")));

            try
            {
                HttpClient httpClient;
                StringContent httpContent;
                CreateHttpClient(request, url, out httpClient, out httpContent);
                // Posts to CreateDelegationTask. A non-401 error status is still deserialized, not
                // treated as a failure.
                HttpResponseMessage response = httpClient.PostAsync(action, httpContent).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return (new Data.ResponseData { Status = "Unauthorized", ResponseMessage = "Logging you out" });
                }

                return JsonConvert.DeserializeObject<Data.ResponseData>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
            }

            // Reached only when the catch ran, because each path through the try returns.
            return (new Data.ResponseData { Status = "", ResponseMessage = "" });
        }
    }
}
