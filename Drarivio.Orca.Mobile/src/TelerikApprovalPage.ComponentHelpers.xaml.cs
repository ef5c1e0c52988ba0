/*
 * Provides static one-line wrappers over Xamarin.Forms, Telerik, FFImageLoading and XAML runtime
 * calls, so a page's visual tree can be built through plain method calls: create a control, fetch
 * a BindableProperty, then set a constant with SetValue or a binding with SetBinding. Some of the
 * methods form small pipelines. Binding extensions are configured first and then turned into a
 * BindingBase. A XamlServiceProvider is filled with value-target, type-resolver and line-info
 * services before a markup extension or type converter uses it. Methods with numbered suffixes
 * behave the same as their unnumbered counterparts, and the class holds no state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using FFImageLoading.Forms;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using XamlInternals = Xamarin.Forms.Xaml.Internals;

namespace Drarivio.Orca.Mobile
{
    public partial class TelerikApprovalPage : ContentPage
    {
        private sealed partial class ComponentHelpers
        {
            /// <summary>
            /// Throws UriFormatException if uriString does not fit kind, and ArgumentNullException
            /// on null.
            /// </summary>
            public static Uri CreateUri(string uriString, UriKind kind) => new Uri(uriString, kind);

            /// <summary>
            /// Records uri, line and position against target in Xamarin.Forms visual diagnostics,
            /// so tooling can map an element back to its markup location. Nothing in this class
            /// reads the record back.
            /// </summary>
            public static void RegisterSourceInfo(object target, Uri uri, int line, int position) => VisualDiagnostics.RegisterSourceInfo(target, uri, line, position);

            public static RowDefinition CreateRowDefinition() => new RowDefinition();

            /// <summary>
            /// Plain concatenation in which a null operand counts as empty: Concat("Page", ".",
            /// "xaml") gives "Page.xaml", and Concat(null, "x", null) gives "x".
            /// </summary>
            public static string Concat(string first, string second, string third) => first + second + third;

            public static Uri CreateUri2(string uriString, UriKind kind) => new Uri(uriString, kind);

            public static void RegisterSourceInfo2(object target, Uri uri, int line, int position) => VisualDiagnostics.RegisterSourceInfo(target, uri, line, position);

            public static CachedImage CreateCachedImage() => new CachedImage();

            public static string Concat2(string first, string second, string third) => first + second + third;

            public static Uri CreateUri3(string uriString, UriKind kind) => new Uri(uriString, kind);

            public static void RegisterSourceInfo3(object target, Uri uri, int line, int position) => VisualDiagnostics.RegisterSourceInfo(target, uri, line, position);

            public static ListViewTemplateCell CreateTemplateCell() => new ListViewTemplateCell();

            public static string Concat3(string first, string second, string third) => first + second + third;

            public static Uri CreateUri4(string uriString, UriKind kind) => new Uri(uriString, kind);

            public static void RegisterSourceInfo4(object target, Uri uri, int line, int position) => VisualDiagnostics.RegisterSourceInfo(target, uri, line, position);

            /// <summary>
            /// Used with SetNameScope and RegisterName as one naming step: create a scope, attach
            /// it to the root with SetNameScope, then register each named element so name lookups
            /// from that root can find it.
            /// </summary>
            public static NameScope CreateNameScope() => new NameScope();

            public static void SetNameScope(BindableObject target, INameScope scope) => NameScope.SetNameScope(target, scope);

            /// <summary>
            /// NameScope.RegisterName throws ArgumentException when the name is already in the same
            /// scope, so each name can be registered only once per scope.
            /// </summary>
            public static void RegisterName(INameScope scope, string name, object value) => scope.RegisterName(name, value);

            /// <summary>
            /// Reads Element.StyleId, a plain string that registering a name in a scope does not
            /// set.
            /// </summary>
            public static string GetStyleId(Element element) => element.StyleId;

            public static void SetStyleId(Element element, string styleId) => element.StyleId = styleId;

            public static void RegisterName2(INameScope scope, string name, object value) => scope.RegisterName(name, value);

            public static string GetStyleId2(Element element) => element.StyleId;

            public static void SetStyleId2(Element element, string styleId) => element.StyleId = styleId;

            public static BindableProperty GetHorizontalOptionsProperty() => View.HorizontalOptionsProperty;

            /// <summary>
            /// The AndExpand options also ask a StackLayout parent for spare space. Inside a Grid
            /// the expand part has no effect.
            /// </summary>
            public static LayoutOptions GetFillAndExpand() => LayoutOptions.FillAndExpand;

            /// <summary>
            /// Stores a local value that replaces any earlier one. The value must be of, or
            /// convertible to, the property's type, or an ArgumentException is thrown.
            /// </summary>
            public static void SetValue(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            public static BindableProperty GetPaddingProperty() => Xamarin.Forms.Layout.PaddingProperty;

            /// <summary>
            /// Boxes the Thickness as object so it can go straight to SetValue. CreateThickness(8)
            /// gives 8 on all four sides.
            /// </summary>
            public static object CreateThickness(double uniformSize) => new Thickness(uniformSize);

            public static void SetValue2(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            public static BindableProperty GetColumnWidthProperty() => ColumnDefinition.WidthProperty;

            /// <summary>
            /// Parsing goes through ConvertFromInvariantString, so numbers read the same under
            /// every device culture. "Auto" gives an auto length, "*" one star, "2*" two stars, and
            /// "1.5" an absolute 1.5.
            /// </summary>
            public static GridLengthTypeConverter CreateGridLengthConverter() => new GridLengthTypeConverter();

            public static object ConvertGridLength(GridLengthTypeConverter converter, string value) => converter.ConvertFromInvariantString(value);

            public static void SetValue3(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            /// <summary>
            /// This property holds a collection, not a scalar. Read it with GetValue, cast the
            /// object to DefinitionCollection&lt;ColumnDefinition&gt;, and append with
            /// AddColumnDefinition rather than replacing it through SetValue.
            /// </summary>
            public static BindableProperty GetColumnDefinitionsProperty() => Grid.ColumnDefinitionsProperty;

            /// <summary>
            /// Returns the stored or default value typed as object, so callers must cast it to the
            /// property's type.
            /// </summary>
            public static object GetValue(BindableObject target, BindableProperty property) => target.GetValue(property);

            public static void AddColumnDefinition(DefinitionCollection<ColumnDefinition> definitions, ColumnDefinition definition) => definitions.Add(definition);

            public static BindableProperty GetBackgroundColorProperty() => VisualElement.BackgroundColorProperty;

            public static Color GetTransparent() => Color.Transparent;

            public static void SetValue4(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            public static BindableProperty GetWidthRequestProperty() => VisualElement.WidthRequestProperty;

            public static BindableProperty GetColumnProperty() => Grid.ColumnProperty;

            public static BindableProperty GetHeightRequestProperty() => VisualElement.HeightRequestProperty;

            /// <summary>
            /// BindingExtension.ProvideValue builds its binding from Mode and Path as they are at
            /// that moment. Both setters must therefore run before ProvideBinding, and later
            /// changes do not reach a binding already produced.
            /// </summary>
            public static void SetBindingMode(BindingExtension binding, BindingMode mode) => binding.Mode = mode;

            public static void SetBindingPath(BindingExtension binding, string path) => binding.Path = path;

            /// <summary>
            /// The result is meant for SetBinding, which makes the property follow the path on the
            /// target's BindingContext instead of holding a fixed value.
            /// </summary>
            public static BindingBase ProvideBinding(IMarkupExtension<BindingBase> extension, IServiceProvider serviceProvider) => extension.ProvideValue(serviceProvider);

            /// <summary>
            /// A bindable property of the app's InitialsView control, used with SetBinding the same
            /// way as the framework properties.
            /// </summary>
            public static BindableProperty GetInitialsNameProperty() => Controls.InitialsView.NameProperty;

            public static void SetBinding(BindableObject target, BindableProperty property, BindingBase binding) => target.SetBinding(property, binding);

            public static BindableProperty GetVerticalOptionsProperty() => View.VerticalOptionsProperty;

            public static LayoutOptions GetStart() => LayoutOptions.Start;

            /// <summary>
            /// Grid.Children places an added view in the cell given by its Grid.Row and Grid.Column
            /// values, which default to row 0 and column 0.
            /// </summary>
            public static Grid.IGridList<View> GetGridChildren(Grid grid) => grid.Children;

            public static void AddView(ICollection<View> views, View view) => views.Add(view);

            /// <summary>
            /// A span of 2 on a view in column 1 covers columns 1 and 2.
            /// </summary>
            public static BindableProperty GetColumnSpanProperty() => Grid.ColumnSpanProperty;

            /// <summary>
            /// Arguments run left, top, right, bottom: CreateThickness(0, 4, 0, 8) gives 4 above, 8
            /// below and no horizontal space.
            /// </summary>
            public static object CreateThickness(double left, double top, double right, double bottom) => new Thickness(left, top, right, bottom);

            public static BindableProperty GetTextProperty() => Label.TextProperty;

            public static void SetBinding2(BindableObject target, BindableProperty property, BindingBase binding) => target.SetBinding(property, binding);

            public static BindableProperty GetFontAttributesProperty() => Label.FontAttributesProperty;

            /// <summary>
            /// Parses names such as "Bold" or "Italic" into FontAttributes using the invariant
            /// culture.
            /// </summary>
            public static FontAttributesConverter CreateFontAttributesConverter() => new FontAttributesConverter();

            public static object ConvertFontAttributes(FontAttributesConverter converter, string value) => converter.ConvertFromInvariantString(value);

            public static void SetValue5(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            /// <summary>
            /// Light and Dark hold the two values an AppThemeBindingExtension chooses between by
            /// the current app theme. Set both before the extension provides its binding.
            /// </summary>
            public static void SetDark(AppThemeBindingExtension binding, object value) => binding.Dark = value;

            public static void SetLight(AppThemeBindingExtension binding, object value) => binding.Light = value;

            /// <summary>
            /// A new provider starts empty. The AddService methods fill it, keyed by service Type,
            /// and an extension or converter then asks for each service through GetService.
            /// </summary>
            public static XamlInternals.XamlServiceProvider CreateServiceProvider() => new XamlInternals.XamlServiceProvider();

            /// <summary>
            /// Turns a runtime type handle into a Type, the form AddService takes as its key.
            /// </summary>
            public static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

            /// <summary>
            /// Array.Copy throws when either range runs past its array. To put a new target ahead
            /// of a parent chain of 3 items, copy with sourceIndex 0, destinationIndex 1 and length
            /// 3 into a 4-slot array, which leaves index 0 for the target.
            /// </summary>
            public static void CopyArray(Array source, int sourceIndex, Array destination, int destinationIndex, int length) => Array.Copy(source, sourceIndex, destination, destinationIndex, length);

            public static BindableProperty GetTextColorProperty() => Label.TextColorProperty;

            /// <summary>
            /// objectAndParents lists the object being set first, then its ancestors. Together with
            /// targetProperty and the name scope, this lets an extension find which object and
            /// property its value is for.
            /// </summary>
            public static XamlInternals.SimpleValueTargetProvider CreateValueTargetProvider(object[] objectAndParents, object targetProperty, INameScope scope) => new XamlInternals.SimpleValueTargetProvider(objectAndParents, targetProperty, scope);

            public static void AddService(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            public static void AddService2(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            /// <summary>
            /// Maps XML prefixes to namespace strings, one pair per AddNamespace call. The filled
            /// resolver is then passed to CreateTypeResolver.
            /// </summary>
            public static XamlInternals.XmlNamespaceResolver CreateNamespaceResolver() => new XamlInternals.XmlNamespaceResolver();

            public static void AddNamespace(XamlInternals.XmlNamespaceResolver resolver, string prefix, string ns) => resolver.Add(prefix, ns);

            public static Type GetTypeFromHandle2(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

            public static TypeInfo GetTypeInfo(Type type) => IntrospectionExtensions.GetTypeInfo(type);

            public static Assembly GetAssembly(Type type) => type.Assembly;

            /// <summary>
            /// Resolves prefixed type names from markup by looking up the prefix in the namespace
            /// resolver, with assembly as the current assembly. GetAssembly or GetTypeInfo can
            /// supply that assembly from a known type.
            /// </summary>
            public static XamlInternals.XamlTypeResolver CreateTypeResolver(IXmlNamespaceResolver resolver, Assembly assembly) => new XamlInternals.XamlTypeResolver(resolver, assembly);

            public static void AddService3(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            /// <summary>
            /// Wraps a markup position so that a converter or extension that fails can report where
            /// it failed. Line and position are stored exactly as given.
            /// </summary>
            public static XmlLineInfo CreateLineInfo(int line, int position) => new XmlLineInfo(line, position);

            public static XamlInternals.XmlLineInfoProvider CreateLineInfoProvider(IXmlLineInfo lineInfo) => new XamlInternals.XmlLineInfoProvider(lineInfo);

            public static void AddService4(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            /// <summary>
            /// Accepts any IMarkupExtension&lt;BindingBase&gt;, including a configured
            /// AppThemeBindingExtension.
            /// </summary>
            public static BindingBase ProvideBinding2(IMarkupExtension<BindingBase> extension, IServiceProvider serviceProvider) => extension.ProvideValue(serviceProvider);

            public static BindableProperty GetFontSizeProperty() => Label.FontSizeProperty;

            public static FontSizeConverter CreateFontSizeConverter() => new FontSizeConverter();

            public static XamlInternals.XamlServiceProvider CreateServiceProvider2() => new XamlInternals.XamlServiceProvider();

            public static Type GetTypeFromHandle3(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

            public static void CopyArray2(Array source, int sourceIndex, Array destination, int destinationIndex, int length) => Array.Copy(source, sourceIndex, destination, destinationIndex, length);

            public static XamlInternals.SimpleValueTargetProvider CreateValueTargetProvider2(object[] objectAndParents, object targetProperty, INameScope scope) => new XamlInternals.SimpleValueTargetProvider(objectAndParents, targetProperty, scope);

            public static void AddService5(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            public static void AddService6(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            public static XamlInternals.XmlNamespaceResolver CreateNamespaceResolver2() => new XamlInternals.XmlNamespaceResolver();

            public static void AddNamespace2(XamlInternals.XmlNamespaceResolver resolver, string prefix, string ns) => resolver.Add(prefix, ns);

            public static Type GetTypeFromHandle4(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

            public static TypeInfo GetTypeInfo2(Type type) => IntrospectionExtensions.GetTypeInfo(type);

            public static Assembly GetAssembly2(Type type) => type.Assembly;

            public static XamlInternals.XamlTypeResolver CreateTypeResolver2(IXmlNamespaceResolver resolver, Assembly assembly) => new XamlInternals.XamlTypeResolver(resolver, assembly);

            public static void AddService7(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            public static XmlLineInfo CreateLineInfo2(int line, int position) => new XmlLineInfo(line, position);

            public static XamlInternals.XmlLineInfoProvider CreateLineInfoProvider2(IXmlLineInfo lineInfo) => new XamlInternals.XmlLineInfoProvider(lineInfo);

            public static void AddService8(XamlInternals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);

            /// <summary>
            /// Unlike the plain converters above, an IExtendedTypeConverter also receives the
            /// service provider. A font-size converter, for instance, resolves a named size such as
            /// "Medium" against the target element it finds there, so the value-target service must
            /// be added first.
            /// </summary>
            public static object ConvertWithServices(IExtendedTypeConverter converter, string value, IServiceProvider serviceProvider) => converter.ConvertFromInvariantString(value, serviceProvider);

            /// <summary>
            /// Layout children keep the order in which they are added, so the order of AddView
            /// calls sets the order in which a StackLayout arranges them.
            /// </summary>
            public static IList<View> GetLayoutChildren(Layout<View> layout) => layout.Children;

            public static void AddView2(ICollection<View> views, View view) => views.Add(view);

            public static BindableProperty GetLineBreakModeProperty() => Label.LineBreakModeProperty;

            public static void SetValue6(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            public static BindableProperty GetHasShadowProperty() => Frame.HasShadowProperty;

            /// <summary>
            /// The two-value form sets horizontal then vertical spacing: CreateThickness(10, 5)
            /// gives 10 on left and right and 5 on top and bottom.
            /// </summary>
            public static object CreateThickness(double horizontalSize, double verticalSize) => new Thickness(horizontalSize, verticalSize);

            public static void SetBinding3(BindableObject target, BindableProperty property, BindingBase binding) => target.SetBinding(property, binding);

            public static LayoutOptions GetCenterAndExpand() => LayoutOptions.CenterAndExpand;

            public static BindableProperty GetCornerRadiusProperty() => Frame.CornerRadiusProperty;

            /// <summary>
            /// Frame derives from Layout, so this property applies to it and hides content drawn
            /// outside its bounds.
            /// </summary>
            public static BindableProperty GetIsClippedToBoundsProperty() => Xamarin.Forms.Layout.IsClippedToBoundsProperty;

            public static Color GetWhite() => Color.White;

            /// <summary>
            /// Frame derives from ContentView, so its single child is set through ContentProperty
            /// with SetValue rather than added to a children list.
            /// </summary>
            public static BindableProperty GetContentProperty() => ContentView.ContentProperty;

            public static void SetValue7(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            public static void AddView3(ICollection<View> views, View view) => views.Add(view);

            public static void AddView4(ICollection<View> views, View view) => views.Add(view);

            public static void AddView5(ICollection<View> views, View view) => views.Add(view);

            public static void AddView6(ICollection<View> views, View view) => views.Add(view);

            /// <summary>
            /// Row heights parse the same way as column widths: "Auto", "*", "2*" or a plain
            /// number.
            /// </summary>
            public static BindableProperty GetRowHeightProperty() => RowDefinition.HeightProperty;

            public static GridLengthTypeConverter CreateGridLengthConverter2() => new GridLengthTypeConverter();

            public static object ConvertGridLength2(GridLengthTypeConverter converter, string value) => converter.ConvertFromInvariantString(value);

            public static void SetValue8(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            /// <summary>
            /// As with columns, read the row collection with GetValue, cast it, and append to it
            /// with AddRowDefinition.
            /// </summary>
            public static BindableProperty GetRowDefinitionsProperty() => Grid.RowDefinitionsProperty;

            public static void AddRowDefinition(DefinitionCollection<RowDefinition> definitions, RowDefinition definition) => definitions.Add(definition);

            public static BindableProperty GetRowProperty() => Grid.RowProperty;

            public static BindableProperty GetOrientationProperty() => StackLayout.OrientationProperty;

            public static void SetValue9(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);

            /// <summary>
            /// When the bound value is false, the element is hidden and takes no space in its
            /// parent's layout.
            /// </summary>
            public static BindableProperty GetIsVisibleProperty() => VisualElement.IsVisibleProperty;

            public static void SetBinding4(BindableObject target, BindableProperty property, BindingBase binding) => target.SetBinding(property, binding);

            public static BindableProperty GetLoadingDelayProperty() => CachedImage.LoadingDelayProperty;

            /// <summary>
            /// Wraps value in a one-element int?[] returned as object: CreateNullableIntArray(200)
            /// gives an array whose only item is 200.
            /// </summary>
            public static object CreateNullableIntArray(int value) => new int?[] { value };

            public static BindableProperty GetAspectProperty() => CachedImage.AspectProperty;

            public static BindableProperty GetImageSourceProperty() => CachedImage.SourceProperty;

            /// <summary>
            /// FFImageLoading's own converter, named in full because Xamarin.Forms also defines an
            /// ImageSourceConverter. ConvertImageSource parses with the invariant culture.
            /// </summary>
            public static FFImageLoading.Forms.ImageSourceConverter CreateImageSourceConverter() => new FFImageLoading.Forms.ImageSourceConverter();

            public static object ConvertImageSource(FFImageLoading.Forms.ImageSourceConverter converter, string value) => converter.ConvertFromInvariantString(value);

            /// <summary>
            /// RetryCount and ErrorPlaceholder control how a CachedImage behaves when loading
            /// fails.
            /// </summary>
            public static BindableProperty GetRetryCountProperty() => CachedImage.RetryCountProperty;

            public static BindableProperty GetErrorPlaceholderProperty() => CachedImage.ErrorPlaceholderProperty;

            public static void AddView7(ICollection<View> views, View view) => views.Add(view);

            public static void AddView8(ICollection<View> views, View view) => views.Add(view);

            /// <summary>
            /// Assigning ViewCell.View replaces any view the cell held before, so the view should
            /// be fully built before or after this call but set only once.
            /// </summary>
            public static void SetCellView(ViewCell cell, View view) => cell.View = view;
        }
    }
}
