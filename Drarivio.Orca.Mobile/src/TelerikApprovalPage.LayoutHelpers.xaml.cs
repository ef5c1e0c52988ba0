/*
 * Static one-expression helpers that each wrap a single Xamarin.Forms, FFImageLoading or
 * reflection call used to assemble views. Each helper does one of three things: returns a bindable
 * property, layout option or color; builds a value such as a Thickness, Rectangle, converter or
 * resolver; or performs one action such as SetValue, SetBinding, adding a child or subscribing an
 * event. String values are turned into typed values through type converters and markup extensions.
 * When a conversion needs context, it gets an XamlServiceProvider filled with a value-target
 * provider, a XamlTypeResolver built from an XmlNamespaceResolver and an assembly, and an
 * XmlLineInfoProvider, each keyed by a Type obtained from a RuntimeTypeHandle. None of the helpers
 * holds state, so call order comes only from data: a converter, resolver or provider must be built
 * and filled before it is passed to ProvideValue or ConvertFromInvariantString. Many helpers
 * repeat the same call under different names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

using Telerik.XamarinForms.Input;
using FFImageLoading.Forms;


namespace Drarivio.Orca.Mobile
{
  public partial class TelerikApprovalPage : ContentPage
  {
    /// <summary>
    /// Stores the value directly as the property's local value with no conversion, so the object
    /// passed in must already have the property's type, such as a Thickness for Padding or a bool
    /// for IsVisible.
    /// </summary>
    public static void StringIdsApplicationDirectory(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    /// <summary>
    /// LayoutFlags is an attached property, so it is set on the child view, not on the
    /// AbsoluteLayout, and it decides whether that child's LayoutBounds values are read as
    /// proportions or as device units.
    /// </summary>
    public static BindableProperty RemoteAppEntrygetMaxSupportedDateTime() => AbsoluteLayout.LayoutFlagsProperty;
    public static BindableProperty lpfuncdescFullTrust() => CachedImage.AspectProperty;
    public static Xamarin.Forms.BindableProperty KeysNormalizedgetPosition() => CachedImage.LoadingDelayProperty;
    /// <summary>
    /// Wraps the integer in a one-element nullable-int array returned as object; for example 3
    /// gives an int?[] whose single element is 3.
    /// </summary>
    public static object getSourceExceptionToTitleCase(int e) => new int?[1]
    {
      new int?(e)
    };

    /// <summary>
    /// Transparent has an alpha of zero, so a background or border set to it is not drawn.
    /// </summary>
    public static Xamarin.Forms.Color DateTimeStylesTargetFrameworkName() => Color.Transparent;
    public static BindableProperty RtFieldInfoDependentOSMetadataEntry() => CachedImage.SourceProperty;
    /// <summary>
    /// Creates a new converter on every call; nothing is cached between conversions.
    /// </summary>
    public static FFImageLoading.Forms.ImageSourceConverter IsWindowsIdentityFlowSuppressedCreateWrapperOfType() => new FFImageLoading.Forms.ImageSourceConverter();
    /// <summary>
    /// Parses the string into an image source for CachedImage.Source, such as a file name or URI;
    /// the result comes back as object and is meant to be passed to a SetValue helper.
    /// </summary>
    public static object EnumCategoriesDesktop(FFImageLoading.Forms.ImageSourceConverter e, string x) => e.ConvertFromInvariantString(x);
    public static BindableProperty VTSAFEARRAYCustomErrorsEntry() => CachedImage.RetryCountProperty;
    public static BindableProperty PiStartOfUserTypes() => CachedImage.ErrorPlaceholderProperty;
    /// <summary>
    /// IAbsoluteList&lt;View&gt; also implements ICollection&lt;View&gt;, so the returned list can
    /// be passed straight to the Add helpers that take ICollection&lt;View&gt;.
    /// </summary>
    public static AbsoluteLayout.IAbsoluteList<View> INVOKEFUNCGetToken(AbsoluteLayout e) => e.Children;
    public static void INVOKEFUNCAccessDeniedObject(ICollection<View> e, View x) => e.Add(x);
    /// <summary>
    /// Argument order is x, y, width, height; with proportional LayoutFlags, (0, 0, 1, 1) makes the
    /// child fill the whole AbsoluteLayout. The result is boxed so it fits the object parameter of
    /// SetValue.
    /// </summary>
    public static object StackOverflowExceptionEndEvent(double e, double x, double @as, double by) => new Rectangle(e, x, @as, by);
    public static void GetCompressedStackIConnectionPoint(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    /// <summary>
    /// RowSpacing and ColumnSpacing are the gaps between cells, in device units, and do not add
    /// space around the grid's outer edge.
    /// </summary>
    public static BindableProperty RsaKeyExchangeToCharArray() => Grid.RowSpacingProperty;
    public static BindableProperty DXYNVarpop() => Grid.ColumnSpacingProperty;
    public static BindableProperty EnumeratorCommandLineFile() => Xamarin.Forms.Layout.PaddingProperty;
    /// <summary>
    /// Argument order is left, top, right, bottom, so (10, 5, 10, 5) gives 10 units on each side
    /// and 5 above and below.
    /// </summary>
    public static object SubscribeSafeLsaPolicyHandle(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    public static BindableProperty VersionCompatibilityTotalHours() => RowDefinition.HeightProperty;
    /// <summary>
    /// Each call creates a new converter; it is used with the next helper to read row heights
    /// written as text.
    /// </summary>
    public static GridLengthTypeConverter NextBytesGetRuntimeEvent() => new GridLengthTypeConverter();
    /// <summary>
    /// Parses grid-length text: "Auto" sizes to content, "*" takes a share of the remaining space,
    /// "2*" takes twice the share of "*", and a plain number such as "40" is an absolute height.
    /// </summary>
    public static object DriveInfoATTPresence(GridLengthTypeConverter e, string x) => e.ConvertFromInvariantString(x);
    public static void getResourceTypeResourcesDependencyHasCustomAttribute(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static BindableProperty QueueEnumeratorRegisterWellKnownClientType() => Grid.RowDefinitionsProperty;
    /// <summary>
    /// GetValue returns object, so the RowDefinitions collection read here must be cast to
    /// DefinitionCollection&lt;RowDefinition&gt; before it can be passed to the Add helper below.
    /// </summary>
    public static object ThreeLetterWindowsLanguageNamegetIsBrowserSave(BindableObject e, BindableProperty x) => e.GetValue(x);
    /// <summary>
    /// Rows are laid out in the order they are added, so the index used for Grid.Row matches the
    /// position in this collection.
    /// </summary>
    public static void GetCertHashStringInternetCache(DefinitionCollection<RowDefinition> e, RowDefinition x) => e.Add(x);
    /// <summary>
    /// Grid.Row is attached and is set on the child; a row index with no matching RowDefinition
    /// still places the child, and the grid adds an automatic row for it.
    /// </summary>
    public static BindableProperty IUnrestrictedPermissionRsaFull() => Grid.RowProperty;
    public static void TaskContinuationOidKeyType(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static BindableProperty KeyValuePairSignal() => StackLayout.OrientationProperty;
    /// <summary>
    /// CenterAndExpand centres the view and also asks a StackLayout to give it a share of any spare
    /// space along the stack's direction.
    /// </summary>
    public static LayoutOptions getCanBeCanceledModifyAccessRule() => LayoutOptions.CenterAndExpand;
    /// <summary>
    /// One value applies to all four sides, so 8 gives left, top, right and bottom each 8.
    /// </summary>
    public static object WaitForFullGCApproachMapNameToOID(double e) => new Thickness(e);
    public static BindableProperty ScrollLockOnDictionaryNode() => View.MarginProperty;
    public static object CryptoStreamPOLICYTRUSTADMIN(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    /// <summary>
    /// Mode and Path must be set before the binding is produced, because ProvideValue builds the
    /// Binding from the extension's current values and later changes do not reach it.
    /// </summary>
    public static void NDataWriteAsyncInternald(BindingExtension e, BindingMode x) => e.Mode = x;
    public static void InitialremoveModuleResolve(BindingExtension e, string x) => e.Path = x;
    /// <summary>
    /// Produces the Binding object that the SetBinding helpers attach; the service provider passed
    /// in may be unused by a binding extension.
    /// </summary>
    public static BindingBase MetadataSectionKeyInfoElementLookup(IMarkupExtension<BindingBase> e, IServiceProvider x) => e.ProvideValue(x);
    public static BindableProperty setHashAlgorithmHashReference() => VisualElement.IsVisibleProperty;
    /// <summary>
    /// Without a Source on the binding, the path is resolved against the target's BindingContext,
    /// and the binding updates whenever that context changes.
    /// </summary>
    public static void GetCurFileCdsSyncEtwBCLProvider(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
    public static LayoutOptions COREPATHTOOLONGStoreAndDispatch() => LayoutOptions.Start;
    /// <summary>
    /// Layout&lt;View&gt;.Children serves StackLayout, Grid and other view layouts alike, so one
    /// helper covers all of them.
    /// </summary>
    public static IList<View> DelayIgnoreNonSpace(Layout<View> e) => e.Children;
    public static void HashSizeControlEvidence(ICollection<View> e, View x) => e.Add(x);
    public static void setLicenseFileResWriterData(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
    /// <summary>
    /// A local value set this way stays in place until it is set again or cleared.
    /// </summary>
    public static void getTryOffsetBaseDirectory(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static LayoutOptions getExceptionMessagelpvarValue() => LayoutOptions.StartAndExpand;
    public static BindableProperty getCursorVisibleDigestValue() => Label.TextColorProperty;
    public static BindableProperty DecryptGetFieldToken() => Label.FontSizeProperty;
    /// <summary>
    /// FontSizeConverter also accepts named sizes such as "Medium". It resolves them through the
    /// value-target service in the provider, so the provider is filled before conversion.
    /// </summary>
    public static FontSizeConverter PreviousValuegetSelfAffectingProcessMgmt() => new FontSizeConverter();
    /// <summary>
    /// Starts an empty service container; services are added by Type key through the Add helpers
    /// below, and a lookup by a type that was never added finds nothing.
    /// </summary>
    public static XamlServiceProvider ArgumentOutOfRangeIndexFrameworkDescription() => new XamlServiceProvider();
    /// <summary>
    /// Turns a RuntimeTypeHandle into its Type, which then serves as the key under which a service
    /// is registered.
    /// </summary>
    public static Type BindReferenceToAssemblyIdentityZone(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    /// <summary>
    /// The first array element is taken as the object being set, followed by its parents; the
    /// second argument identifies the target property, and the name scope answers name lookups.
    /// </summary>
    public static SimpleValueTargetProvider TBStrPOLICYCREATESECRET(object[] e, object x, Xamarin.Forms.Internals.INameScope @as) => new SimpleValueTargetProvider(e, x, @as);
    public static void getIetfLanguageTagCausalitySource(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static void SafeHandleZeroOrMinusOneIsInvalidmtime(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    /// <summary>
    /// Holds prefix-to-namespace pairs so that prefixed type names in values can be resolved.
    /// </summary>
    public static XmlNamespaceResolver getDirectoryNameCMSSECTIONIDWINDOWCLASSSECTION() => new XmlNamespaceResolver();
    /// <summary>
    /// First argument is the prefix, second the XML namespace it stands for; adding the same prefix
    /// twice keeps one mapping.
    /// </summary>
    public static void EnableJITcompileOptimizerFileImportPath(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);
    public static Type LargestWindowWidthSetHandleAsInvalid(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    /// <summary>
    /// GetTypeInfo exposes the reflection details of the Type for callers that read members through
    /// TypeInfo.
    /// </summary>
    public static System.Reflection.TypeInfo SeparatorObjectWithMapTyped(Type e) => e.GetTypeInfo();
    public static System.Reflection.Assembly DefaultDecoderFormatDouble(Type e) => e.Assembly;
    /// <summary>
    /// The resolver looks up prefixed names through the namespace resolver and uses the assembly to
    /// find types that are local to it, so the assembly is taken from a type already known to live
    /// there.
    /// </summary>
    public static XamlTypeResolver DelayPromiseSizeParamIndex(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);
    public static void PathHelpergetWindow(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    /// <summary>
    /// Records a line and position so that a conversion error can report where the value came from.
    /// </summary>
    public static XmlLineInfo FullTrustZoneInternetAuditRuleType(int e, int x) => new XmlLineInfo(e, x);
    /// <summary>
    /// Wraps the line information as a service so that converters and extensions can read it from
    /// the provider.
    /// </summary>
    public static XmlLineInfoProvider PoprefpopipopiBufferWidth(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);
    public static void RegisterObjectParamDelegateBindingFlags(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    /// <summary>
    /// Unlike plain type conversion, this overload passes the service provider along, which named
    /// font sizes and similar context-dependent values need.
    /// </summary>
    public static object MaxDefinedGetNumericValue(IExtendedTypeConverter e, string x, IServiceProvider @as) => e.ConvertFromInvariantString(x, @as);

    public static BindableProperty GetConstructorsPaused() => Xamarin.Forms.Label.TextProperty;
    public static void SetRemoveOnMethodgetDeclaredNestedTypesd(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static void getVariantTypeSX(ICollection<View> e, View x) => e.Add(x);
    /// <summary>
    /// ReferenceExtension resolves the named element through the name-lookup services in the
    /// provider passed to ProvideValue, so the name must already be registered in that scope.
    /// </summary>
    public static void stringBuilderHebrewNumber(ReferenceExtension e, string x) => e.Name = x;
    public static XamlServiceProvider PrefixCodeWriteKey() => new XamlServiceProvider();
    public static Type SecurityInfrastructureAppendChar(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    public static Type JulianCenturiesTS(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    /// <summary>
    /// Looks up a public property by exact name, including inherited ones, and returns null when no
    /// such property exists; the result can serve as the target property of a value-target
    /// provider.
    /// </summary>
    public static System.Reflection.PropertyInfo UIntArrayTypeInfoFromFileTimeUtc(Type e, string x) => e.GetRuntimeProperty(x);
    public static SimpleValueTargetProvider ITypeLibgetCurrent(object[] e, object x, Xamarin.Forms.Internals.INameScope @as) => new SimpleValueTargetProvider(e, x, @as);
    public static void FieldAccessMaskUIntPtrTypeInfo(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static void StelemIAddAssembly(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static XmlNamespaceResolver StateOrProvinceIsEmpty() => new XmlNamespaceResolver();
    public static void CMSTIMEUNITTYPEHOURSTokenOwner(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);
    public static Type GetDocumentationCustomAttribute(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    public static System.Reflection.TypeInfo setStackTraceRSASignaturePadding(Type e) => e.GetTypeInfo();
    public static System.Reflection.Assembly SEPSecondSuffFixedSizeArrayList(Type e) => e.Assembly;
    public static XamlTypeResolver TryEnterPa(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);
    public static void DeleteTimerIEnumerator(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static XmlLineInfo ApplicationActivatorgetOSVersion(int e, int x) => new XmlLineInfo(e, x);
    public static XmlLineInfoProvider getTypeHandleGenericTypeParameters(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);
    public static void getInitialLeaseTimeAsAny(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    /// <summary>
    /// Calls the non-generic ProvideValue, so the result is object and must be cast or passed to
    /// SetValue.
    /// </summary>
    public static object ParseNumbersHasId(IMarkupExtension e, IServiceProvider x) => e.ProvideValue(x);
    /// <summary>
    /// An explicit Source overrides the BindingContext for this binding, so its path is read from
    /// the given object instead.
    /// </summary>
    public static void WaitHandleLayout(BindingExtension e, object x) => e.Source = x;
    /// <summary>
    /// StringFormat applies a composite format to the bound value; "{0:N2}" shows 3.14159 as 3.14.
    /// </summary>
    public static void BackgroundBlueLanguage(BindingExtension e, string x) => e.StringFormat = x;
    public static LayoutOptions GetInArgNameGetScopeProps() => LayoutOptions.EndAndExpand;
    public static object OpenFilesetNamespace(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    /// <summary>
    /// Each call adds another subscription, so calling it twice with the same handler runs that
    /// handler twice per tap.
    /// </summary>
    public static void ResourceManagerNeutralResourcesNotFoundGetHeaders(TapGestureRecognizer e, System.EventHandler x) => e.Tapped += x;
    /// <summary>
    /// With the default of one tap, every tap raises the event; a value of 2 raises it only on a
    /// double tap.
    /// </summary>
    public static BindableProperty IsFromThisProcessIsSortable() => TapGestureRecognizer.NumberOfTapsRequiredProperty;
    public static void setSiteContinuationTaskFromResultTask(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    /// <summary>
    /// The returned list belongs to the view, so adding to it attaches the recognizer to that view
    /// at once.
    /// </summary>
    public static IList<IGestureRecognizer> AtIdrefsetShortestDayNames(View e) => e.GestureRecognizers;
    public static void setTaskFormatter(ICollection<IGestureRecognizer> e, IGestureRecognizer x) => e.Add(x);
    public static void EventTokenRestrictedDeviceGroups(ICollection<View> e, View x) => e.Add(x);
    public static void ReturnValueInArrayIssuer(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
    public static object getNativeDigitsEmptySafeHandle(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    /// <summary>
    /// Uniform thickness, as above: 4 gives 4 on every side.
    /// </summary>
    public static object RefreshedgetLeaseManagerPollTime(double e) => new Thickness(e);
    public static void ReaderGetAscii(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    /// <summary>
    /// Frame.CornerRadius holds a float, and SetValue applies no conversion, so the value passed in
    /// must already be a float.
    /// </summary>
    public static BindableProperty SetObjectDataFImmediateBind() => Frame.CornerRadiusProperty;
    public static LayoutOptions VisibleToAllHostsBleUnS() => LayoutOptions.Center;
    /// <summary>
    /// HeightRequest is a request, not a guarantee; the parent layout may give the view a different
    /// height.
    /// </summary>
    public static BindableProperty GetSurrogateCommandLineFile() => VisualElement.HeightRequestProperty;
    public static void LogSwitchLevelHandlergetIsJITTrackingEnabled(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
    public static BindableProperty MCMkeysNoFaultXbox() => Frame.HasShadowProperty;
    /// <summary>
    /// White is fully opaque.
    /// </summary>
    public static Xamarin.Forms.Color LicenseFileConnectorPunctuation() => Color.White;
    /// <summary>
    /// Sets only the iOS value; other platforms get the OnPlatform's default unless they are set
    /// too.
    /// </summary>
    public static void EnumerableTypeInfoCkfinite(OnPlatform<Xamarin.Forms.Color> e, Xamarin.Forms.Color x) => e.iOS = x;
    /// <summary>
    /// The implicit conversion from OnPlatform&lt;Color&gt; picks the value for the platform the
    /// app is running on.
    /// </summary>
    public static Xamarin.Forms.Color NonCanonicalDataArgsInArray(OnPlatform<Xamarin.Forms.Color> e) => e;
    /// <summary>
    /// The extension chooses between its Android and iOS values when ProvideValue runs, using the
    /// provider it is given.
    /// </summary>
    public static void DisconnectAssemblyReferenceDependentAssemblyHashValue(OnPlatformExtension e, object x) => e.Android = x;
    public static void FRestrictedDup(OnPlatformExtension e, object x) => e.iOS = x;
    public static XamlServiceProvider MonitoringSurvivedMemorySizegetIsRelativeFileUrl() => new XamlServiceProvider();
    public static Type LockedDebuggerNonUserCodeAttribute(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    public static BindableProperty CreateTypeInfoHaveDay() => Button.PaddingProperty;
    public static SimpleValueTargetProvider AddAuditRuleMethodToken(object[] e, object x, Xamarin.Forms.Internals.INameScope @as) => new SimpleValueTargetProvider(e, x, @as);
    public static void GetHashFromAssemblyFileWAccessedThroughPropertyAttribute(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static void SerializablegetCategory(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static XmlNamespaceResolver OutAttributeIsLittleEndian() => new XmlNamespaceResolver();
    public static void TypeCodegetFullPath(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);
    public static Type CModOptIsBitProcess(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    public static System.Reflection.TypeInfo getHashElementsInlineString(Type e) => e.GetTypeInfo();
    public static System.Reflection.Assembly WindowHeightCMSENTRYPOINTFLAGCUSTOMUX(Type e) => e.Assembly;
    public static XamlTypeResolver ConsoleApplicationgetSite(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);
    public static void BlobDataGetComponentStringTableStrings(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static XmlLineInfo EventSinkHelperWriterM(int e, int x) => new XmlLineInfo(e, x);
    public static XmlLineInfoProvider cPropertiesToTestBuildNumber(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);
    public static void AceEnumeratorUnsafeToStringArray(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static object bucketWindowsAccountName(IMarkupExtension e, IServiceProvider x) => e.ProvideValue(x);
    /// <summary>
    /// Assigns Button.Padding through its CLR property, which stores the value in the same way as
    /// SetValue on PaddingProperty.
    /// </summary>
    public static void NullSidTokenPrimary(Button e, Thickness x) => e.Padding = x;
    public static BindableProperty EventProviderNextActivator() => Button.TextProperty;
    public static void ProcArchSetCanceled(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    /// <summary>
    /// Gray is an opaque mid-grey.
    /// </summary>
    public static Xamarin.Forms.Color getUserEntryPointFromIntPtr() => Color.Gray;
    public static void StringInfoModeJIS(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static BindableProperty NativeVariantShortInlineVar() => Button.FontSizeProperty;
    public static FontSizeConverter ScopeTreegetThreeLetterISOLanguageName() => new FontSizeConverter();
    public static XamlServiceProvider CurrentThreadActivityIdDBCSDecoder() => new XamlServiceProvider();
    public static Type DeclaredPropertiesStelemRef(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    public static SimpleValueTargetProvider PerformanceDataDayOfWeekToken(object[] e, object x, Xamarin.Forms.Internals.INameScope @as) => new SimpleValueTargetProvider(e, x, @as);
    public static void AbortRequestedGlobalizationAssembly(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static void ConstructorCallCompare(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static XmlNamespaceResolver ActivationAttributeStackDebugActivityId() => new XmlNamespaceResolver();
    public static void IsolatedStoragePermissionFormatFullInst(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);
    public static Type TablesCookiePath(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
    public static System.Reflection.TypeInfo AssemblyCompanyAttributeIsolatedStoragePermission(Type e) => e.GetTypeInfo();
    public static System.Reflection.Assembly IDictionaryEnumeratorgetKeysOrderedAcrossPartitions(Type e) => e.Assembly;
    public static XamlTypeResolver AsyncProcessMessageUnknownWrapper(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);
    public static void EndOfStreamMCMkeysNoFault(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    public static XmlLineInfo XboxGetConstructors(int e, int x) => new XmlLineInfo(e, x);
    public static XmlLineInfoProvider FixedgetKeyContainerName(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);
    /// <summary>
    /// As with the other service registrations, adding the same key twice to one provider may
    /// throw, so each provider gets each service once.
    /// </summary>
    public static void SetSecurityDescriptorSddlFormConvOvfIUn(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
    /// <summary>
    /// Same service-aware conversion as above, used here for button text sizes.
    /// </summary>
    public static object TransportHeadersgetView(IExtendedTypeConverter e, string x, IServiceProvider @as) => e.ConvertFromInvariantString(x, @as);
    public static BindableProperty getHourgetStructuralEqualityComparer() => Button.TextColorProperty;
    public static void GetUserStoreGetApplicationStateFilesystemLocation(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
    /// <summary>
    /// Like the Tapped helper, each call adds one more Clicked subscription.
    /// </summary>
    public static void DigestAlgorithmHeaderHandler(Button e, System.EventHandler x) => e.Clicked += x;
    /// <summary>
    /// The integer is the initial capacity, not a count: 1 gives an empty list with room for one
    /// platform name.
    /// </summary>
    public static List<string> IUnknownhaveWrittenPreamble(int e) => new List<string>(e);
    /// <summary>
    /// Platform names are matched against the running platform's name, so "iOS" and "Android" must
    /// be spelled exactly.
    /// </summary>
    public static void IsModuleRegionInfo(ICollection<string> e, string x) => e.Add(x);
    /// <summary>
    /// On.Platform lists the platform names to which this entry's Value applies.
    /// </summary>
    public static void EventCacheKeyCalendarHijri(Xamarin.Forms.On e, IList<string> x) => e.Platform = x;
    public static void getActionGetKeyAlgorithmParametersString(Xamarin.Forms.On e, object x) => e.Value = x;
    /// <summary>
    /// The Platforms list belongs to the OnPlatform, so On entries added to it are used by its
    /// conversion.
    /// </summary>
    public static IList<Xamarin.Forms.On> pfnDeferredFillInEndDTDSubset(OnPlatform<int> e) => e.Platforms;
    public static void PostconditionService(ICollection<Xamarin.Forms.On> e, Xamarin.Forms.On x) => e.Add(x);
    public static BindableProperty getIsSecurityTransparentUser() => Button.CornerRadiusProperty;
    /// <summary>
    /// The implicit conversion returns the Value of the On entry whose platform list contains the
    /// running platform; with no match it returns the OnPlatform default.
    /// </summary>
    public static int ISTOREENUMASSEMBLIESFLAGSLdobj(OnPlatform<int> e) => e;
    public static void AsyncReplySinkgetLocation(ICollection<View> e, View x) => e.Add(x);
    /// <summary>
    /// Setting ContentView.Content replaces any view that was there before.
    /// </summary>
    public static BindableProperty TrimToSizeReleaseTypeAttr() => ContentView.ContentProperty;
    public static void SponsorStateInfoSavePolicy(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static void getIsByRefgetOffendingNumber(ICollection<View> e, View x) => e.Add(x);
    public static BindableProperty getInputBlockSizeInit() => Grid.ColumnProperty;
    public static object DaylightTransitionEndUnicode(double e) => new Thickness(e);
    /// <summary>
    /// WidthRequest, like HeightRequest, is only a request that the parent layout may override.
    /// </summary>
    public static BindableProperty getSupportsDynamicPartitionsRequestMinimum() => VisualElement.WidthRequestProperty;
    public static object getUrlValueRequireDashes(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    /// <summary>
    /// Parses text into the bool that IsVisible expects; a new converter is made on each call.
    /// </summary>
    public static VisualElement.VisibilityConverter SafeRegistryHandlegetReason() => new VisualElement.VisibilityConverter();
    public static object FileAssociationEntryFieldIdAsyncStateMachineAttribute(VisualElement.VisibilityConverter e, string x) => e.ConvertFromInvariantString(x);
    public static object MutexSecurityIsConst(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    /// <summary>
    /// BorderColor draws the Frame's outline.
    /// </summary>
    public static BindableProperty HeaderHandlerTan() => Frame.BorderColorProperty;
    public static BindableProperty LicenseFileValueExceptionFallback() => ScrollView.OrientationProperty;
    public static void EnclosingMarkMilliseconds(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    /// <summary>
    /// Two-value form: the first goes to left and right, the second to top and bottom, so (10, 4)
    /// gives 10, 4, 10, 4.
    /// </summary>
    public static object OtherMngdRefCustomMarshaler(double e, double x) => new Thickness(e, x);
    /// <summary>
    /// Controls whether the horizontal scroll bar is shown; the value is an enum and is stored as
    /// is.
    /// </summary>
    public static BindableProperty GetTypeCompAdjustmentRule() => ScrollView.HorizontalScrollBarVisibilityProperty;
    /// <summary>
    /// ScrollView holds a single view; assigning Content replaces the previous one instead of
    /// adding to it.
    /// </summary>
    public static void MultipleUseitem(ScrollView e, View x) => e.Content = x;
    public static void AsErrorSharedStatics(ICollection<View> e, View x) => e.Add(x);
    /// <summary>
    /// Same as the gesture list above: the list is live, and additions take effect on the view
    /// immediately.
    /// </summary>
    public static IList<IGestureRecognizer> FormatBasicgetIsAttached(View e) => e.GestureRecognizers;
    public static VisualElement.VisibilityConverter SuppressMergeCheckAttributeIsMethodSpec() => new VisualElement.VisibilityConverter();
    public static object ClientContextTerminatorSinkBasic(VisualElement.VisibilityConverter e, string x) => e.ConvertFromInvariantString(x);
    public static void FormatNamespaceSecurityUnmngdCodeAccess(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    public static object getCultureThreeLetterISORegionName(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
    /// <summary>
    /// BoxView.Color fills the whole box; with Transparent nothing is drawn.
    /// </summary>
    public static BindableProperty FReverseBindBindingFlags() => BoxView.ColorProperty;
    /// <summary>
    /// Binding the color instead of setting it lets it follow changes in the bound data while the
    /// binding stays attached.
    /// </summary>
    public static void ImportRunSynchronously(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
    public static void DetermineApplicationTrustContractFailureKind(ICollection<View> e, View x) => e.Add(x);
	}
}
