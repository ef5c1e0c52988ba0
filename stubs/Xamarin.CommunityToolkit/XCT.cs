// Stands in for Xamarin.CommunityToolkit: its initialiser.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        // The toolkit's renderers need no set-up here.
        public static void Init()
        {
        }
    }
}
