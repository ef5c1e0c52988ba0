/*
 * Wraps each step of building a XAML page as a tiny static method: creating views, registering
 * diagnostic source info, setting bindable properties, assembling XAML service providers and
 * running type converters. It also stores the raw addresses of some of these methods in static
 * tables. The static constructor fills loaderProxies and then pageProxies, so both tables exist
 * before any member of the page is used. A slot is typed only as nint, so its signature is fixed
 * by the delegate* cast that stored it, and any code that calls through the slot must cast back to
 * that exact signature.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;

namespace Drarivio.Orca.Mobile
{
	public partial class NotificationReply : global::Xamarin.Forms.ContentPage
	{
		/// <summary>
		/// InitializePageProxies fills this with five slots: slots 1 to 4 hold
		/// CallInitializeComponent, GetLatestApprovalUserImage, ToImageSource and SetImageSource,
		/// in that order. Slot 0 is not written there and keeps the default 0.
		/// </summary>
		private static nint[] pageProxies;

		private static nint[] componentProxies;

		/// <summary>
		/// InitializeLoaderProxies fills this with three slots: 0 is GetPageType, 1 is LoadFromXaml
		/// and 2 is FindCachedImage.
		/// </summary>
		private static nint[] loaderProxies;

		/// <summary>
		/// C# function pointers can only target static methods, so this static wrapper is what lets
		/// the instance InitializeComponent call be stored in pageProxies slot 1.
		/// </summary>
		public static void CallInitializeComponent(NotificationReply arg) => arg.InitializeComponent();
		/// <summary>
		/// Reads the field at call time, so it returns whatever the field holds when called, not a
		/// value captured when the table was built.
		/// </summary>
		public static CachedImage GetLatestApprovalUserImage(NotificationReply arg) => arg.latestApprovalUserImage;
		/// <summary>
		/// The cast goes through ImageSource's string conversion operator, so Xamarin.Forms, not
		/// this method, decides which kind of source the string becomes.
		/// </summary>
		public static ImageSource ToImageSource(string arg) => (ImageSource) arg;
		/// <summary>
		/// Together with the two wrappers above, this lets a caller that holds only pageProxies get
		/// the named image, build a source from a string and apply it.
		/// </summary>
		public static void SetImageSource(CachedImage arg, ImageSource arg1) => arg.Source = arg1;

		/// <summary>
		/// The runtime runs this once, before the type is first used. Each initializer assigns only
		/// its own field, so swapping the two calls would not change either table.
		/// </summary>
		static NotificationReply()
		{
			InitializeLoaderProxies();
			InitializePageProxies();
		}

		/// <summary>
		/// The array is filled in a local variable and published with a single assignment at the
		/// end.
		/// </summary>
		private static void InitializePageProxies()
		{
			// A length of 5 gives indexes 0 to 4, which matches the highest slot written below.
			var array = new nint[5];
			// Taking a method's address with & and casting it to a delegate* type is allowed only
			// in an unsafe context.
			unsafe
			{
				// The delegate* cast pins down the exact overload and signature, and the nint cast
				// stores the address as a plain integer. Reading the slot back under any other
				// signature would not match the target method.
				array[1] = (nint) (delegate*<NotificationReply, void>) &CallInitializeComponent;
				array[2] = (nint) (delegate*<NotificationReply, CachedImage>) &GetLatestApprovalUserImage;
				array[3] = (nint) (delegate*<string, ImageSource>) &ToImageSource;
				array[4] = (nint) (delegate*<CachedImage, ImageSource, void>) &SetImageSource;
			}

			pageProxies = array;
		}

		/// <summary>
		/// Reads the ResourceLoader switch that decides whether the resource query built by the
		/// following helpers is worth running.
		/// </summary>
		public static bool IsResourceLoaderEnabled() => ResourceLoader.IsEnabled;

		/// <summary>
		/// A query is built in steps: create it, set AssemblyName, ResourcePath and Instance, then
		/// pass it to CanProvideContentFor.
		/// </summary>
		public static ResourceLoader.ResourceLoadingQuery CreateResourceLoadingQuery() => new();

		/// <summary>
		/// These three helpers form a chain that turns a type handle into the assembly name the
		/// query needs: handle, then Type, then Assembly, then AssemblyName.
		/// </summary>
		public static Type GetTypeFromHandle(RuntimeTypeHandle arg) => Type.GetTypeFromHandle(arg);

		public static TypeInfo GetTypeInfo(Type arg) => arg.GetTypeInfo();

		public static Assembly GetAssembly(Type arg) => arg.Assembly;

		public static AssemblyName GetAssemblyName(Assembly arg) => arg.GetName();

		public static void SetQueryAssemblyName(
			ResourceLoader.ResourceLoadingQuery arg, AssemblyName arg1)
			=> arg.AssemblyName = arg1;

		public static void SetQueryResourcePath(
			ResourceLoader.ResourceLoadingQuery arg, string arg1)
			=> arg.ResourcePath = arg1;

		public static void SetQueryInstance(ResourceLoader.ResourceLoadingQuery arg, object arg1)
			=> arg.Instance = arg1;

		/// <summary>
		/// Returns the ResourceLoader's answer for a fully set-up query. A query with fields still
		/// unset is passed through exactly as it is.
		/// </summary>
		public static bool CanProvideContentFor(ResourceLoader.ResourceLoadingQuery arg)
			=> ResourceLoader.CanProvideContentFor(arg);

		/// <summary>
		/// The returned Func may be null. InvokeXamlFileProvider calls it without checking, and
		/// invoking a null delegate throws NullReferenceException, so a caller must test the result
		/// first.
		/// </summary>
		public static Func<Type, string> GetXamlFileProvider() => XamlLoader.XamlFileProvider;

		/// <summary>
		/// Returns the runtime type, so an instance of a subclass yields the subclass rather than
		/// NotificationReply.
		/// </summary>
		public static Type GetObjectType(object arg) => arg.GetType();

		public static string InvokeXamlFileProvider(
			Func<Type, string> arg, Type arg1)
			=> arg.Invoke(arg1);

		/// <summary>
		/// Each kind of element gets the same four helpers: create it, join three strings into a
		/// path, wrap the path in a Uri, and register the element with that Uri and a line and
		/// column for VisualDiagnostics.
		/// </summary>
		public static CachedImage CreateCachedImage() => new();

		/// <summary>
		/// Plain concatenation, where a null piece counts as empty; for example "a" + null + "c"
		/// gives "ac".
		/// </summary>
		public static string ConcatCachedImagePath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		/// <summary>
		/// The Uri constructor throws UriFormatException when the string does not fit the given
		/// UriKind, such as an absolute string passed with UriKind.Relative.
		/// </summary>
		public static Uri CreateCachedImageUri(string arg, UriKind arg1) => new(arg, arg1);

		/// <summary>
		/// arg2 and arg3 are the line number and line position recorded against the object for
		/// diagnostics tooling.
		/// </summary>
		public static void RegisterCachedImageSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		/// <summary>
		/// Same four-step pattern as CachedImage. It repeats below for ColumnDefinition,
		/// AppThemeBindingExtension, CircleTransformation, Label, StackLayout, Grid, Frame, Editor
		/// and AbsoluteLayout.
		/// </summary>
		public static RowDefinition CreateRowDefinition() => new();

		public static string ConcatRowDefinitionPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateRowDefinitionUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterRowDefinitionSourceInfo(object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static AppThemeBindingExtension CreateAppThemeBinding() => new();

		public static string ConcatAppThemeBindingPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateAppThemeBindingUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterAppThemeBindingSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static ColumnDefinition CreateColumnDefinition() => new();

		public static string ConcatColumnDefinitionPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateColumnDefinitionUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterColumnDefinitionSourceInfo(object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static CircleTransformation CreateCircleTransformation() => new();

		public static string ConcatCircleTransformationPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateCircleTransformationUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterCircleTransformationSourceInfo
			(object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static Xamarin.Forms.Label CreateLabel() => new();

		public static string ConcatLabelPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateLabelUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterLabelSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static StackLayout CreateStackLayout() => new();

		public static string ConcatStackLayoutPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateStackLayoutUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterStackLayoutSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static Grid CreateGrid() => new();

		public static string ConcatGridPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateGridUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterGridSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static Frame CreateFrame() => new();

		public static string ConcatFramePath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateFrameUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterFrameSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static Editor CreateEditor() => new();

		public static string ConcatEditorPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateEditorUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterEditorSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		public static Xamarin.Forms.AbsoluteLayout CreateAbsoluteLayout() => new();

		public static string ConcatAbsoluteLayoutPath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreateAbsoluteLayoutUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterAbsoluteLayoutSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		/// <summary>
		/// The page has no Create helper because the instance already exists, so only the path, Uri
		/// and registration steps are wrapped.
		/// </summary>
		public static string ConcatPagePath(string arg, string arg1, string arg2) => arg + arg1 + arg2;

		public static Uri CreatePageUri(string arg, UriKind arg1) => new(arg, arg1);

		public static void RegisterPageSourceInfo(
			object arg, Uri arg1, int arg2, int arg3)
			=> VisualDiagnostics.RegisterSourceInfo(arg, arg1, arg2, arg3);

		/// <summary>
		/// GetNameScope reads the scope already attached to an element, while CreateNameScope and
		/// SetNameScope make a new scope and attach it. Names registered with RegisterName are what
		/// FindCachedImage later looks up by string.
		/// </summary>
		public static INameScope GetNameScope(BindableObject arg) => NameScope.GetNameScope(arg);

		public static NameScope CreateNameScope() => new();

		public static void SetNameScope
			(BindableObject arg, INameScope arg1)
			=> NameScope.SetNameScope(arg, arg1);

		public static void RegisterName(INameScope arg, string arg1, object arg2)
			=> arg.RegisterName(arg1, arg2);

		public static string GetStyleId(Element arg) => arg.StyleId;

		public static void SetStyleId(Element arg, string arg1) => arg.StyleId = arg1;

		public static Xamarin.Forms.BindableProperty GetTitleProperty() => Page.TitleProperty;

		/// <summary>
		/// Despite the name, this writes whatever property arg1 is. The many other Set* helpers
		/// that call SetValue behave identically and differ only in name. The boxed value must suit
		/// the property's type.
		/// </summary>
		public static void SetTitle(
			BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetHorizontalOptionsProperty() => View.HorizontalOptionsProperty;

		public static LayoutOptions GetFillAndExpand() => LayoutOptions.FillAndExpand;

		public static void SetHorizontalOptions(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetVerticalOptionsProperty() => View.VerticalOptionsProperty;

		public static BindableProperty GetLayoutBoundsProperty() => AbsoluteLayout.LayoutBoundsProperty;

		/// <summary>
		/// The Rectangle is x, y, width and height. How AbsoluteLayout reads it depends on the
		/// LayoutFlags set on the same view; with AbsoluteLayoutFlags.All, (0, 0, 1, 1) fills the
		/// parent.
		/// </summary>
		public static object CreateImageBounds(double arg, double arg1, double arg2, double arg3) => new Rectangle(arg, arg1, arg2, arg3);

		public static void SetImageBounds(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetLayoutFlagsProperty() => AbsoluteLayout.LayoutFlagsProperty;

		public static BindableProperty GetLoadingDelayProperty() => FFImageLoading.Forms.CachedImage.LoadingDelayProperty;

		/// <summary>
		/// Boxing an int? that has a value produces the same boxed int as boxing the int directly,
		/// so the result is never null.
		/// </summary>
		public static object BoxLoadingDelay(int arg) => (int?)arg;

		public static BindableProperty GetAspectProperty() => FFImageLoading.Forms.CachedImage.AspectProperty;

		public static BindableProperty GetBackgroundColorProperty() => VisualElement.BackgroundColorProperty;

		public static Xamarin.Forms.Color GetTransparent() => Xamarin.Forms.Color.Transparent;

		public static BindableProperty GetSourceProperty() => FFImageLoading.Forms.CachedImage.SourceProperty;

		public static FFImageLoading.Forms.ImageSourceConverter CreateImageSourceConverter() => new();

		/// <summary>
		/// Converts the string into an ImageSource at run time, using the invariant culture.
		/// </summary>
		public static object ConvertImageSource(FFImageLoading.Forms.ImageSourceConverter arg, string arg1) => arg.ConvertFromInvariantString(arg1);

		public static BindableProperty GetRetryCountProperty() => FFImageLoading.Forms.CachedImage.RetryCountProperty;

		public static BindableProperty GetErrorPlaceholderProperty() => FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty;

		/// <summary>
		/// The returned list is an ICollection&lt;View&gt;, which is the type
		/// AddAbsoluteLayoutChild accepts, so the two helpers chain directly.
		/// </summary>
		public static AbsoluteLayout.IAbsoluteList<View> GetAbsoluteLayoutChildren(AbsoluteLayout arg) => arg.Children;

		public static void AddAbsoluteLayoutChild
			(ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		/// <summary>
		/// Same Rectangle shape as CreateImageBounds; only the target view differs.
		/// </summary>
		public static object CreateGridBounds(double arg, double arg1, double arg2, double arg3) => new Rectangle(arg, arg1, arg2, arg3);

		public static void SetGridBounds(Xamarin.Forms.BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetRowSpacingProperty() => Grid.RowSpacingProperty;

		public static BindableProperty GetColumnSpacingProperty() => Grid.ColumnSpacingProperty;

		public static BindableProperty GetPaddingProperty() => Xamarin.Forms.Layout.PaddingProperty;

		/// <summary>
		/// Thickness takes left, top, right, bottom; for example (10, 0, 10, 5) pads the sides by
		/// 10 and the bottom by 5.
		/// </summary>
		public static object CreateThickness(
			double arg, double arg1, double arg2, double arg3)
			=> new Thickness(arg, arg1, arg2, arg3);

		public static BindableProperty GetRowHeightProperty() => RowDefinition.HeightProperty;

		public static GridLengthTypeConverter
			CreateRowHeightConverter() => new();

		/// <summary>
		/// GridLengthTypeConverter turns strings into GridLength: "Auto" gives auto size, "*" gives
		/// one star, "2*" gives two stars and "40" gives 40 absolute units.
		/// </summary>
		public static object ConvertRowHeight
			(GridLengthTypeConverter arg, string arg1)
			=> arg.ConvertFromInvariantString(arg1);

		public static void SetRowHeight
			(Xamarin.Forms.BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetRowDefinitionsProperty() => Grid.RowDefinitionsProperty;

		/// <summary>
		/// Returns object, so the caller must cast the result to
		/// DefinitionCollection&lt;RowDefinition&gt; before passing it to AddRowDefinition.
		/// </summary>
		public static object GetRowDefinitions
			(BindableObject arg, BindableProperty arg1)
			=> arg.GetValue(arg1);

		/// <summary>
		/// Adds to the collection the grid already holds, so the row takes effect without setting
		/// the property again.
		/// </summary>
		public static void AddRowDefinition
			(DefinitionCollection<RowDefinition> arg, RowDefinition arg1)
			=> arg.Add(arg1);

		public static BindableProperty GetRowProperty() => Grid.RowProperty;

		/// <summary>
		/// Grid.Row is zero-based and expects a boxed int.
		/// </summary>
		public static void SetRow(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		/// <summary>
		/// Dark and Light hold the values the binding switches between with the app theme. Both are
		/// set before ProvideBinding runs.
		/// </summary>
		public static void SetDark(AppThemeBindingExtension arg, object arg1) => arg.Dark = arg1;

		public static void SetLight(AppThemeBindingExtension arg, object arg1) => arg.Light = arg1;

		/// <summary>
		/// A service provider is assembled before a markup extension is evaluated. Each Add
		/// registers an object under a service Type obtained from a runtime handle.
		/// </summary>
		public static XamlServiceProvider CreateServiceProvider() => new();

		public static Type GetServiceType(RuntimeTypeHandle arg) => Type.GetTypeFromHandle(arg);

		/// <summary>
		/// Takes the parent chain as an object array, the target property and the name scope, so
		/// markup extensions can learn what they are being applied to.
		/// </summary>
		public static SimpleValueTargetProvider
			CreateValueTargetProvider(object[] arg, object arg1, INameScope arg2)
			=> new(arg, arg1, arg2);

		public static void AddValueTargetProvider(XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		/// <summary>
		/// SimpleValueTargetProvider also implements IReferenceProvider, so the same object can be
		/// registered under both service types.
		/// </summary>
		public static void AddReferenceProvider(XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		/// <summary>
		/// The namespace resolver maps XML prefixes to namespaces. The type resolver combines it
		/// with an assembly to turn prefixed names into Types.
		/// </summary>
		public static Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver CreateNamespaceResolver() => new();

		public static void AddNamespace(Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver arg, string arg1, string arg2)
			=> arg.Add(arg1, arg2);

		public static Type GetResolverType(RuntimeTypeHandle arg) => Type.GetTypeFromHandle(arg);

		public static TypeInfo GetResolverTypeInfo(Type arg) => arg.GetTypeInfo();

		public static Assembly GetResolverAssembly(Type arg) => arg.Assembly;

		public static XamlTypeResolver
			CreateTypeResolver(IXmlNamespaceResolver arg0,
			Assembly arg2)
			=> new(arg0, arg2);

		public static void AddTypeResolver(
			XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		/// <summary>
		/// The line and position let errors raised during evaluation point back to a place in the
		/// XAML.
		/// </summary>
		public static Xamarin.Forms.Xaml.XmlLineInfo CreateLineInfo(int arg, int arg1) => new(arg, arg1);

		public static XmlLineInfoProvider CreateLineInfoProvider(IXmlLineInfo arg) => new(arg);

		public static void AddLineInfoProvider
			(XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		/// <summary>
		/// Runs the markup extension, such as an AppThemeBindingExtension, against the assembled
		/// provider to get a BindingBase.
		/// </summary>
		public static BindingBase ProvideBinding(IMarkupExtension<BindingBase> arg, IServiceProvider arg1)
			=> arg.ProvideValue(arg1);

		/// <summary>
		/// A binding, unlike a SetValue, makes the property follow the source, for instance a theme
		/// change.
		/// </summary>
		public static void SetBinding(BindableObject arg, BindableProperty arg1, BindingBase arg2)
			=> arg.SetBinding(arg1, arg2);

		public static object CreateMargin(
			double arg, double arg1, double arg2, double arg3)
			=> new Thickness(arg, arg1, arg2, arg3);

		public static BindableProperty GetHasShadowProperty() => Frame.HasShadowProperty;

		/// <summary>
		/// Column helpers mirror the row helpers above, using the same GridLength strings and the
		/// same cast requirement for ColumnDefinitions.
		/// </summary>
		public static BindableProperty GetColumnWidthProperty() => ColumnDefinition.WidthProperty;

		public static GridLengthTypeConverter CreateColumnWidthConverter() => new();

		public static object ConvertColumnWidth
			(GridLengthTypeConverter arg, string arg1)
			=> arg.ConvertFromInvariantString(arg1);

		public static void SetColumnWidth(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetColumnDefinitionsProperty() => Grid.ColumnDefinitionsProperty;

		public static void AddColumnDefinition
			(DefinitionCollection<ColumnDefinition> arg, ColumnDefinition arg1)
			=> arg.Add(arg1);

		public static BindableProperty GetColumnProperty() => Grid.ColumnProperty;

		public static BindableProperty GetWidthRequestProperty() => VisualElement.WidthRequestProperty;

		public static BindableProperty GetHeightRequestProperty() => VisualElement.HeightRequestProperty;

		public static LayoutOptions GetCenterAndExpand() => LayoutOptions.CenterAndExpand;

		/// <summary>
		/// The downsample sizes make CachedImage decode the image at reduced dimensions rather than
		/// at full size.
		/// </summary>
		public static BindableProperty GetDownsampleWidthProperty() => FFImageLoading.Forms.CachedImage.DownsampleWidthProperty;

		public static BindableProperty GetDownsampleHeightProperty() => FFImageLoading.Forms.CachedImage.DownsampleHeightProperty;

		/// <summary>
		/// BorderSize is a double and BorderHexColor is a hex colour string.
		/// </summary>
		public static void SetBorderHexColor(CircleTransformation arg, string arg1) => arg.BorderHexColor = arg1;

		public static void SetBorderSize(CircleTransformation arg, double arg1) => arg.BorderSize = arg1;

		public static BindableProperty GetTransformationsProperty() => FFImageLoading.Forms.CachedImage.TransformationsProperty;

		/// <summary>
		/// Returns object; the caller casts it to List&lt;ITransformation&gt;, so AddTransformation
		/// appends to the image's existing list.
		/// </summary>
		public static object GetTransformations(BindableObject arg, BindableProperty arg1)
			=> arg.GetValue(arg1);

		public static void AddTransformation(List<ITransformation> arg, ITransformation arg1)
			=> arg.Add(arg1);

		public static Grid.IGridList<View> GetGridChildren(Grid arg) => arg.Children;

		public static void AddGridChild(ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		public static void SetColumn(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetOrientationProperty() => StackLayout.OrientationProperty;

		public static BindableProperty GetTextProperty() => Xamarin.Forms.Label.TextProperty;

		public static void SetText(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetFontAttributesProperty() => Xamarin.Forms.Label.FontAttributesProperty;

		/// <summary>
		/// Turns strings such as "Bold" into FontAttributes values.
		/// </summary>
		public static FontAttributesConverter CreateFontAttributesConverter() => new();

		public static object ConvertFontAttributes(FontAttributesConverter arg, string arg1)
			=> arg.ConvertFromInvariantString(arg1);

		public static void SetFontAttributes(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetTextColorProperty() => Xamarin.Forms.Label.TextColorProperty;

		public static void SetTextColorBinding(BindableObject arg, BindableProperty arg1, BindingBase arg2)
			=> arg.SetBinding(arg1, arg2);

		public static BindableProperty GetFontSizeProperty() => Xamarin.Forms.Label.FontSizeProperty;

		/// <summary>
		/// FontSizeConverter is an IExtendedTypeConverter, because named sizes such as "Medium"
		/// resolve against the target element. It therefore gets a separate service provider built
		/// with the same steps as the AppThemeBinding one.
		/// </summary>
		public static FontSizeConverter CreateFontSizeConverter() => new();

		public static XamlServiceProvider CreateFontSizeServiceProvider() => new();

		public static Type GetFontSizeServiceType(RuntimeTypeHandle arg) => Type.GetTypeFromHandle(arg);

		public static SimpleValueTargetProvider
			CreateFontSizeValueTargetProvider(object[] arg, object arg1, INameScope arg2)
			=> new(arg, arg1, arg2);

		public static void AddFontSizeValueTargetProvider(XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		public static void AddFontSizeReferenceProvider(XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		public static Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver CreateFontSizeNamespaceResolver() => new();

		public static void AddFontSizeNamespace(Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver arg, string arg1, string arg2)
			=> arg.Add(arg1, arg2);

		public static Type GetFontSizeResolverType(RuntimeTypeHandle arg) => Type.GetTypeFromHandle(arg);

		public static TypeInfo GetFontSizeResolverTypeInfo(Type arg) => arg.GetTypeInfo();

		public static Assembly GetFontSizeResolverAssembly(Type arg) => arg.Assembly;

		public static XamlTypeResolver
			CreateFontSizeTypeResolver(IXmlNamespaceResolver arg0,
			Assembly arg2)
			=> new(arg0, arg2);

		public static void AddFontSizeTypeResolver(
			XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		public static Xamarin.Forms.Xaml.XmlLineInfo CreateFontSizeLineInfo(int arg, int arg1) => new(arg, arg1);

		public static XmlLineInfoProvider CreateFontSizeLineInfoProvider(IXmlLineInfo arg) => new(arg);

		public static void AddFontSizeLineInfoProvider
			(XamlServiceProvider arg, Type arg1, object arg2)
			=> arg.Add(arg1, arg2);

		/// <summary>
		/// The service provider is passed as well as the string, so the named size can be worked
		/// out for the element being set.
		/// </summary>
		public static object ConvertFontSize(IExtendedTypeConverter arg2, string arg, IServiceProvider arg1) => arg2.ConvertFromInvariantString(arg, arg1);

		/// <summary>
		/// This and the Add*Child, AddFrame, AddEditor and AddButtonImage helpers all call
		/// ICollection&lt;View&gt;.Add; only their names differ.
		/// </summary>
		public static IList<View> GetLayoutChildren(Layout<View> arg) => arg.Children;

		public static void AddLayoutChild
			(ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		public static void AddStackLayoutChild(ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		/// <summary>
		/// Frame derives from ContentView, so its single child is set through
		/// ContentView.ContentProperty.
		/// </summary>
		public static Xamarin.Forms.BindableProperty GetFrameContentProperty() => ContentView.ContentProperty;

		public static void SetFrameContent
			(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static void AddFrame(ICollection<View> arg, View arg1) => arg.Add(arg1);

		public static LayoutOptions GetEnd() => LayoutOptions.End;

		/// <summary>
		/// A single value sets all four sides; Thickness(8) gives 8, 8, 8, 8.
		/// </summary>
		public static object CreateUniformThickness(double arg) => new Thickness(arg);

		public static BindableProperty GetIsTextPredictionEnabledProperty() => Editor.IsTextPredictionEnabledProperty;

		public static void SetIsTextPredictionEnabled(BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetIsSpellCheckEnabledProperty() => Xamarin.Forms.InputView.IsSpellCheckEnabledProperty;

		public static BindableProperty GetKeyboardProperty() => Xamarin.Forms.InputView.KeyboardProperty;

		public static KeyboardTypeConverter CreateKeyboardConverter() => new();

		/// <summary>
		/// KeyboardTypeConverter maps names such as "Chat" or "Text" to Keyboard instances.
		/// </summary>
		public static object ConvertKeyboard(
			KeyboardTypeConverter arg, string arg1)
			=> arg.ConvertFromInvariantString(arg1);

		public static BindableProperty GetPlaceholderProperty() => Editor.PlaceholderProperty;

		public static void SetPlaceholder(
			BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static BindableProperty GetAutoSizeProperty() => Editor.AutoSizeProperty;

		public static BindableProperty GetMaxLengthProperty() =>
			InputView.MaxLengthProperty;

		public static void AddEditor(
			ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		public static LayoutOptions GetCenter() => LayoutOptions.Center;

		public static void AddButtonImage(ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		public static void AddContentChild
			(ICollection<View> arg, View arg1)
			=> arg.Add(arg1);

		/// <summary>
		/// The page content is a single view, which is the root of the layout tree built from the
		/// helpers above.
		/// </summary>
		public static BindableProperty GetPageContentProperty() => ContentPage.ContentProperty;

		public static void SetPageContent(
			BindableObject arg, BindableProperty arg1, object arg2)
			=> arg.SetValue(arg1, arg2);

		public static Type GetPageType(RuntimeTypeHandle arg) => Type.GetTypeFromHandle(arg);

		/// <summary>
		/// The LoadFromXaml extension loads the XAML tied to arg1 into the given instance and
		/// returns that instance.
		/// </summary>
		public static NotificationReply
			LoadFromXaml
			(NotificationReply arg, Type arg1)
			=> arg.LoadFromXaml<NotificationReply>(arg1);

		/// <summary>
		/// Looks up a name that was registered in the element's name scope.
		/// </summary>
		public static CachedImage FindCachedImage(Element arg, string arg1)
			=> arg.FindByName<CachedImage>(arg1);

		/// <summary>
		/// Uses the same fill-then-publish pattern as InitializePageProxies, and its slot order is
		/// the one documented on loaderProxies.
		/// </summary>
		private static void InitializeLoaderProxies()
		{
			var array2 = new nint[3];
			unsafe
			{
				array2[0] = (nint) (delegate*<RuntimeTypeHandle, Type>) &GetPageType;
				array2[1] = (nint) (delegate*<NotificationReply, Type, NotificationReply>) &LoadFromXaml;
				array2[2] = (nint) (delegate*<Element, string, CachedImage>) &FindCachedImage;
			}

			loaderProxies = array2;
		}
	}
}
