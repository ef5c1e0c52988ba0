/*
 * Collects static one-line wrappers that let the XAML loading of TelerikApprovalPage reach
 * Xamarin.Forms, Telerik and FFImageLoading members through plain method calls. The members fall
 * into groups: accessors on ApprovalViewModel, a resource-loader check for replacement content, a
 * factory for each visual type paired with helpers that join a path, turn it into a Uri and
 * register that Uri with VisualDiagnostics, name-scope and StyleId helpers, and pieces for
 * building a XamlServiceProvider so a markup extension can produce a binding. The class keeps no
 * fields, and each expression-bodied member is a single call or assignment over its arguments, so
 * bad arguments fail exactly as the wrapped member would. Where calls feed each other, the query,
 * provider or Uri must be built and filled before it is passed on.
 */
using System;
using System.Collections.ObjectModel;
using Drarivio.Orca.Mobile.ViewModel;
using System.Reflection;
using Telerik.XamarinForms.DataControls;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;

namespace Drarivio.Orca.Mobile
{
    public partial class TelerikApprovalPage : ContentPage
    {
        private static unsafe void InitializeMethodTable()
        {
        }

        /// <summary>
        /// AsyncVoidMethodBuilder.Create captures the current SynchronizationContext, if any, and
        /// tells it an operation has started. The builder's later SetResult or SetException reports
        /// completion to that context, and an exception from an async void body is raised there
        /// rather than returned to a caller.
        /// </summary>
        public static AsyncVoidMethodBuilder CreateAsyncBuilder() => AsyncVoidMethodBuilder.Create();

        /// <summary>
        /// BindingContext is whatever was set on the object or inherited from its parent. It stays
        /// null until one is supplied, so a caller casting it to ApprovalViewModel must allow for
        /// null.
        /// </summary>
        public static object GetBindingContext(BindableObject e) => e.BindingContext;

        /// <summary>
        /// Reads the same property that SetSelectionMode below writes, typed with the Telerik
        /// ListView SelectionMode enum.
        /// </summary>
        public static Telerik.XamarinForms.DataControls.ListView.SelectionMode GetSelectionMode(ApprovalViewModel e) => e.SelectionMode;

        public static string GetSegmentText(ApprovalViewModel e) => e.SegmentText;

        /// <summary>
        /// string.ToLower() applies the current culture's casing rules, so the result can vary with
        /// the device culture. A null argument throws NullReferenceException.
        /// </summary>
        public static string ToLower(string e) => e.ToLower();

        /// <summary>
        /// The != operator on strings compares values ordinally and case-sensitively. For example,
        /// "Edit" against "edit" gives true, two nulls give false, and a null against any non-null
        /// string gives true.
        /// </summary>
        public static bool AreNotEqual(string e, string x) => e != x;

        /// <summary>
        /// Sets IsEditMode alone. Nothing here keeps it opposite to IsViewMode, so a caller
        /// switching modes must call both setters.
        /// </summary>
        public static void SetIsEditMode(ApprovalViewModel e, bool x) => e.IsEditMode = x;

        public static void SetIsViewMode(ApprovalViewModel e, bool x) => e.IsViewMode = x;

        /// <summary>
        /// Writes straight to the view model property. Any change notification comes from the
        /// ApprovalViewModel setter, not from this wrapper.
        /// </summary>
        public static void SetSelectionMode(ApprovalViewModel e, Telerik.XamarinForms.DataControls.ListView.SelectionMode x) => e.SelectionMode = x;

        private static unsafe void InitializeSegmentMethodTable()
        {
        }

        /// <summary>
        /// Behaves like CreateAsyncBuilder. Each call returns a new builder bound to whatever
        /// SynchronizationContext is current at that moment.
        /// </summary>
        public static AsyncVoidMethodBuilder CreateSegmentAsyncBuilder() => AsyncVoidMethodBuilder.Create();

        /// <summary>
        /// ResourceLoader.IsEnabled reports whether a resource provider has been installed. When it
        /// is false, CanProvideContentFor has no provider to consult.
        /// </summary>
        public static bool IsResourceLoaderEnabled() => ResourceLoader.IsEnabled;

        /// <summary>
        /// A new query starts with no assembly name, path or instance. The three SetQuery helpers
        /// fill it before CanProvideContentFor, because the provider decides from those fields.
        /// </summary>
        public static ResourceLoader.ResourceLoadingQuery CreateResourceLoadingQuery() => new();

        /// <summary>
        /// Turns a type token into its Type. GetProvidedTypeFromHandle and
        /// GetResolverTypeFromHandle further down make the same call.
        /// </summary>
        public static Type GetTypeFromHandle(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);

        public static TypeInfo GetTypeInfo(Type e) => IntrospectionExtensions.GetTypeInfo(e);

        /// <summary>
        /// GetAssembly followed by GetAssemblyName yields the AssemblyName that
        /// SetQueryAssemblyName stores, naming the assembly the query is about.
        /// </summary>
        public static System.Reflection.Assembly GetAssembly(Type e) => e.Assembly;

        public static AssemblyName GetAssemblyName(System.Reflection.Assembly e) => e.GetName();

        public static void SetQueryAssemblyName(ResourceLoader.ResourceLoadingQuery e, AssemblyName x) => e.AssemblyName = x;

        public static void SetQueryResourcePath(ResourceLoader.ResourceLoadingQuery e, string x) => e.ResourcePath = x;

        public static void SetQueryInstance(ResourceLoader.ResourceLoadingQuery e, object x) => e.Instance = x;

        /// <summary>
        /// Asks the installed provider whether it has content for the filled query's assembly, path
        /// and instance.
        /// </summary>
        public static bool CanProvideContentFor(ResourceLoader.ResourceLoadingQuery e) => ResourceLoader.CanProvideContentFor(e);

        /// <summary>
        /// XamlFileProvider is a settable delegate that may be null. InvokeXamlFileProvider calls
        /// it without a check, so invoking a null delegate throws NullReferenceException.
        /// </summary>
        public static Func<Type, string> GetXamlFileProvider() => Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider;

        /// <summary>
        /// GetType returns the runtime type, so for a subclass instance it gives the subclass, not
        /// the declared type.
        /// </summary>
        public static Type GetObjectType(object e) => e.GetType();

        /// <summary>
        /// Passes the type to the delegate and returns its string unchanged. The delegate alone
        /// decides what comes back, including null.
        /// </summary>
        public static string InvokeXamlFileProvider(Func<Type, string> e, Type x) => e.Invoke(x);

        /// <summary>
        /// A new AppThemeBindingExtension has no Light or Dark value; SetLightValue and
        /// SetDarkValue fill them in.
        /// </summary>
        public static AppThemeBindingExtension CreateAppThemeBinding() => new AppThemeBindingExtension();

        /// <summary>
        /// Each Concat*Path helper joins its three strings in order: "A", "B" and "C" give "ABC".
        /// C# concatenation treats a null part as empty, so "A", null and "C" give "AC" without
        /// throwing.
        /// </summary>
        public static string ConcatAppThemeBindingPath(string e, string x, string @as) => e + x + @as;

        /// <summary>
        /// The Uri constructor throws ArgumentNullException for a null string and
        /// UriFormatException when the string does not fit the given UriKind. Every Create*Uri
        /// helper shares this behaviour.
        /// </summary>
        public static Uri CreateAppThemeBindingUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterAppThemeBindingSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static FFImageLoading.Forms.CachedImage CreateCachedImage() => new();

        public static string ConcatCachedImagePath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateCachedImageUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterCachedImageSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static RowDefinition CreateRowDefinition() => new();

        public static string ConcatRowDefinitionPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateRowDefinitionUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterRowDefinitionSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static BindingExtension CreateBinding() => new();

        public static string ConcatBindingPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateBindingUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterBindingSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Label CreateLabel() => new();

        public static string ConcatLabelPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateLabelUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterLabelSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static ReferenceExtension CreateReference() => new();

        public static string ConcatReferencePath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateReferenceUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterReferenceSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static TapGestureRecognizer CreateTapGestureRecognizer() => new();

        public static string ConcatTapGestureRecognizerPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateTapGestureRecognizerUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterTapGestureRecognizerSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static StackLayout CreateStackLayout() => new();

        public static string ConcatStackLayoutPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateStackLayoutUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterStackLayoutSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        /// <summary>
        /// OnPlatform&lt;Color&gt; holds per-platform values chosen through On entries, which
        /// CreateOn builds. CreateIntOnPlatform is the int form, and CreateOnPlatformExtension is
        /// the markup-extension form.
        /// </summary>
        public static OnPlatform<Color> CreateColorOnPlatform() => new();

        public static string ConcatColorOnPlatformPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateColorOnPlatformUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterColorOnPlatformSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static OnPlatformExtension CreateOnPlatformExtension() => new();

        public static string ConcatOnPlatformExtensionPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateOnPlatformExtensionUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterOnPlatformExtensionSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static On CreateOn() => new();

        public static string ConcatOnPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateOnUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterOnSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static OnPlatform<int> CreateIntOnPlatform() => new();

        public static string ConcatIntOnPlatformPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateIntOnPlatformUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterIntOnPlatformSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Button CreateButton() => new();

        public static string ConcatButtonPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateButtonUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterButtonSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Frame CreateFrame() => new();

        public static string ConcatFramePath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateFrameUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterFrameSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static ScrollView CreateScrollView() => new();

        public static string ConcatScrollViewPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateScrollViewUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterScrollViewSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static BoxView CreateBoxView() => new();

        public static string ConcatBoxViewPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateBoxViewUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterBoxViewSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Telerik.XamarinForms.DataControls.ListView.Commands.ListViewUserCommand CreateListViewUserCommand() => new();

        public static string ConcatListViewUserCommandPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateListViewUserCommandUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterListViewUserCommandSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Telerik.XamarinForms.DataControls.ListView.ListViewItemStyle CreateListViewItemStyle() => new();

        public static string ConcatListViewItemStylePath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateListViewItemStyleUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterListViewItemStyleSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static DataTemplate CreateDataTemplate() => new();

        public static string ConcatDataTemplatePath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateDataTemplateUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterDataTemplateSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Telerik.XamarinForms.DataControls.ListView.ListViewLinearLayout CreateListViewLinearLayout() => new();

        public static string ConcatListViewLinearLayoutPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateListViewLinearLayoutUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterListViewLinearLayoutSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        /// <summary>
        /// RadListView uses the same SelectionMode enum that ApprovalViewModel exposes through
        /// GetSelectionMode and SetSelectionMode.
        /// </summary>
        public static RadListView CreateRadListView() => new();

        public static string ConcatRadListViewPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateRadListViewUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterRadListViewSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static Grid CreateGrid() => new();

        public static string ConcatGridPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateGridUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterGridSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static FFImageLoading.Transformations.CircleTransformation CreateCircleTransformation() => new();

        public static string ConcatCircleTransformationPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateCircleTransformationUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterCircleTransformationSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        public static AbsoluteLayout CreateAbsoluteLayout() => new();

        public static string ConcatAbsoluteLayoutPath(string e, string x, string @as) => e + x + @as;

        public static Uri CreateAbsoluteLayoutUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterAbsoluteLayoutSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        /// <summary>
        /// There is no factory for the page itself, because the page is the TelerikApprovalPage
        /// instance. Only the path, Uri and registration helpers exist for it.
        /// </summary>
        public static string ConcatPagePath(string e, string x, string @as) => e + x + @as;

        public static Uri CreatePageUri(string e, UriKind x) => new Uri(e, x);

        public static void RegisterPageSourceInfo(object e, Uri x, int @as, int by) => VisualDiagnostics.RegisterSourceInfo(e, x, @as, by);

        /// <summary>
        /// NameScope.GetNameScope returns the scope attached to the object, or null if none is
        /// attached. CreateNameScope and SetNameScope attach a fresh scope, and the
        /// RegisterElementName calls then add names to it.
        /// </summary>
        public static INameScope GetNameScope(BindableObject e) => NameScope.GetNameScope(e);

        public static NameScope CreateNameScope() => new();

        public static void SetNameScope(BindableObject e, INameScope x) => NameScope.SetNameScope(e, x);

        /// <summary>
        /// The six RegisterElementName and StyleId triples make identical calls.
        /// NameScope.RegisterName throws ArgumentException for a name already registered in the
        /// same scope, so each name can be used only once per scope.
        /// </summary>
        public static void RegisterElementName1(INameScope e, string x, object @as) => e.RegisterName(x, @as);

        /// <summary>
        /// StyleId is a plain string on Element and reads null until something sets it.
        /// </summary>
        public static string GetElementStyleId1(Element e) => e.StyleId;

        public static void SetElementStyleId1(Element e, string x) => e.StyleId = x;

        public static void RegisterElementName2(INameScope e, string x, object @as) => e.RegisterName(x, @as);

        public static string GetElementStyleId2(Element e) => e.StyleId;

        public static void SetElementStyleId2(Element e, string x) => e.StyleId = x;

        public static void RegisterElementName3(INameScope e, string x, object @as) => e.RegisterName(x, @as);

        public static string GetElementStyleId3(Element e) => e.StyleId;

        public static void SetElementStyleId3(Element e, string x) => e.StyleId = x;

        public static void RegisterElementName4(INameScope e, string x, object @as) => e.RegisterName(x, @as);

        public static string GetElementStyleId4(Element e) => e.StyleId;

        public static void SetElementStyleId4(Element e, string x) => e.StyleId = x;

        public static void RegisterElementName5(INameScope e, string x, object @as) => e.RegisterName(x, @as);

        public static string GetElementStyleId5(Element e) => e.StyleId;

        public static void SetElementStyleId5(Element e, string x) => e.StyleId = x;

        public static void RegisterElementName6(INameScope e, string x, object @as) => e.RegisterName(x, @as);

        public static string GetElementStyleId6(Element e) => e.StyleId;

        public static void SetElementStyleId6(Element e, string x) => e.StyleId = x;

        public static void SetDarkValue(AppThemeBindingExtension e, object x) => e.Dark = x;

        public static void SetLightValue(AppThemeBindingExtension e, object x) => e.Light = x;

        /// <summary>
        /// XamlServiceProvider stores services keyed by Type: each Add*Service helper puts an
        /// object under a Type, and a markup extension's ProvideValue looks services up by that
        /// Type. Fill the provider completely before calling ProvideBinding.
        /// </summary>
        public static XamlServiceProvider CreateServiceProvider() => new();

        public static Type GetProvidedTypeFromHandle(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);

        public static BindableProperty GetBackgroundColorProperty() => VisualElement.BackgroundColorProperty;

        /// <summary>
        /// SimpleValueTargetProvider takes the chain of parent objects, the target and the name
        /// scope. This lets a markup extension learn where its value will go and resolve names
        /// registered in that scope.
        /// </summary>
        public static SimpleValueTargetProvider CreateValueTargetProvider(object[] e, object x, INameScope @as) => new SimpleValueTargetProvider(e, x, @as);

        public static void AddTargetProviderService(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);

        public static void AddReferenceProviderService(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);

        public static XmlNamespaceResolver CreateNamespaceResolver() => new();

        /// <summary>
        /// The arguments are the prefix first, then the namespace URI, matching
        /// XmlNamespaceResolver.Add.
        /// </summary>
        public static void AddNamespace(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);

        public static Type GetResolverTypeFromHandle(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);

        public static TypeInfo GetResolverTypeInfo(Type e) => IntrospectionExtensions.GetTypeInfo(e);

        public static System.Reflection.Assembly GetResolverAssembly(Type e) => e.Assembly;

        /// <summary>
        /// XamlTypeResolver uses the namespace resolver together with the given assembly to turn
        /// prefixed XAML type names into Types. Add the namespaces before it resolves anything.
        /// </summary>
        public static XamlTypeResolver CreateTypeResolver(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);

        public static void AddTypeResolverService(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);

        /// <summary>
        /// XmlLineInfo holds a line number and a position. Wrapped in XmlLineInfoProvider and added
        /// to the service provider, it lets errors raised inside ProvideValue point at a place in
        /// the XAML.
        /// </summary>
        public static XmlLineInfo CreateLineInfo(int e, int x) => new XmlLineInfo(e, x);

        public static XmlLineInfoProvider CreateLineInfoProvider(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);

        public static void AddLineInfoService(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);

        /// <summary>
        /// ProvideValue on a BindingExtension builds a BindingBase from the extension's settings,
        /// using the services in x. SetBinding then attaches that binding, replacing any earlier
        /// binding on the same property.
        /// </summary>
        public static BindingBase ProvideBinding(IMarkupExtension<BindingBase> e, IServiceProvider x) => e.ProvideValue(x);

        public static void SetBinding(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);

        public static BindableProperty GetHasNavigationBarProperty() => NavigationPage.HasNavigationBarProperty;

        /// <summary>
        /// HasNavigationBar is a NavigationPage attached property set on the page itself. The value
        /// arrives as object, so a bool is passed boxed.
        /// </summary>
        public static void SetHasNavigationBar(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);

        public static BindableProperty GetHorizontalOptionsProperty() => View.HorizontalOptionsProperty;

        /// <summary>
        /// FillAndExpand makes a view fill its slot and ask the parent layout for any extra space.
        /// </summary>
        public static LayoutOptions GetFillAndExpand() => LayoutOptions.FillAndExpand;

        public static void SetLayoutValue(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);

        public static BindableProperty GetVerticalOptionsProperty() => View.VerticalOptionsProperty;

        public static BindableProperty GetLayoutBoundsProperty() => AbsoluteLayout.LayoutBoundsProperty;

        /// <summary>
        /// Rectangle takes x, y, width and height in that order, so (0, 0, 1, 1) gives a rectangle
        /// at the origin with width and height 1. Whether AbsoluteLayout reads these as
        /// proportional or absolute values depends on the element's layout flags. The result is
        /// returned as object because SetValue takes object.
        /// </summary>
        public static object CreateLayoutBounds(double e, double x, double @as, double by) => new Rectangle(e, x, @as, by);
    }
}
