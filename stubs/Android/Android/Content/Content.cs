// Stands in for Android.Content of Mono.Android: context, intent with its extras, content resolver.
using Android.Content.Res;

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";

        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Resources Resources { get; } = new Resources();
    }

    public class ContentResolver
    {
    }

    public class Intent
    {
        /// <summary>
        /// Extras is the intent's own bundle here, while Android's getter returns a copy.
        /// </summary>
        public Android.OS.Bundle Extras { get; private set; }

        public Intent PutExtra(string name, string value)
        {
            Extras = Extras ?? new Android.OS.Bundle();
            Extras.PutString(name, value);
            return this;
        }
    }
}
