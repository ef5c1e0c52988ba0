/*
 * Static one-line helpers that each forward a single call to Xamarin.Forms, the ProgressRing
 * plugin or FFImageLoading, so a page's visual tree can be built step by step from plain calls.
 * They fall into a few groups: adding child views, returning BindableProperty identifiers, setting
 * values or bindings on a target, converting XAML-style strings into typed values, and building an
 * XamlServiceProvider. A property getter supplies the identifier that SetValue or SetBinding then
 * applies to a target object. Converters that need context, such as the font size converter, take
 * the assembled service provider through ConvertWithServiceProvider.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ProgressRingControl.Forms.Plugin;

namespace Drarivio.Orca.Mobile
{
    public partial class LoginApproval : ContentPage
    {
        /// <summary>
        /// AddView1 through AddView11 each pass the view straight to the collection's Add, so any
        /// of them adds the view to the given children.
        /// </summary>
        public static void AddView1(ICollection<View> children, View view) => children.Add(view);
        /// <summary>
        /// Returns the grid's live child list, which is also an ICollection&lt;View&gt;, so it can
        /// be handed to any of the AddView helpers.
        /// </summary>
        public static Grid.IGridList<View> GetGridChildren(Grid grid) => grid.Children;
        public static void AddView2(ICollection<View> children, View view) => children.Add(view);
        /// <summary>
        /// Getters like this return the static property identifier, not a value; it only takes
        /// effect once passed with a target to a SetValue or SetBinding helper.
        /// </summary>
        public static BindableProperty GetHeightRequestProperty() => VisualElement.HeightRequestProperty;
        /// <summary>
        /// SetValue1 through SetValue8 all call BindableObject.SetValue; the value is typed as
        /// object so that boxed results from the Create and Convert helpers can be passed in
        /// directly.
        /// </summary>
        public static void SetValue1(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        public static BindableProperty GetWidthRequestProperty() => VisualElement.WidthRequestProperty;
        public static BindableProperty GetRotationYProperty() => VisualElement.RotationYProperty;
        /// <summary>
        /// The ring properties belong to ProgressRing, so the target given with them must be a
        /// ProgressRing.
        /// </summary>
        public static BindableProperty GetRingThicknessProperty() => ProgressRing.RingThicknessProperty;
        public static BindableProperty GetRingProgressColorProperty() => ProgressRing.RingProgressColorProperty;
        /// <summary>
        /// Components are doubles on a 0 to 1 scale; for example (1, 0.5, 0, 1) gives an opaque
        /// orange. The Color comes back boxed as object for use with SetValue.
        /// </summary>
        public static object CreateColor1(double red, double green, double blue, double alpha) => new Color(red, green, blue, alpha);
        public static BindableProperty GetRingBaseColorProperty() => ProgressRing.RingBaseColorProperty;
        public static Color GetLightGray() => Color.LightGray;
        public static void AddView3(ICollection<View> children, View view) => children.Add(view);
        public static BindableProperty GetFontAttributesProperty() => Label.FontAttributesProperty;
        /// <summary>
        /// Parses names such as "Bold" or "Italic" into a FontAttributes value, returned as object.
        /// </summary>
        public static FontAttributesConverter CreateFontAttributesConverter() => new FontAttributesConverter();
        public static object ConvertFontAttributes(FontAttributesConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static void AddView4(ICollection<View> children, View view) => children.Add(view);
        public static void AddView5(ICollection<View> children, View view) => children.Add(view);
        public static BindableProperty GetColumnWidthProperty() => ColumnDefinition.WidthProperty;
        /// <summary>
        /// Parses grid sizes: "Auto" gives an auto length, "*" or "2*" a star length, and a plain
        /// number such as "100" an absolute length.
        /// </summary>
        public static GridLengthTypeConverter CreateGridLengthConverter() => new GridLengthTypeConverter();
        public static object ConvertGridLength(GridLengthTypeConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static void SetValue2(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        public static BindableProperty GetColumnDefinitionsProperty() => Grid.ColumnDefinitionsProperty;
        /// <summary>
        /// Columns are numbered in the order they are added, and that index is what a
        /// Grid.ColumnProperty value refers to.
        /// </summary>
        public static void AddColumnDefinition(DefinitionCollection<ColumnDefinition> definitions, ColumnDefinition definition) => definitions.Add(definition);
        public static void SetValue3(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        public static BindableProperty GetColumnProperty() => Grid.ColumnProperty;
        /// <summary>
        /// The binding resolves its path against the target's BindingContext, so it updates
        /// whenever that context changes.
        /// </summary>
        public static void SetBinding1(BindableObject target, BindableProperty property, BindingBase binding) => target.SetBinding(property, binding);
        public static BindableProperty GetCornerRadiusProperty() => Frame.CornerRadiusProperty;
        /// <summary>
        /// Uses one size on all four sides; 10 gives left, top, right and bottom of 10 each.
        /// </summary>
        public static object CreateThickness(double uniformSize) => new Thickness(uniformSize);
        /// <summary>
        /// Sets only the iOS entry of the OnPlatform; GetPlatformValue then uses its conversion to
        /// bool to pick the value for the platform the app is running on.
        /// </summary>
        public static void SetIosValue(OnPlatform<bool> onPlatform, bool value) => onPlatform.iOS = value;
        public static BindableProperty GetHasShadowProperty() => Frame.HasShadowProperty;
        public static bool GetPlatformValue(OnPlatform<bool> onPlatform) => (bool)onPlatform;
        /// <summary>
        /// DownsampleToViewSize is a CachedImage property, so the target must be a CachedImage.
        /// </summary>
        public static BindableProperty GetDownsampleToViewSizeProperty() => FFImageLoading.Forms.CachedImage.DownsampleToViewSizeProperty;
        public static void AddView6(ICollection<View> children, View view) => children.Add(view);
        public static BindableProperty GetLabelTextProperty() => Label.TextProperty;
        public static void SetValue4(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        /// <summary>
        /// ContentView.ContentProperty and the ContentPage.ContentProperty returned further down
        /// are separate identifiers; each must be used with a target of its own type.
        /// </summary>
        public static BindableProperty GetContentViewContentProperty() => ContentView.ContentProperty;
        public static void SetValue5(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        public static void AddView7(ICollection<View> children, View view) => children.Add(view);
        public static BindableProperty GetOrientationProperty() => StackLayout.OrientationProperty;
        public static LayoutOptions GetEndAndExpand() => LayoutOptions.EndAndExpand;
        public static BindableProperty GetButtonTextProperty() => Button.TextProperty;
        public static void SetValue6(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        public static BindableProperty GetBorderRadiusProperty() => Button.BorderRadiusProperty;
        public static void SetValue7(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
        public static object CreateColor2(double red, double green, double blue, double alpha) => new Color(red, green, blue, alpha);
        public static BindableProperty GetButtonTextColorProperty() => Button.TextColorProperty;
        public static Color GetWhite() => Color.White;
        public static BindableProperty GetButtonFontSizeProperty() => Button.FontSizeProperty;
        /// <summary>
        /// FontSizeConverter is an IExtendedTypeConverter; a named size such as "Medium" depends on
        /// the target element, which it reads from the service provider passed to
        /// ConvertWithServiceProvider.
        /// </summary>
        public static FontSizeConverter CreateFontSizeConverter() => new FontSizeConverter();
        /// <summary>
        /// The provider built here is filled through the AddService helpers with a value target
        /// provider, a type resolver and a line info provider, and is then handed to
        /// ConvertWithServiceProvider.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.XamlServiceProvider CreateServiceProvider() => new Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
        public static Type GetTypeFromHandle1(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
        /// <summary>
        /// The first entry of parents is treated as the target object, and the entries after it as
        /// its ancestors; property names what is being set.
        /// </summary>
        public static Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider CreateValueTargetProvider(object[] parents, object property, Xamarin.Forms.Internals.INameScope scope) => new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(parents, property, scope);
        public static void AddService1(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);
        public static void AddService2(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);
        public static Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver CreateNamespaceResolver() => new Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
        /// <summary>
        /// Each prefix maps to an XML namespace; the type resolver uses these mappings to turn
        /// prefixed type names into types.
        /// </summary>
        public static void AddNamespace(Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver resolver, string prefix, string ns) => resolver.Add(prefix, ns);
        public static Type GetTypeFromHandle2(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
        /// <summary>
        /// GetTypeInfo and GetAssembly supply the assembly that the type resolver searches for
        /// types that have no assembly of their own in their namespace.
        /// </summary>
        public static System.Reflection.TypeInfo GetTypeInfo(Type type) => System.Reflection.IntrospectionExtensions.GetTypeInfo(type);
        public static System.Reflection.Assembly GetAssembly(Type type) => type.Assembly;
        public static Xamarin.Forms.Xaml.Internals.XamlTypeResolver CreateTypeResolver(System.Xml.IXmlNamespaceResolver resolver, System.Reflection.Assembly assembly) => new Xamarin.Forms.Xaml.Internals.XamlTypeResolver(resolver, assembly);
        public static void AddService3(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);
        /// <summary>
        /// The line and position given here are what the line info provider reports when a
        /// conversion fails.
        /// </summary>
        public static XmlLineInfo CreateLineInfo(int lineNumber, int linePosition) => new XmlLineInfo(lineNumber, linePosition);
        public static Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider CreateLineInfoProvider(System.Xml.IXmlLineInfo lineInfo) => new Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(lineInfo);
        public static void AddService4(Xamarin.Forms.Xaml.Internals.XamlServiceProvider provider, Type serviceType, object service) => provider.Add(serviceType, service);
        public static object ConvertWithServiceProvider(IExtendedTypeConverter converter, string value, System.IServiceProvider serviceProvider) => converter.ConvertFromInvariantString(value, serviceProvider);
        /// <summary>
        /// This uses a C# event subscription, so adding the same handler twice makes it run twice
        /// on each click.
        /// </summary>
        public static void AddClickedHandler(Button button, EventHandler handler) => button.Clicked += handler;
        public static void AddView8(ICollection<View> children, View view) => children.Add(view);
        public static void AddView9(ICollection<View> children, View view) => children.Add(view);
        /// <summary>
        /// Returns the rectangle boxed, ready to pass as a value to a SetValue helper.
        /// </summary>
        public static object CreateRectangle(double x, double y, double width, double height) => new Rectangle(x, y, width, height);
        public static BindableProperty GetIsVisibleProperty() => VisualElement.IsVisibleProperty;
        /// <summary>
        /// Parses "true" or "false" into the bool that IsVisibleProperty expects.
        /// </summary>
        public static VisualElement.VisibilityConverter CreateVisibilityConverter() => new VisualElement.VisibilityConverter();
        public static object ConvertVisibility(VisualElement.VisibilityConverter converter, string value) => converter.ConvertFromInvariantString(value);
        public static void SetBinding2(BindableObject target, BindableProperty property, BindingBase binding) => target.SetBinding(property, binding);
        public static void AddView10(ICollection<View> children, View view) => children.Add(view);
        public static void AddView11(ICollection<View> children, View view) => children.Add(view);
        /// <summary>
        /// Page-level content; setting it through SetValue8 on the page replaces whatever view the
        /// page showed before.
        /// </summary>
        public static BindableProperty GetPageContentProperty() => ContentPage.ContentProperty;
        public static void SetValue8(BindableObject target, BindableProperty property, object value) => target.SetValue(property, value);
    }
}
