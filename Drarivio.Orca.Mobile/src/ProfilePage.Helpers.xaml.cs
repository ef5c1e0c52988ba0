/*
 * Wraps each step of building ProfilePage's visual tree in its own one-line static method. The
 * steps are creating Xamarin.Forms, Telerik and FFImageLoading elements, registering markup source
 * locations, managing name scopes, looking up bindable properties, writing values and converting
 * strings. Several groups come in numbered copies with identical bodies, so the copies are
 * interchangeable. The methods combine into chains: a getter such as GetHorizontalOptionsProperty
 * supplies the property key, a converter or factory supplies the value, and a SetValue or
 * SetBinding copy writes it onto the element. Markup extensions and extended converters need a
 * XamlServiceProvider filled through the AddService copies first. The class declares no fields, so
 * every method works only on its arguments and on static library members.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Drarivio.Orca.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        /// <summary>
        /// Builds the location string's Uri with the caller's UriKind. With UriKind.Relative a path
        /// without a scheme is accepted, while UriKind.Absolute rejects such a path with a
        /// UriFormatException. CreateSourceUri1 through CreateSourceUri15 all do the same thing.
        /// </summary>
        public static System.Uri CreateSourceUri1(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        /// <summary>
        /// Hands the element, the Uri and a line and column to VisualDiagnostics, which keeps the
        /// association so diagnostic tooling can map a live element back to its markup position.
        /// Nothing is returned, and the element itself is not changed.
        /// </summary>
        public static void RegisterSourceInfo1(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// Each Create method returns a fresh element with default property values and no parent.
        /// Nothing is attached until it is added to a children collection or assigned through a
        /// property such as ContentProperty.
        /// </summary>
        public static Xamarin.Forms.Label CreateLabel() => new Xamarin.Forms.Label();
        /// <summary>
        /// Joins the three parts with no separator added, so ConcatPath1("a", "/", "b") gives
        /// "a/b". A null part counts as empty under C# string concatenation, so (null, "x", null)
        /// gives "x". The result is a plain string suited to the CreateSourceUri methods.
        /// </summary>
        public static string ConcatPath1(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri2(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo2(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static Xamarin.Forms.StackLayout CreateStackLayout() => new Xamarin.Forms.StackLayout();
        public static string ConcatPath2(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri3(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo3(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// The header object is the value that goes into RadTabView's HeaderProperty, which is
        /// reached through GetTabViewHeaderProperty.
        /// </summary>
        public static Telerik.XamarinForms.Primitives.TabViewHeader CreateTabViewHeader() => new Telerik.XamarinForms.Primitives.TabViewHeader();
        public static string ConcatPath3(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri4(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo4(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// Per-tab header element; it is the kind of object TabViewItem's own HeaderProperty,
        /// reached through GetTabViewItemHeaderProperty, refers to.
        /// </summary>
        public static Telerik.XamarinForms.Primitives.TabViewHeaderItem CreateTabViewHeaderItem() => new Telerik.XamarinForms.Primitives.TabViewHeaderItem();
        public static string ConcatPath4(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri5(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo5(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// An empty DataTemplate with no content factory; it produces no view until one is supplied
        /// to it.
        /// </summary>
        public static Xamarin.Forms.DataTemplate CreateDataTemplate() => new Xamarin.Forms.DataTemplate();
        public static string ConcatPath5(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri6(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo6(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// Item style objects for RadListView are plain objects whose properties are set through
        /// the SetValue copies like any other BindableObject.
        /// </summary>
        public static Telerik.XamarinForms.DataControls.ListView.ListViewItemStyle CreateListViewItemStyle() => new Telerik.XamarinForms.DataControls.ListView.ListViewItemStyle();
        public static string ConcatPath6(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri7(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo7(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static Telerik.XamarinForms.DataControls.ListView.ListViewLinearLayout CreateListViewLinearLayout() => new Telerik.XamarinForms.DataControls.ListView.ListViewLinearLayout();
        public static string ConcatPath7(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri8(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo8(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// The list control gets its layout from a ListViewLinearLayout or ListViewGridLayout
        /// instance created by the neighbouring factories.
        /// </summary>
        public static Telerik.XamarinForms.DataControls.RadListView CreateRadListView() => new Telerik.XamarinForms.DataControls.RadListView();
        public static string ConcatPath8(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri9(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo9(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static Telerik.XamarinForms.Primitives.TabViewItem CreateTabViewItem() => new Telerik.XamarinForms.Primitives.TabViewItem();
        public static string ConcatPath9(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri10(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo10(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static Telerik.XamarinForms.DataControls.ListView.ListViewGridLayout CreateListViewGridLayout() => new Telerik.XamarinForms.DataControls.ListView.ListViewGridLayout();
        public static string ConcatPath10(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri11(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo11(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// The tab control is assembled from a TabViewHeader and TabViewItem instances, each
        /// created by its own factory in this class.
        /// </summary>
        public static Telerik.XamarinForms.Primitives.RadTabView CreateRadTabView() => new Telerik.XamarinForms.Primitives.RadTabView();
        public static string ConcatPath11(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri12(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo12(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static Xamarin.Forms.Grid CreateGrid() => new Xamarin.Forms.Grid();
        public static string ConcatPath12(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri13(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo13(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static Xamarin.Forms.AbsoluteLayout CreateAbsoluteLayout() => new Xamarin.Forms.AbsoluteLayout();
        public static string ConcatPath13(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri14(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo14(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        public static string ConcatPath14(string first, string second, string third) => first + second + third;
        public static System.Uri CreateSourceUri15(string uriString, System.UriKind kind) => new System.Uri(uriString, kind);
        public static void RegisterSourceInfo15(object target, System.Uri uri, int line, int column) => Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(target, uri, line, column);
        /// <summary>
        /// Reads the name scope attached to the element. The result is null when no scope has been
        /// attached yet, which is the case CreateNameScope and SetNameScope exist for.
        /// </summary>
        public static Xamarin.Forms.Internals.INameScope GetNameScope(Xamarin.Forms.BindableObject bindable) => Xamarin.Forms.Internals.NameScope.GetNameScope(bindable);
        /// <summary>
        /// A new scope starts empty and belongs to nothing until SetNameScope attaches it to an
        /// element.
        /// </summary>
        public static Xamarin.Forms.Internals.NameScope CreateNameScope() => new Xamarin.Forms.Internals.NameScope();
        /// <summary>
        /// Attaches the scope as an attached value on the element, so later GetNameScope calls on
        /// that element return it and RegisterName calls can target it.
        /// </summary>
        public static void SetNameScope(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.Internals.INameScope scope) => Xamarin.Forms.Internals.NameScope.SetNameScope(bindable, scope);
        /// <summary>
        /// Adds a name-to-object entry to the scope, which lets x:Reference lookups and FindByName
        /// resolve the object. Each name can be held only once per scope, and a repeated name is
        /// rejected by the scope. RegisterName1 through RegisterName5 are identical.
        /// </summary>
        public static void RegisterName1(Xamarin.Forms.Internals.INameScope scope, string name, object item) => scope.RegisterName(name, item);
        /// <summary>
        /// StyleId is a string identifier on the element that may still be null. Reading it first
        /// lets a caller set it only when empty rather than overwrite an existing id.
        /// </summary>
        public static string GetStyleId1(Xamarin.Forms.Element element) => element.StyleId;
        /// <summary>
        /// Overwrites StyleId unconditionally; pair it with the matching GetStyleId copy when an
        /// existing value must be kept.
        /// </summary>
        public static void SetStyleId1(Xamarin.Forms.Element element, string styleId) => element.StyleId = styleId;
        public static void RegisterName2(Xamarin.Forms.Internals.INameScope scope, string name, object item) => scope.RegisterName(name, item);
        public static string GetStyleId2(Xamarin.Forms.Element element) => element.StyleId;
        public static void SetStyleId2(Xamarin.Forms.Element element, string styleId) => element.StyleId = styleId;
        public static void RegisterName3(Xamarin.Forms.Internals.INameScope scope, string name, object item) => scope.RegisterName(name, item);
        public static string GetStyleId3(Xamarin.Forms.Element element) => element.StyleId;
        public static void SetStyleId3(Xamarin.Forms.Element element, string styleId) => element.StyleId = styleId;
        public static void RegisterName4(Xamarin.Forms.Internals.INameScope scope, string name, object item) => scope.RegisterName(name, item);
        public static string GetStyleId4(Xamarin.Forms.Element element) => element.StyleId;
        public static void SetStyleId4(Xamarin.Forms.Element element, string styleId) => element.StyleId = styleId;
        public static void RegisterName5(Xamarin.Forms.Internals.INameScope scope, string name, object item) => scope.RegisterName(name, item);
        public static string GetStyleId5(Xamarin.Forms.Element element) => element.StyleId;
        public static void SetStyleId5(Xamarin.Forms.Element element, string styleId) => element.StyleId = styleId;
        /// <summary>
        /// Stores the value that applies under the dark theme; the extension only holds it until
        /// ProvideBinding turns the extension into a binding.
        /// </summary>
        public static void SetDarkValue(Xamarin.Forms.Xaml.AppThemeBindingExtension extension, object value) => extension.Dark = value;
        /// <summary>
        /// Light-theme counterpart of SetDarkValue. Both values should be on the extension before
        /// ProvideBinding is called, because the binding is built from what the extension holds at
        /// that moment.
        /// </summary>
        public static void SetLightValue(Xamarin.Forms.Xaml.AppThemeBindingExtension extension, object value) => extension.Light = value;
        /// <summary>
        /// Starts an empty service container keyed by Type. Markup extensions and extended
        /// converters read from it, so the AddService calls must run before the provider is handed
        /// to ProvideBinding or ConvertFromInvariantString.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.XamlServiceProvider CreateServiceProvider1() => new Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
        /// <summary>
        /// Turns a RuntimeTypeHandle, such as the one behind a typeof expression, into its Type.
        /// That Type is what AddService uses as the lookup key, and it also feeds GetTypeInfo and
        /// GetAssembly.
        /// </summary>
        public static System.Type GetTypeFromHandle1(System.RuntimeTypeHandle handle) => System.Type.GetTypeFromHandle(handle);
        public static Xamarin.Forms.BindableProperty GetBackgroundColorProperty() => Xamarin.Forms.VisualElement.BackgroundColorProperty;
        /// <summary>
        /// The array lists the target object first and then its ancestors. Together with the
        /// property being set and the name scope, this lets a markup extension know what it is
        /// producing a value for and resolve names registered through RegisterName.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider CreateValueTargetProvider1(object[] objectAndParents, object targetProperty, Xamarin.Forms.Internals.INameScope scope) => new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(objectAndParents, targetProperty, scope);
        /// <summary>
        /// Registers the service object under the given Type key. The AddService copies differ only
        /// in name, and each should receive a distinct key so that lookups find the intended
        /// provider.
        /// </summary>
        public static void AddService1(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        public static void AddService2(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        /// <summary>
        /// Starts an empty prefix-to-namespace map; the type resolver cannot map any prefixed type
        /// name until AddNamespace fills it.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver CreateNamespaceResolver1() => new Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
        /// <summary>
        /// Maps one XML prefix to its namespace string. The resolver built later reads this map to
        /// split a name like prefix:Type into namespace and type.
        /// </summary>
        public static void AddNamespace1(Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver resolver, string prefix, string ns) => resolver.Add(prefix, ns);
        public static System.Type GetTypeFromHandle2(System.RuntimeTypeHandle handle) => System.Type.GetTypeFromHandle(handle);
        /// <summary>
        /// Converts the Type to TypeInfo through the reflection extension. Because TypeInfo derives
        /// from Type, the result can still be passed to GetAssembly1.
        /// </summary>
        public static System.Reflection.TypeInfo GetTypeInfo1(System.Type type) => System.Reflection.IntrospectionExtensions.GetTypeInfo(type);
        /// <summary>
        /// Supplies the assembly that the type resolver searches for local type names.
        /// </summary>
        public static System.Reflection.Assembly GetAssembly1(System.Type type) => type.Assembly;
        /// <summary>
        /// Combines the namespace map and the assembly into a resolver that turns prefixed names
        /// from markup into Type objects. It then goes into the service provider through an
        /// AddService copy.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.XamlTypeResolver CreateTypeResolver1(System.Xml.IXmlNamespaceResolver resolver, System.Reflection.Assembly assembly) => new Xamarin.Forms.Xaml.Internals.XamlTypeResolver(resolver, assembly);
        public static void AddService3(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        /// <summary>
        /// Holds a one-based line and position pair. It is only data until CreateLineInfoProvider
        /// wraps it.
        /// </summary>
        public static Xamarin.Forms.Xaml.XmlLineInfo CreateLineInfo1(int line, int position) => new Xamarin.Forms.Xaml.XmlLineInfo(line, position);
        /// <summary>
        /// Exposes the line and position as a service, so errors raised while a markup extension or
        /// converter runs can report where in the markup they came from.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider CreateLineInfoProvider1(System.Xml.IXmlLineInfo lineInfo) => new Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(lineInfo);
        public static void AddService4(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        /// <summary>
        /// Asks the extension for its BindingBase using the filled service provider. For an
        /// AppThemeBindingExtension the result carries the Light and Dark values set earlier, and a
        /// missing service can make ProvideValue fail.
        /// </summary>
        public static Xamarin.Forms.BindingBase ProvideBinding(Xamarin.Forms.Xaml.IMarkupExtension<Xamarin.Forms.BindingBase> extension, System.IServiceProvider serviceProvider) => extension.ProvideValue(serviceProvider);
        /// <summary>
        /// Attaches the binding to the property and replaces any binding already there. The bound
        /// value is resolved against the object's BindingContext, not fixed at this point.
        /// </summary>
        public static void SetBinding1(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, Xamarin.Forms.BindingBase binding) => bindable.SetBinding(property, binding);
        public static Xamarin.Forms.BindableProperty GetTitleProperty() => Xamarin.Forms.Page.TitleProperty;
        /// <summary>
        /// Writes a plain value directly and takes the place of the default for that property.
        /// SetValue1 through SetValue13 are identical, so any of them writes the same way.
        /// </summary>
        public static void SetValue1(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetHorizontalOptionsProperty() => Xamarin.Forms.View.HorizontalOptionsProperty;
        /// <summary>
        /// LayoutOptions are structs returned by value. Passing one to a SetValue copy boxes it,
        /// which matches the object parameter.
        /// </summary>
        public static Xamarin.Forms.LayoutOptions GetFillAndExpand() => Xamarin.Forms.LayoutOptions.FillAndExpand;
        public static void SetValue2(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetVerticalOptionsProperty() => Xamarin.Forms.View.VerticalOptionsProperty;
        /// <summary>
        /// LayoutBounds is an attached property: it lives on the child but is read by the parent
        /// AbsoluteLayout. Its meaning depends on LayoutFlags, reached through
        /// GetLayoutFlagsProperty, on the same child.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetLayoutBoundsProperty() => Xamarin.Forms.AbsoluteLayout.LayoutBoundsProperty;
        /// <summary>
        /// Returns the Rectangle already boxed so it can go straight into a SetValue copy. With
        /// proportional layout flags, (0.5, 0.5, 1, 1) centres a child filling the whole layout;
        /// without them the same numbers are device-independent units. A width or height of -1
        /// equals AbsoluteLayout.AutoSize.
        /// </summary>
        public static object CreateRectangle1(double x, double y, double width, double height) => new Xamarin.Forms.Rectangle(x, y, width, height);
        public static void SetValue3(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetLayoutFlagsProperty() => Xamarin.Forms.AbsoluteLayout.LayoutFlagsProperty;
        public static Xamarin.Forms.BindableProperty GetLoadingDelayProperty() => FFImageLoading.Forms.CachedImage.LoadingDelayProperty;
        /// <summary>
        /// CachedImage.LoadingDelay is an int? property. Boxing a Nullable&lt;int&gt; that has a
        /// value yields a boxed int, so CreateLoadingDelayValue(0) stores 0, not null.
        /// </summary>
        public static object CreateLoadingDelayValue(int delay) => new System.Nullable<int>(delay);
        public static Xamarin.Forms.BindableProperty GetAspectProperty() => FFImageLoading.Forms.CachedImage.AspectProperty;
        /// <summary>
        /// Transparent has alpha 0, so a background set to this value draws nothing over what lies
        /// behind it.
        /// </summary>
        public static Xamarin.Forms.Color GetTransparentColor() => Xamarin.Forms.Color.Transparent;
        public static Xamarin.Forms.BindableProperty GetSourceProperty() => FFImageLoading.Forms.CachedImage.SourceProperty;
        /// <summary>
        /// A new converter per call; it keeps no state between conversions.
        /// </summary>
        public static FFImageLoading.Forms.ImageSourceConverter CreateImageSourceConverter() => new FFImageLoading.Forms.ImageSourceConverter();
        /// <summary>
        /// Turns a source string into FFImageLoading's image source object. The result is typed
        /// object so it can go directly into SetValue with the source or error placeholder
        /// property.
        /// </summary>
        public static object ConvertImageSource(FFImageLoading.Forms.ImageSourceConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static Xamarin.Forms.BindableProperty GetRetryCountProperty() => FFImageLoading.Forms.CachedImage.RetryCountProperty;
        public static Xamarin.Forms.BindableProperty GetErrorPlaceholderProperty() => FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty;
        /// <summary>
        /// AbsoluteLayout's children list, exposed through ICollection&lt;View&gt;, so any AddView
        /// copy can append to it. Placement then comes from each child's LayoutBounds and
        /// LayoutFlags values.
        /// </summary>
        public static Xamarin.Forms.AbsoluteLayout.IAbsoluteList<Xamarin.Forms.View> GetAbsoluteLayoutChildren(Xamarin.Forms.AbsoluteLayout layout) => layout.Children;
        /// <summary>
        /// Appends the view and makes the layout its parent. AddView1 through AddView6 are
        /// identical, and order of addition is drawing order.
        /// </summary>
        public static void AddView1(System.Collections.Generic.ICollection<Xamarin.Forms.View> views, Xamarin.Forms.View view) => views.Add(view);
        public static object CreateRectangle2(double x, double y, double width, double height) => new Xamarin.Forms.Rectangle(x, y, width, height);
        public static void SetValue4(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetRowSpacingProperty() => Xamarin.Forms.Grid.RowSpacingProperty;
        public static Xamarin.Forms.BindableProperty GetColumnSpacingProperty() => Xamarin.Forms.Grid.ColumnSpacingProperty;
        public static Xamarin.Forms.BindableProperty GetPaddingProperty() => Xamarin.Forms.Layout.PaddingProperty;
        /// <summary>
        /// Arguments run left, top, right, bottom, so (0, 10, 0, 0) pads only the top by 10. The
        /// struct is returned boxed for SetValue.
        /// </summary>
        public static object CreateThickness1(double left, double top, double right, double bottom) => new Xamarin.Forms.Thickness(left, top, right, bottom);
        public static Xamarin.Forms.BindableProperty GetHeightProperty() => Xamarin.Forms.RowDefinition.HeightProperty;
        /// <summary>
        /// Converts strings to GridLength for RowDefinition heights.
        /// </summary>
        public static Xamarin.Forms.GridLengthTypeConverter CreateGridLengthConverter() => new Xamarin.Forms.GridLengthTypeConverter();
        /// <summary>
        /// "Auto" gives GridLength.Auto, "*" gives one star, "2*" gives two stars, and "40" gives
        /// an absolute 40 units. The boxed result goes to SetValue with the property from
        /// GetHeightProperty.
        /// </summary>
        public static object ConvertGridLength(Xamarin.Forms.GridLengthTypeConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static void SetValue5(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetRowDefinitionsProperty() => Xamarin.Forms.Grid.RowDefinitionsProperty;
        /// <summary>
        /// Returns the stored value as object. For RowDefinitionsProperty it must be cast to
        /// DefinitionCollection&lt;RowDefinition&gt; before AddRowDefinition can use it.
        /// </summary>
        public static object GetValue1(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property) => bindable.GetValue(property);
        /// <summary>
        /// Appends to the grid's existing collection rather than replacing it, so the first row
        /// added becomes row 0, the next row 1, and so on.
        /// </summary>
        public static void AddRowDefinition(Xamarin.Forms.DefinitionCollection<Xamarin.Forms.RowDefinition> rows, Xamarin.Forms.RowDefinition row) => rows.Add(row);
        public static Xamarin.Forms.BindableProperty GetOrientationProperty() => Xamarin.Forms.StackLayout.OrientationProperty;
        public static void SetValue6(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        /// <summary>
        /// Grid.Row is attached to the child and defaults to 0, so a child with no Row set sits in
        /// the first row.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetRowProperty() => Xamarin.Forms.Grid.RowProperty;
        /// <summary>
        /// Sets all four sides to one value: CreateThickness2(8) equals CreateThickness1(8, 8, 8,
        /// 8).
        /// </summary>
        public static object CreateThickness2(double uniformSize) => new Xamarin.Forms.Thickness(uniformSize);
        public static Xamarin.Forms.BindableProperty GetWidthRequestProperty() => Xamarin.Forms.VisualElement.WidthRequestProperty;
        public static void SetValue7(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetColumnProperty() => Xamarin.Forms.Grid.ColumnProperty;
        public static Xamarin.Forms.BindableProperty GetHeightRequestProperty() => Xamarin.Forms.VisualElement.HeightRequestProperty;
        public static Xamarin.Forms.BindableProperty GetIsVisibleProperty() => Xamarin.Forms.VisualElement.IsVisibleProperty;
        /// <summary>
        /// Parses strings into the bool stored by IsVisibleProperty.
        /// </summary>
        public static Xamarin.Forms.VisualElement.VisibilityConverter CreateVisibilityConverter1() => new Xamarin.Forms.VisualElement.VisibilityConverter();
        /// <summary>
        /// Accepts text such as "True" or "False" and returns it boxed, ready for SetValue with
        /// IsVisibleProperty.
        /// </summary>
        public static object ConvertVisibility1(Xamarin.Forms.VisualElement.VisibilityConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static Xamarin.Forms.BindableProperty GetIsEnabledProperty() => Xamarin.Forms.VisualElement.IsEnabledProperty;
        /// <summary>
        /// Generic Layout&lt;View&gt; children; the same AddView copies serve StackLayout and the
        /// other layouts deriving from it.
        /// </summary>
        public static System.Collections.Generic.IList<Xamarin.Forms.View> GetLayoutChildren(Xamarin.Forms.Layout<Xamarin.Forms.View> layout) => layout.Children;
        public static void AddView2(System.Collections.Generic.ICollection<Xamarin.Forms.View> views, Xamarin.Forms.View view) => views.Add(view);
        public static Xamarin.Forms.LayoutOptions GetCenterAndExpand() => Xamarin.Forms.LayoutOptions.CenterAndExpand;
        public static Xamarin.Forms.LayoutOptions GetStart() => Xamarin.Forms.LayoutOptions.Start;
        public static Xamarin.Forms.VisualElement.VisibilityConverter CreateVisibilityConverter2() => new Xamarin.Forms.VisualElement.VisibilityConverter();
        public static object ConvertVisibility2(Xamarin.Forms.VisualElement.VisibilityConverter converter, string value) => converter.ConvertFromInvariantString(value);
        /// <summary>
        /// The downsample sizes go through the usual SetValue copies.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetDownsampleWidthProperty() => FFImageLoading.Forms.CachedImage.DownsampleWidthProperty;
        public static Xamarin.Forms.BindableProperty GetDownsampleHeightProperty() => FFImageLoading.Forms.CachedImage.DownsampleHeightProperty;
        /// <summary>
        /// Takes the border colour as a hex string, for example "#FFFFFF". It is a plain property
        /// on the transformation, not a bindable one, so it is set directly.
        /// </summary>
        public static void SetBorderHexColor(FFImageLoading.Transformations.CircleTransformation transformation, string color) => transformation.BorderHexColor = color;
        /// <summary>
        /// Border thickness for the circular crop, stored as a double directly on the
        /// transformation.
        /// </summary>
        public static void SetBorderSize(FFImageLoading.Transformations.CircleTransformation transformation, double size) => transformation.BorderSize = size;
        /// <summary>
        /// Transformations holds a list. A configured CircleTransformation only affects an image
        /// once it has been added to that list.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetTransformationsProperty() => FFImageLoading.Forms.CachedImage.TransformationsProperty;
        /// <summary>
        /// Fetches the list from the image; the returned object must be cast to
        /// List&lt;ITransformation&gt; for AddTransformation.
        /// </summary>
        public static object GetValue2(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property) => bindable.GetValue(property);
        /// <summary>
        /// Adds to the list already held by the image's Transformations property instead of
        /// assigning a new one. Every added transformation stays in the list in the order added.
        /// </summary>
        public static void AddTransformation(System.Collections.Generic.List<FFImageLoading.Work.ITransformation> transformations, FFImageLoading.Work.ITransformation transformation) => transformations.Add(transformation);
        public static void AddView3(System.Collections.Generic.ICollection<Xamarin.Forms.View> views, Xamarin.Forms.View view) => views.Add(view);
        public static void SetValue8(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetTextColorProperty() => Xamarin.Forms.Label.TextColorProperty;
        public static void SetBinding2(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, Xamarin.Forms.BindingBase binding) => bindable.SetBinding(property, binding);
        public static Xamarin.Forms.BindableProperty GetFontSizeProperty() => Xamarin.Forms.Label.FontSizeProperty;
        /// <summary>
        /// Font sizes are converted through ConvertFromInvariantString with a service provider
        /// rather than the plain string overload. This lets the converter take into account the
        /// element the size is for.
        /// </summary>
        public static Xamarin.Forms.FontSizeConverter CreateFontSizeConverter() => new Xamarin.Forms.FontSizeConverter();
        /// <summary>
        /// A second, independent provider; its services are added through AddService5 through
        /// AddService8 and are not shared with the first.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.XamlServiceProvider CreateServiceProvider2() => new Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
        public static System.Type GetTypeFromHandle3(System.RuntimeTypeHandle handle) => System.Type.GetTypeFromHandle(handle);
        public static Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider CreateValueTargetProvider2(object[] objectAndParents, object targetProperty, Xamarin.Forms.Internals.INameScope scope) => new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(objectAndParents, targetProperty, scope);
        public static void AddService5(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        public static void AddService6(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        public static Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver CreateNamespaceResolver2() => new Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
        public static void AddNamespace2(Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver resolver, string prefix, string ns) => resolver.Add(prefix, ns);
        public static System.Type GetTypeFromHandle4(System.RuntimeTypeHandle handle) => System.Type.GetTypeFromHandle(handle);
        public static System.Reflection.TypeInfo GetTypeInfo2(System.Type type) => System.Reflection.IntrospectionExtensions.GetTypeInfo(type);
        public static System.Reflection.Assembly GetAssembly2(System.Type type) => type.Assembly;
        public static Xamarin.Forms.Xaml.Internals.XamlTypeResolver CreateTypeResolver2(System.Xml.IXmlNamespaceResolver resolver, System.Reflection.Assembly assembly) => new Xamarin.Forms.Xaml.Internals.XamlTypeResolver(resolver, assembly);
        public static void AddService7(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        public static Xamarin.Forms.Xaml.XmlLineInfo CreateLineInfo2(int line, int position) => new Xamarin.Forms.Xaml.XmlLineInfo(line, position);
        public static Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider CreateLineInfoProvider2(System.Xml.IXmlLineInfo lineInfo) => new Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(lineInfo);
        public static void AddService8(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, System.Type type, object service) => provider.Add(type, service);
        /// <summary>
        /// Converts a string with access to the service provider, so the converter can look up the
        /// target and type resolver registered through the AddService calls. Those services must be
        /// added before this call.
        /// </summary>
        public static object ConvertFromInvariantString(Xamarin.Forms.IExtendedTypeConverter converter, string value, System.IServiceProvider serviceProvider) => converter.ConvertFromInvariantString(value, serviceProvider);
        public static Xamarin.Forms.BindableProperty GetFontAttributesProperty() => Xamarin.Forms.Label.FontAttributesProperty;
        /// <summary>
        /// Parses font attribute text into flags.
        /// </summary>
        public static Xamarin.Forms.FontAttributesConverter CreateFontAttributesConverter() => new Xamarin.Forms.FontAttributesConverter();
        /// <summary>
        /// "Bold" and "Italic" map to single flags, and "Bold,Italic" combines both. The boxed
        /// result suits SetValue with FontAttributesProperty.
        /// </summary>
        public static object ConvertFontAttributes(Xamarin.Forms.FontAttributesConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static void AddView4(System.Collections.Generic.ICollection<Xamarin.Forms.View> views, Xamarin.Forms.View view) => views.Add(view);
        public static void AddView5(System.Collections.Generic.ICollection<Xamarin.Forms.View> views, Xamarin.Forms.View view) => views.Add(view);
        /// <summary>
        /// The grid's children list. A view added here lands at its Row and Column attached values,
        /// each 0 unless set.
        /// </summary>
        public static Xamarin.Forms.Grid.IGridList<Xamarin.Forms.View> GetGridChildren(Xamarin.Forms.Grid grid) => grid.Children;
        public static void AddView6(System.Collections.Generic.ICollection<Xamarin.Forms.View> views, Xamarin.Forms.View view) => views.Add(view);
        public static void SetValue9(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        /// <summary>
        /// This BackgroundColorProperty belongs to the Telerik toolbar base for header items and is
        /// a separate field from VisualElement's, which GetBackgroundColorProperty returns. The key
        /// has to match the element being styled.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetToolbarBackgroundColorProperty() => Telerik.XamarinForms.Primitives.RadToolbarBase<Telerik.XamarinForms.Primitives.TabViewHeaderItem>.BackgroundColorProperty;
        public static void SetValue10(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        /// <summary>
        /// Scrolling behaviour of the tab header strip, taken from the same generic toolbar base as
        /// the header background colour.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetIsScrollableProperty() => Telerik.XamarinForms.Primitives.RadToolbarBase<Telerik.XamarinForms.Primitives.TabViewHeaderItem>.IsScrollableProperty;
        /// <summary>
        /// Header slot of the whole tab control; its value is the TabViewHeader built by
        /// CreateTabViewHeader.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetTabViewHeaderProperty() => Telerik.XamarinForms.Primitives.RadTabView.HeaderProperty;
        public static void SetValue11(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        public static Xamarin.Forms.BindableProperty GetMarginProperty() => Xamarin.Forms.View.MarginProperty;
        /// <summary>
        /// Content holds a single view, so setting it replaces any previous content instead of
        /// adding alongside it.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetContentProperty() => Xamarin.Forms.ContentView.ContentProperty;
        public static void SetValue12(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
        /// <summary>
        /// Header property of an individual tab. It shares the name HeaderProperty with the tab
        /// control's but is a different field on a different type, so GetTabViewHeaderProperty
        /// cannot stand in for it.
        /// </summary>
        public static Xamarin.Forms.BindableProperty GetTabViewItemHeaderProperty() => Telerik.XamarinForms.Primitives.TabViewItem.HeaderProperty;
        public static void SetValue13(Xamarin.Forms.BindableObject bindable, Xamarin.Forms.BindableProperty property, object value) => bindable.SetValue(property, value);
    }
}
