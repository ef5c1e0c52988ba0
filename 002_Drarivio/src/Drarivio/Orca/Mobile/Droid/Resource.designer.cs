#pragma warning disable 1591

namespace Drarivio.Orca.Mobile.Droid {
	
	
	/// <summary>
	/// Resource aggregating all resources in the application.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.0.0.73")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
