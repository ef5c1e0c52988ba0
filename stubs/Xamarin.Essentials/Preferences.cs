// Stands in for Xamarin.Essentials.Preferences: values kept in a JSON file in the folder named by
// the environment variable DRARIVIO_PREFS (unset: "drarivio-prefs" under the user's temp folder).
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object locker = new object();

        static string FilePath(string sharedName)
        {
            var folder = Environment.GetEnvironmentVariable("DRARIVIO_PREFS");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Path.GetTempPath(), "drarivio-prefs");
            return Path.Combine(folder, sharedName + ".json");
        }

        /// <summary>
        /// Each call rereads the file, so a value written by another process on the same folder is
        /// seen at once; Xamarin.Essentials on Android keeps these values in SharedPreferences
        /// instead.
        /// </summary>
        static JObject Load(string sharedName)
        {
            var path = FilePath(sharedName);
            if (!File.Exists(path))
                return new JObject();
            // Strings that look like dates stay strings.
            using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None })
                return JObject.Load(reader);
        }

        static void Save(string sharedName, JObject values)
        {
            var path = FilePath(sharedName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Written beside and renamed into place, so a reader (another process on the same phone) never sees half a file.
            var written = path + "." + Guid.NewGuid().ToString("N");
            File.WriteAllText(written, values.ToString(Formatting.Indented));
            if (File.Exists(path))
                File.Replace(written, path, null);
            else
                File.Move(written, path);
        }

        internal static T GetValue<T>(string key, T defaultValue, string sharedName = "preferences")
        {
            lock (locker)
            {
                var token = Load(sharedName)[key];
                return token == null ? defaultValue : token.ToObject<T>();
            }
        }

        internal static void SetValue<T>(string key, T value, string sharedName = "preferences")
        {
            lock (locker)
            {
                var values = Load(sharedName);
                // As on the phone, setting null removes the key.
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = JToken.FromObject(value);
                Save(sharedName, values);
            }
        }

        public static string Get(string key, string defaultValue) => GetValue(key, defaultValue);

        public static long Get(string key, long defaultValue) => GetValue(key, defaultValue);

        public static void Set(string key, string value) => SetValue(key, value);

        public static void Set(string key, bool value) => SetValue(key, value);

        public static void Set(string key, long value) => SetValue(key, value);

        public static bool ContainsKey(string key)
        {
            lock (locker)
                return Load("preferences").ContainsKey(key);
        }

        public static void Remove(string key)
        {
            lock (locker)
            {
                var values = Load("preferences");
                if (values.Remove(key))
                    Save("preferences", values);
            }
        }

        public static void Clear()
        {
            lock (locker)
                Save("preferences", new JObject());
        }
    }
}
