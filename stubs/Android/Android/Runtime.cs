// Stands in for Android.Runtime of Mono.Android: binding attributes and the resource id manager.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // On a phone this copies the app's resource ids into the library projects' Resource classes;
        // here no library ships resources, so the app's ids stand as compiled.
        public static void UpdateIdValues()
        {
        }
    }
}
