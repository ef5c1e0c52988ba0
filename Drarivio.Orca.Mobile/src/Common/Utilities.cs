using System.Collections.Generic;
using Xamarin.Forms;

namespace Drarivio.Orca.Mobile.Common
{
    public static class Utilities
    {
        /// <summary>
        /// Values shared by the app's texts, by key.
        /// </summary>
        static readonly Dictionary<string, string> GlobalValues = new Dictionary<string, string>
        {
            { "TaskText", "task" }
        };

        /// <summary>
        /// Pops every page pushed over the home page.
        /// </summary>
        public static async void ClearNavigationStack()
        {
            await Xamarin.Forms.Application.Current.MainPage.Navigation.PopToRootAsync();
        }

        /// <summary>
        /// Shows the first tab (Home) of the home page.
        /// </summary>
        public static void GetHomePage()
        {
            if (Xamarin.Forms.Application.Current.MainPage is NavigationPage navigationPage && navigationPage.RootPage is HomePage homePage)
            {
                homePage.CurrentPage = homePage.Children[0];
            }
        }

        /// <summary>
        /// The app carries no resource master, so the text is the given default, filled with the
        /// arguments, in upper case when asked.
        /// </summary>
        public static string GetResourceMasterValue(string key, string defaultValue, bool upperCase, params object[] args)
        {
            string value = args.Length == 0 ? defaultValue : string.Format(defaultValue, args);
            return upperCase ? value.ToUpper() : value;
        }

        /// <summary>
        /// The shared value for the key, or the key itself when there is none.
        /// </summary>
        public static string GetGlobalValueByKey(string key)
        {
            return GlobalValues.TryGetValue(key, out string value) ? value : key;
        }
    }
}
