/*
 * Gives the OTPPage partial class a set of static one-expression helpers that wrap the
 * Xamarin.Forms, FFImageLoading, ProgressRing and Telerik calls needed to build a page's view tree
 * in code. Each helper either returns a bindable property, layout option or color, creates one
 * object, or passes its arguments to a single member; none of them keeps state. The
 * service-provider helpers depend on one another in a fixed order: an XmlNamespaceResolver is
 * filled with prefixes and combined with an assembly into a XamlTypeResolver. That resolver, a
 * value-target provider and line info are then registered in a XamlServiceProvider, which is
 * handed to ProvideValue or an extended converter before the result is applied with SetValue or
 * SetBinding.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace Drarivio.Orca.Mobile
{
    public partial class OTPPage : ContentPage
    {
        /// <summary>
        /// Sets the value the AppThemeBindingExtension supplies under the light app theme. It must
        /// be assigned before VoidTaskResultgetContainerID calls ProvideValue, because the binding
        /// is built from the extension's values at that moment.
        /// </summary>
        public static void InvalidOperationNoValueGenericSecurityDescriptor(AppThemeBindingExtension e, object x) => e.Light = x;
        /// <summary>
        /// Creates an empty service provider. It can answer no service request until services have
        /// been registered on it through the Add wrappers that take a XamlServiceProvider.
        /// </summary>
        public static XamlServiceProvider CompletedTaskIsInitialized() => new XamlServiceProvider();
        /// <summary>
        /// Turns a RuntimeTypeHandle into its Type. The Add wrappers use such a Type as the key
        /// under which a service is registered and later looked up.
        /// </summary>
        public static Type TotalChunksBrowserRefresh(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
        public static BindableProperty getArgumentTypeaddModuleResolve() => VisualElement.BackgroundColorProperty;
        public static SimpleValueTargetProvider setLastAccessTimeResourceManagerCultureNotFoundInConfigFile(object[] e, object x, INameScope @as) => new SimpleValueTargetProvider(e, x, @as);
        public static void CreationOptionsPathTooLongException(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        public static void getFormatProviderIReferenceAppId(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        public static XmlNamespaceResolver PublisherMembershipConditionIClosable() => new XmlNamespaceResolver();
        public static void BuiltinAdministratorsSidBinaryMethodReturnMessage(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);
        public static Type ServerFaultGetTypeInfoType(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
        /// <summary>
        /// Goes through TypeInfo only to reach the type's assembly. SeparatorTokenMaskXmlAttribute
        /// reads the same assembly directly from Type.
        /// </summary>
        public static System.Reflection.TypeInfo OperationCanceledExceptionReleaseAssemblyPath(Type e) => System.Reflection.IntrospectionExtensions.GetTypeInfo(e);
        public static System.Reflection.Assembly SeparatorTokenMaskXmlAttribute(Type e) => e.Assembly;
        /// <summary>
        /// Combines the namespace resolver with an assembly into a type resolver. The resolver
        /// reads prefixes from e when it resolves a name, so every prefix must be added to e before
        /// any lookup happens.
        /// </summary>
        public static XamlTypeResolver FreeNativeOverlappedRetargetable(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);
        public static void getContextPropertiesNOTSUPPORTED(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        /// <summary>
        /// Records a position in the markup source: e is the line and x the position within it.
        /// Wrapping it in XmlLineInfoProvider lets errors raised during ProvideValue or conversion
        /// report that location.
        /// </summary>
        public static XmlLineInfo ReadBlockUpdateTimeOut(int e, int x) => new XmlLineInfo(e, x);
        public static XmlLineInfoProvider CompatibleFrameworksMetadataEntryFieldIdBitFieldEnumToString(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);
        public static void getDefaultAliasgetFallbackBuffer(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        /// <summary>
        /// Asks a markup extension for its binding and passes the service provider, so the
        /// extension can read its target and resolvers. The returned BindingBase is then applied
        /// with CommonAcegetUnmanagedCode.
        /// </summary>
        public static BindingBase VoidTaskResultgetContainerID(IMarkupExtension<BindingBase> e, System.IServiceProvider x) => e.ProvideValue(x);
        public static void CommonAcegetUnmanagedCode(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
        /// <summary>
        /// HasNavigationBar is an attached property read by NavigationPage, so a value set on this
        /// page only has an effect when the page is shown inside a NavigationPage.
        /// </summary>
        public static BindableProperty GenericSecurityDescriptorIterationCount() => NavigationPage.HasNavigationBarProperty;
        /// <summary>
        /// Boxes the value as object, so the caller must supply a value of the property's own type,
        /// such as a bool for HasNavigationBar or a LayoutOptions for HorizontalOptions.
        /// </summary>
        public static void EmptyTypesOpenPunctuation(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty ConcurrentStackFastPushFailedTaskToApm() => View.HorizontalOptionsProperty;
        /// <summary>
        /// The AndExpand variants make a child claim extra space inside a StackLayout.
        /// FillAndExpand also stretches the child across that space.
        /// </summary>
        public static LayoutOptions getResolverSetLength() => LayoutOptions.FillAndExpand;
        public static void EnvironmentVariableTargetsetAttributes(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty removeDesignerNamespaceResolveWaitForPendingFinalizers() => View.VerticalOptionsProperty;
        public static BindableProperty AboveNormalCalendarHijri() => AbsoluteLayout.LayoutBoundsProperty;
        /// <summary>
        /// Creates the x, y, width and height used as LayoutBounds. How they are read depends on
        /// LayoutFlags. With AbsoluteLayoutFlags.All, a Rectangle of (0.5, 0.5, 1, 1) centers a
        /// child that covers the whole layout. With None, the same numbers mean a 1-by-1 box at
        /// device position (0.5, 0.5).
        /// </summary>
        public static object setMonthDayPatternClosedDelegateOnly(double e, double x, double @as, double by) => new Rectangle(e, x, @as, by);
        public static void PmgetIetfLanguageTag(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty IntBitsToDoubleSuppressIldasmAttribute() => AbsoluteLayout.LayoutFlagsProperty;
        public static BindableProperty hashCodeCheckSubKeyReadPermission() => FFImageLoading.Forms.CachedImage.LoadingDelayProperty;
        /// <summary>
        /// Wraps one int in a one-element nullable-int array and returns it as object; 300 becomes
        /// { 300 }.
        /// </summary>
        public static object IsAccountSidAlways(int e) => new int?[] { e };
        public static BindableProperty TokenStatisticsHashElementEntryFieldId() => FFImageLoading.Forms.CachedImage.AspectProperty;
        public static Color StopListeninggetIsAutoLayout() => Color.Transparent;
        public static BindableProperty IActContextsetExecution() => FFImageLoading.Forms.CachedImage.SourceProperty;
        public static FFImageLoading.Forms.ImageSourceConverter ToByteIStoreBindingResultBoundVersion() => new FFImageLoading.Forms.ImageSourceConverter();
        /// <summary>
        /// Turns a string into the image source that CachedImage.Source expects. The string is read
        /// as culture-invariant text.
        /// </summary>
        public static object STOREASSEMBLYSTATUSPAYLOADRESIDENTqueue(FFImageLoading.Forms.ImageSourceConverter e, string x) => e.ConvertFromInvariantString(x);
        public static BindableProperty EnumIntTypeInfoGetChildren() => FFImageLoading.Forms.CachedImage.RetryCountProperty;
        public static BindableProperty MetadataSectionHashAlgorithmgetParentField() => FFImageLoading.Forms.CachedImage.ErrorPlaceholderProperty;
        /// <summary>
        /// Returns the AbsoluteLayout's child list. A view added to it through
        /// IsBackgroundsetSecurityZone is placed by its own LayoutBounds and LayoutFlags values.
        /// </summary>
        public static AbsoluteLayout.IAbsoluteList<View> IsAmbiguousTimeputSubscriptionId(AbsoluteLayout e) => e.Children;
        public static void IsBackgroundsetSecurityZone(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static object GetOffsetContainedInManifestFile(double e, double x, double @as, double by) => new Rectangle(e, x, @as, by);
        public static void GetTimeSpanArrayArgumentNullException(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty PROCESSORIDARRAYEntryPointFlags() => Grid.RowSpacingProperty;
        public static BindableProperty StringBuilderAnsiList() => Grid.ColumnSpacingProperty;
        public static BindableProperty setMethodNameGetMember() => Xamarin.Forms.Layout.PaddingProperty;
        /// <summary>
        /// Thickness takes left, top, right and bottom in that order. For example, (20, 10, 20, 0)
        /// gives 20 units on both sides, 10 on top and none at the bottom.
        /// </summary>
        public static object SetParentAssume(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
        public static BindableProperty AccountDomainAdminsSidApplicationVersionMatch() => RowDefinition.HeightProperty;
        public static GridLengthTypeConverter TXNNSetGlobalResourceContextDefaultCulture() => new GridLengthTypeConverter();
        /// <summary>
        /// Converts a row height string. "Auto" sizes the row to its content, "40" gives 40 units,
        /// and "*" or "2*" share the remaining space by weight. With zero row spacing, rows of "*"
        /// and "2*" in 300 units come out at 100 and 200.
        /// </summary>
        public static object EndDocumentGuidAttribute(GridLengthTypeConverter e, string x) => e.ConvertFromInvariantString(x);
        public static void RenewOnCallTimegetDynamicBase(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty ParallelLoopResultVTR() => Grid.RowDefinitionsProperty;
        /// <summary>
        /// Reads the grid's current definition collection so that rows can be appended to it
        /// through SupportsDynamicPartitionsCountedMbcsJson instead of being replaced by a new
        /// collection.
        /// </summary>
        public static object getProcessorArchitectureUndo(BindableObject e, BindableProperty x) => e.GetValue(x);
        public static void SupportsDynamicPartitionsCountedMbcsJson(DefinitionCollection<RowDefinition> e, RowDefinition x) => e.Add(x);
        /// <summary>
        /// Grid.Row is an attached property holding a zero-based row index. It is set on the child
        /// view, not on the grid.
        /// </summary>
        public static BindableProperty SetCanceledDescriptor() => Grid.RowProperty;
        public static void IsVerifiedMajorVersion(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty SecurityAssertSetScopeRange() => StackLayout.OrientationProperty;
        public static LayoutOptions getFormatterAlgorithmGenerateDefinitionKey() => LayoutOptions.CenterAndExpand;
        /// <summary>
        /// A single-argument Thickness applies the same amount to all four sides; 8 means 8 units
        /// left, top, right and bottom.
        /// </summary>
        public static object NilgetUri(double e) => new Thickness(e);
        public static LayoutOptions RealErrorObjectObjectAccessRule() => LayoutOptions.StartAndExpand;
        public static BindableProperty EventTagSectionIsSeparator() => ColumnDefinition.WidthProperty;
        public static GridLengthTypeConverter InvalidFromMilliseconds() => new GridLengthTypeConverter();
        /// <summary>
        /// Column widths use the same string forms as row heights: "Auto", a number, or a star
        /// weight.
        /// </summary>
        public static object LocalSignatureMetadataTokenasyncWaiter(GridLengthTypeConverter e, string x) => e.ConvertFromInvariantString(x);
        public static void CausalityRelationCreateText(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty getpermissionSetIDgetProcessorCount() => Grid.ColumnDefinitionsProperty;
        public static void TrimFreegetAuthenticationType(DefinitionCollection<ColumnDefinition> e, ColumnDefinition x) => e.Add(x);
        public static BindableProperty InlineTokDeploymentId() => Grid.ColumnProperty;
        public static LayoutOptions IVectorViewToIReadOnlyListAdapterISymbolWriter() => LayoutOptions.Start;
        /// <summary>
        /// Children added to this list take their cell from the Grid.Row and Grid.Column values set
        /// on them. A child with no values set lands in row 0, column 0.
        /// </summary>
        public static Grid.IGridList<View> getCompilationRelaxationsLdftn(Grid e) => e.Children;
        public static void IAsyncLocalIsolationDllName(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void getModuleHandleIsExceptional(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty GUIDAsyncCausalityStatus() => Label.TextColorProperty;
        /// <summary>
        /// The binding resolves its path against the label's BindingContext, so TextColor follows
        /// that source rather than holding a fixed color.
        /// </summary>
        public static void ToTypeSecurity(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
        public static BindableProperty digitsRootDirectory() => Label.FontSizeProperty;
        public static FontSizeConverter MetadataTokenBinaryCompatibility() => new FontSizeConverter();
        /// <summary>
        /// A second provider is assembled here in the same order as the first. The value-target
        /// service names one object and property, so a conversion for a different target needs its
        /// own provider.
        /// </summary>
        public static XamlServiceProvider MapToDictionaryAdapterIsNestedFamANDAssem() => new XamlServiceProvider();
        public static Type ChunkNumberReleaseThreadCache(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
        public static SimpleValueTargetProvider MakeGenericTypeIProgIdRedirectionEntry(object[] e, object x, INameScope @as) => new SimpleValueTargetProvider(e, x, @as);
        public static void CreateFallbackBufferCreateAnySchemeAccess(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        public static void GetTagForElementDecimal(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        public static XmlNamespaceResolver MaximumSizeXCertificate() => new XmlNamespaceResolver();
        public static void AssemblyAttributesGoHereGetNextTextElement(XmlNamespaceResolver e, string x, string @as) => e.Add(x, @as);
        public static Type addEventSourceCreatedInvalidOperationEmptyQueue(RuntimeTypeHandle e) => Type.GetTypeFromHandle(e);
        public static System.Reflection.TypeInfo GetHandlesetVariantType(Type e) => System.Reflection.IntrospectionExtensions.GetTypeInfo(e);
        public static System.Reflection.Assembly getAddMethodTYPEFLAGFREVERSEBIND(Type e) => e.Assembly;
        public static XamlTypeResolver typekindIDLFLAG(System.Xml.IXmlNamespaceResolver e, System.Reflection.Assembly x) => new XamlTypeResolver(e, x);
        public static void ExponentIncreaseBasePriority(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        public static XmlLineInfo IMuiResourceTypeIdIntEntryFormatNamespace(int e, int x) => new XmlLineInfo(e, x);
        public static XmlLineInfoProvider NumEndgetIsCOMObject(System.Xml.IXmlLineInfo e) => new XmlLineInfoProvider(e);
        public static void LastIndexOfTokenStatistics(XamlServiceProvider e, Type x, object @as) => e.Add(x, @as);
        /// <summary>
        /// Unlike the plain converters, an extended converter receives the service provider.
        /// FontSizeConverter can then use the target from it when it converts a named size such as
        /// "Large" as well as a number such as "18".
        /// </summary>
        public static object ConcatReAllocCoTaskMem(IExtendedTypeConverter e, string x, System.IServiceProvider @as) => e.ConvertFromInvariantString(x, @as);
        public static BindableProperty InvalidOperationEnumNotStartedInteropXmlTypeEntry() => Label.TextProperty;
        public static void WriteExtendedAttributesBuiltinReplicatorSid(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static void FUNCFLAGSUnmanagedFunctionPointerAttribute(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        /// <summary>
        /// Returns the children of any Layout&lt;View&gt;, such as a StackLayout, as an
        /// IList&lt;View&gt;. The e.Add wrappers that follow put views into it.
        /// </summary>
        public static IList<View> ReadBlockFileInfo(Layout<View> e) => e.Children;
        public static void GetFileErrorLevel(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void AllowUnassignedgetDefaultThreadCurrentCulture(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void UserMessageGetKeyAlgorithm(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty ArgsActivatedServiceTypeEntry() => VisualElement.HeightRequestProperty;
        public static BindableProperty GetRuntimeFieldsgetIn() => BoxView.ColorProperty;
        public static void OtherPunctuationResolveEventHandler(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
        public static void SetSetMethodRequestOptional(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void TYPEFLAGFCANCREATEExecution(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void InterfaceImplementedInVersionAttributeEndOfStream(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
        public static object AttributesCODEBASEURL(double e) => new Thickness(e);
        /// <summary>
        /// WidthRequest and HeightRequest are requests. The parent layout can still give the view a
        /// different size.
        /// </summary>
        public static BindableProperty SoapOptionssetContextAttributes() => VisualElement.WidthRequestProperty;
        public static void RoleClaimProviderIManagedActivationFactory(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static void SetupInformationAlgorithmType(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void AssignPrimaryTokenInterfaceIsIInspectable(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static BindableProperty TotalSecondsX() => Label.FontAttributesProperty;
        public static FontAttributesConverter SEPPmGetLength() => new FontAttributesConverter();
        /// <summary>
        /// Converts text such as "Bold", "Italic" or the comma-separated "Bold,Italic" into
        /// FontAttributes flags, which can be combined.
        /// </summary>
        public static object CMSSCHEMAVERSIONSiteMembershipCondition(FontAttributesConverter e, string x) => e.ConvertFromInvariantString(x);
        public static BindableProperty getViewAccessControlCurrencyPositivePattern() => Label.CharacterSpacingProperty;
        public static void EndContractBlockEncodingInfo(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        /// <summary>
        /// RotationY turns the view about its vertical axis, in degrees.
        /// </summary>
        public static BindableProperty VTERRORHeaderVersionNumber() => VisualElement.RotationYProperty;
        public static BindableProperty JulianCenturiesEnumerateFileSystemEntries() => ProgressRingControl.Forms.Plugin.ProgressRing.RingThicknessProperty;
        public static BindableProperty GetMethodFromHandleFileStreamReadWriteTask() => ProgressRingControl.Forms.Plugin.ProgressRing.RingProgressColorProperty;
        /// <summary>
        /// The four doubles are red, green, blue and alpha, each from 0 to 1. For example, (1, 0,
        /// 0, 0.5) is half-transparent red.
        /// </summary>
        public static object APPXFLAGSAPPXMASKSponsorState(double e, double x, double @as, double by) => new Color(e, x, @as, by);
        public static BindableProperty WriteAllLinesObjectReader() => ProgressRingControl.Forms.Plugin.ProgressRing.RingBaseColorProperty;
        public static Color NumberPermissionTokenFactory() => Color.LightGray;
        public static void EnumByteTypeInfoIIDIDefinitionIdentity(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void ISTOREENUMASSEMBLIESFLAGLIMITTOVISIBLEONLYOffline(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        /// <summary>
        /// Sets the binding path on the extension. This must happen before
        /// WindowTopStandardTaskContinuation calls ProvideValue, because the binding is created
        /// from the path at that moment.
        /// </summary>
        public static void ContractICriticalNotifyCompletion(Xamarin.Forms.Xaml.BindingExtension e, string x) => e.Path = x;
        public static BindingBase WindowTopStandardTaskContinuation(IMarkupExtension<BindingBase> e, System.IServiceProvider x) => e.ProvideValue(x);
        public static BindableProperty KeyContainerPermissionAccessEntryCollectionMonitoringTotalProcessorTime() => Telerik.XamarinForms.DataControls.RadListView.ItemsSourceProperty;
        public static void ArgumentInvalidRegistryOptionsCheckYearDateSep(BindableObject e, BindableProperty x, BindingBase @as) => e.SetBinding(x, @as);
        public static BindableProperty getIsMemberRefGetChannelData() => Telerik.XamarinForms.DataControls.RadListView.IsItemSwipeEnabledProperty;
        /// <summary>
        /// Attaches the handler with +=, so each call adds another subscription. Calling it twice
        /// with the same handler runs that handler twice for every completed swipe.
        /// </summary>
        public static void setAbbreviatedDayNamesPurgeAudit(Telerik.XamarinForms.DataControls.RadListView e, EventHandler<Telerik.XamarinForms.DataControls.ListView.ItemSwipeCompletedEventArgs> x) => e.ItemSwipeCompleted += x;
        public static BindableProperty InternalPartitionEnumeratorgetProxyTypeName() => Telerik.XamarinForms.DataControls.RadListView.SwipeOffsetProperty;
        /// <summary>
        /// Used as a swipe offset, the four values are again left, top, right and bottom.
        /// </summary>
        public static object InterfaceImplScheduledTasks(double e, double x, double @as, double by) => new Thickness(e, x, @as, by);
        public static BindableProperty GetShortestDayNamegetCallSiteActivationAttributes() => Telerik.XamarinForms.DataControls.RadListView.SwipeThresholdProperty;
        public static BindableProperty PropertyAttributesAddMethod() => Telerik.XamarinForms.DataControls.RadListView.SelectionGestureProperty;
        /// <summary>
        /// BindingContextProperty needs no type prefix because it is inherited from BindableObject.
        /// Setting it on a child replaces the context the child would otherwise inherit from its
        /// parent.
        /// </summary>
        public static BindableProperty IsAutoLayoutsetLongDatePattern() => BindingContextProperty;
        public static void EnumeratorConstructor(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        /// <summary>
        /// LoadTemplate is called each time the list needs a view for an item. The function must
        /// therefore build a new view on every call, since one view cannot be shown for several
        /// items at once.
        /// </summary>
        public static void UnderlyingFieldgetTaskScheduler(IDataTemplate e, Func<object> x) => e.LoadTemplate = x;
        public static BindableProperty CompareOptionsResourceManagerStreamNotFound() => Telerik.XamarinForms.DataControls.RadListView.ItemTemplateProperty;
        public static void UserProfileThreadHelper(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        /// <summary>
        /// VerticalItemSpacing belongs to the layout definition object. That object takes effect on
        /// the list once it is assigned through LayoutDefinitionProperty.
        /// </summary>
        public static BindableProperty ViewAclShadowCopyDirectoriesValue() => Telerik.XamarinForms.DataControls.ListView.ListViewLayoutBase.VerticalItemSpacingProperty;
        public static void EnumParamsServerException(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty KerbProxyLogonInTypeVariableCountFlag() => Telerik.XamarinForms.DataControls.RadListView.LayoutDefinitionProperty;
        public static void DefineTypeCurrentManagedThreadId(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty ExceptionDispatchInfoVersionAdded() => Telerik.XamarinForms.DataControls.RadListView.ItemSwipeContentTemplateProperty;
        /// <summary>
        /// These ItemStyle properties are set on a style object, which reaches the list only when
        /// it is assigned through ItemStyleProperty.
        /// </summary>
        public static BindableProperty StageComponentFilegetEventHandleIntPtr() => Telerik.XamarinForms.DataControls.ItemStyle.BackgroundColorProperty;
        public static void QueryValuesIsName(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static BindableProperty GetDynamicModuleIClosableToIDisposableAdapter() => Telerik.XamarinForms.DataControls.ItemStyle.BorderColorProperty;
        public static BindableProperty ReferenceToTextsetBinder() => Telerik.XamarinForms.DataControls.ItemStyle.BorderWidthProperty;
        public static BindableProperty IsLiteralBinaryLength() => Telerik.XamarinForms.DataControls.ItemStyle.BorderLocationProperty;
        public static BindableProperty TimeSpanArraygetInitialCount() => Telerik.XamarinForms.DataControls.RadListView.ItemStyleProperty;
        public static void CFBLookup(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static void SetComObjectDatagetInvariantInfo(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static void MultiStringDNN(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        public static BindableProperty NTAuthorityMutexIndex() => ImageButton.SourceProperty;
        public static Xamarin.Forms.ImageSourceConverter VolumeUpCMSASSEMBLYREFERENCEFLAGCULTUREWILDCARDED() => new Xamarin.Forms.ImageSourceConverter();
        /// <summary>
        /// Uses the Xamarin.Forms converter rather than the FFImageLoading one, because
        /// ImageButton.Source takes a Xamarin.Forms ImageSource.
        /// </summary>
        public static object getLongDatePatternEnumInstallerDeployments(Xamarin.Forms.ImageSourceConverter e, string x) => e.ConvertFromInvariantString(x);
        public static void addContractFailedgetSystemPageSize(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
        public static object HebrewValueIComparable(double e, double x, double @as, double by) => new Rectangle(e, x, @as, by);
        /// <summary>
        /// Subscribes with +=, the same way as the swipe handler, so each call adds one more
        /// Clicked subscription.
        /// </summary>
        public static void NoBufferingPrivilege(ImageButton e, EventHandler x) => e.Clicked += x;
        public static void InternalSinkLoader(System.Collections.Generic.ICollection<View> e, View x) => e.Add(x);
        /// <summary>
        /// A ContentPage shows a single view. The root layout, holding every child added above, is
        /// what gets assigned through this property.
        /// </summary>
        public static BindableProperty CreateDeformatterFreeNamedDataSlot() => ContentPage.ContentProperty;
        public static void PaddingModeInitialCount(BindableObject e, BindableProperty x, object @as) => e.SetValue(x, @as);
    }
}
