using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    /// <summary>
    /// Compiles the page's XAML at build time, so markup errors fail the build.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public class StatsPage : global::Xamarin.Forms.ContentPage
    {
    }
}
