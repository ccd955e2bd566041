using QuaneniaSoftware.Products;
using QuaneniaSoftware.Products.Ribbon;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Collections;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Customization;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Themes;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Media;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Button = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Button;
using Menu = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Menu;
using Separator = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Separator;
using TextBoxBase = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase;

namespace QuaneniaSoftware.Windows.Controls.Ribbon {


	/// <summary>
	/// Represents a Ribbon control.
	/// </summary>
	[ContentProperty("Tabs")]
	[TemplatePart(Name="PART_ApplicationButton", Type=typeof(ApplicationButton))]
	[TemplatePart(Name="PART_MinimizedPopup", Type=typeof(Popup))]
	[TemplatePart(Name="PART_QATAbove", Type=typeof(QuickAccessToolBar))]
	[TemplatePart(Name="PART_QATBelow", Type=typeof(QuickAccessToolBar))]
	[TemplatePart(Name="PART_TabStrip", Type=typeof(TabStrip))]
	public class Ribbon : ContentControl, ILogicalParent, IPopupAnchor {
		
		#if CODE_ANALYSIS
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		#endif
		static Ribbon() {
			doubleClickSize = new Size(4, 4);

			AutomationProperties.NameProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata("Ribbon"));
			IsTabStopProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(false));
			FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(true));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(typeof(Ribbon)));
			KeyboardNavigation.ControlTabNavigationProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(KeyboardNavigationMode.Cycle));
			KeyboardNavigation.DirectionalNavigationProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(KeyboardNavigationMode.Cycle));
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(KeyboardNavigationMode.Cycle));
			KeyTipService.IsKeyTipScopeProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(true));
			Panel.ZIndexProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(999));
			FocusableProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(false));

			EventManager.RegisterClassHandler(typeof(Ribbon), PopupControlService.PopupOpeningEvent, new EventHandler<CancelRoutedEventArgs>(OnPopupOpeningEvent));
			EventManager.RegisterClassHandler(typeof(Ribbon), ApplicationButtonMouseDoubleClickEvent, new EventHandler<CancelRoutedEventArgs>(OnApplicationButtonMouseDoubleClickEvent));
			EventManager.RegisterClassHandler(typeof(Ribbon), IsCollapsedChangedEvent, new EventHandler<BooleanPropertyChangedRoutedEventArgs>(OnIsCollapsedChangedEvent));
			EventManager.RegisterClassHandler(typeof(Ribbon), IsMinimizedChangedEvent, new EventHandler<BooleanPropertyChangedRoutedEventArgs>(OnIsMinimizedChangedEvent));
			EventManager.RegisterClassHandler(typeof(Ribbon), QuickAccessToolBarLocationChangedEvent, new RoutedEventHandler(OnQuickAccessToolBarLocationChangedEvent));
			EventManager.RegisterClassHandler(typeof(Ribbon), SelectedTabChangedEvent, new EventHandler<TabPropertyChangedRoutedEventArgs>(OnSelectedTabChangedEvent));
			EventManager.RegisterClassHandler(typeof(Ribbon), SelectedTabChangingEvent, new EventHandler<TabPropertyChangingRoutedEventArgs>(OnSelectedTabChangingEvent));

			// Check whether the Segoe UI font is installed
			foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
				if (fontFamily.Source == "Segoe UI") {
					fSystemHasSegoeUIFont = true;
					break;
				}
			}

			// Register the default themes when hosted in a browser
			if (BrowserInteropHelper.IsBrowserHosted)
				new RibbonAssemblyThemedResourceDictionaryRegistrar().Register();
		}

		#region Events

		/// <summary>
		/// Identifies the ApplicationButtonMouseDoubleClick routed event.
		/// </summary>
		public static readonly RoutedEvent ApplicationButtonMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("ApplicationButtonMouseDoubleClick", RoutingStrategy.Bubble, typeof(EventHandler<CancelRoutedEventArgs>), typeof(Ribbon));

		/// <summary>
		/// Identifies the IsCollapsedChanged routed event.
		/// </summary>
		public static readonly RoutedEvent IsCollapsedChangedEvent = EventManager.RegisterRoutedEvent("IsCollapsedChanged", RoutingStrategy.Bubble, typeof(EventHandler<BooleanPropertyChangedRoutedEventArgs>), typeof(Ribbon));

		/// <summary>
		/// Identifies the IsMinimizedChanged routed event.
		/// </summary>
		public static readonly RoutedEvent IsMinimizedChangedEvent = EventManager.RegisterRoutedEvent("IsMinimizedChanged", RoutingStrategy.Bubble, typeof(EventHandler<BooleanPropertyChangedRoutedEventArgs>), typeof(Ribbon));

		/// <summary>
		/// Identifies the QuickAccessToolBarLocationChanged routed event.
		/// </summary>
		public static readonly RoutedEvent QuickAccessToolBarLocationChangedEvent = EventManager.RegisterRoutedEvent("QuickAccessToolBarLocationChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Ribbon));

		/// <summary>
		/// Identifies the SelectedTabChanged routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedTabChangedEvent = EventManager.RegisterRoutedEvent("SelectedTabChanged", RoutingStrategy.Bubble, typeof(EventHandler<TabPropertyChangedRoutedEventArgs>), typeof(Ribbon));

		/// <summary>
		/// Identifies the SelectedTabChanging routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedTabChangingEvent = EventManager.RegisterRoutedEvent("SelectedTabChanging", RoutingStrategy.Bubble, typeof(EventHandler<TabPropertyChangingRoutedEventArgs>), typeof(Ribbon));

		/// <summary>
		/// Identifies the TitleBarArrangeRequested routed event.
		/// </summary>
		internal static readonly RoutedEvent TitleBarArrangeRequestedEvent = EventManager.RegisterRoutedEvent("TitleBarArrangeRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Ribbon));
			
		/// <summary>
		/// Occurs when the the application button is double-clicked, allowing for the default behavior of closing the parent Window to be cancelled.
		/// </summary>
		[Description("Occurs when the the application button is double-clicked, allowing for the default behavior of closing the parent Window to be cancelled.")]
		public event EventHandler<CancelRoutedEventArgs> ApplicationButtonMouseDoubleClick {
			add { AddHandler(Ribbon.ApplicationButtonMouseDoubleClickEvent, value); }
			remove { RemoveHandler(Ribbon.ApplicationButtonMouseDoubleClickEvent, value); }
		}
			
		/// <summary>
		/// Occurs after the Ribbon's IsCollapsed property has changed.
		/// </summary>
		[Description("Occurs after the Ribbon's IsCollapsed property has changed.")]
		public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsCollapsedChanged {
			add { AddHandler(Ribbon.IsCollapsedChangedEvent, value); }
			remove { RemoveHandler(Ribbon.IsCollapsedChangedEvent, value); }
		}

		/// <summary>
		/// Occurs after the Ribbon's IsMinimized property has changed.
		/// </summary>
		[Description("Occurs after the Ribbon's IsMinimized property has changed.")]
		public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsMinimizedChanged {
			add { AddHandler(Ribbon.IsMinimizedChangedEvent, value); }
			remove { RemoveHandler(Ribbon.IsMinimizedChangedEvent, value); }
		}

		/// <summary>
		/// Occurs after the Ribbon's QuickAccessToolBarLocation property has changed.
		/// </summary>
		[Description("Occurs after the Ribbon's QuickAccessToolBarLocation property has changed.")]
		public event RoutedEventHandler QuickAccessToolBarLocationChanged {
			add { AddHandler(Ribbon.QuickAccessToolBarLocationChangedEvent, value); }
			remove { RemoveHandler(Ribbon.QuickAccessToolBarLocationChangedEvent, value); }
		}

		/// <summary>
		/// Occurs after the Ribbon's SelectedTab property has changed.
		/// </summary>
		[Description("Occurs after the Ribbon's SelectedTab property has changed.")]
		public event EventHandler<TabPropertyChangedRoutedEventArgs> SelectedTabChanged {
			add { AddHandler(Ribbon.SelectedTabChangedEvent, value); }
			remove { RemoveHandler(Ribbon.SelectedTabChangedEvent, value); }
		}
			
		/// <summary>
		/// Occurs before the Ribbon's SelectedTab property has changed.
		/// </summary>
		[Description("Occurs before the Ribbon's SelectedTab property has changed.")]
		public event EventHandler<TabPropertyChangingRoutedEventArgs> SelectedTabChanging {
			add { AddHandler(Ribbon.SelectedTabChangingEvent, value); }
			remove { RemoveHandler(Ribbon.SelectedTabChangingEvent, value); }
		}

		/// <summary>
		/// Occurs when a title bar arrange is requested.
		/// </summary>
		[Description("Occurs when a title bar arrange is requested.")]
		internal event RoutedEventHandler TitleBarArrangeRequested {
			add { AddHandler(Ribbon.TitleBarArrangeRequestedEvent, value); }
			remove { RemoveHandler(Ribbon.TitleBarArrangeRequestedEvent, value); }
		}
			
		#endregion

		internal const int minimizedComboBoxDropDownWidth = 500;

		private const string PART_ApplicationButton = "PART_ApplicationButton";
		private const string PART_MinimizedPopup = "PART_MinimizedPopup";
		private const string PART_QATAbove = "PART_QATAbove";
		private const string PART_QATBelow = "PART_QATBelow";
		private const string PART_TabStrip = "PART_TabStrip";

		private ReadOnlyObservableCollection<Tab> fActiveTabs;
		private RibbonControlCollection<Tab> fActiveTabsSource;
		private Adorner fCollapsedAdorner;
		private ContextualTabGroupCollection fContextualTabGroups;
		private Point fContextualTabGroupLocation = new Point(0, 0);
		private WeakReference fHost;
		private FlagManager fInternalFlags = new FlagManager();
		private DateTime fLastTabClickTime = DateTime.MinValue;
		private Point fLastClickedTabLocation;
		private Tab fPopupPreviouslyOpenedForTab;			// The Tab for which the popup was opened
		private PopupCloseReason fLastCloseReason;
		private RibbonControlCollection<UIElement> fQuickAccessToolBarItems;
		private RibbonControlCollection<UIElement> fQuickAccessToolBarCommonItems;
		private static bool fSystemHasSegoeUIFont;
		private RibbonControlCollection<UIElement> fTabPanelItems;
		private RibbonControlCollection<Tab> fTabs;
		private TabStrip fTabStrip;
		private QuaneniaLicenseToken fTokenLicense;
		internal static Size doubleClickSize;

		#region Flags
		// This is a bit flag
		[System.Flags]
		private enum Flags {
			IsSelectingTab = 0x1,
			IsForcedTabStripUpdateRequired = 0x2,
			IsCollapsedBySize = 0x4,
			
			IsIgnoreNextLeftReleaseEnabled = 0x20,
			IsIgnoreNextRightReleaseEnabled = 0x40,
			IsBindingTabs = 0x80
		}
		
		private class FlagManager {
			Flags fFlags;

			public FlagManager() {
			}

			/// <summary>
			/// Returns a value indicating whether the specified flag is set.
			/// </summary>
			/// <param name="flag">The flag to test.</param>
			internal bool IsFlagSet(Flags flag) {
				return (this.fFlags & flag) == flag;
			}

			internal void SetFlag(Flags flag, bool value) {
				if (value) this.fFlags |= flag;
				else this.fFlags &= ~flag;
			}
		}
		#endregion

		#region WarningAdorner Class
		private class WarningAdorner : Adorner {
			
			private FrameworkElement fAdorningElement;
			
			public WarningAdorner(UIElement adornedElement, FrameworkElement adorningElement) : base(adornedElement) {
				fAdorningElement = adorningElement;
				this.AddVisualChild(adorningElement);
				this.IsHitTestVisible = false;
			}

			protected override Size ArrangeOverride(Size finalSize) {
				if (fAdorningElement != null) fAdorningElement.Arrange(new Rect(new Point(), finalSize));
				return finalSize;
			}
			
			protected override Visual GetVisualChild(int index) {
				return fAdorningElement;
			}

			protected override Size MeasureOverride(Size constraint) {
				if (fAdorningElement != null) {
					fAdorningElement.Measure(constraint);
					return fAdorningElement.DesiredSize;
				}
				else return new Size();
			}
			
			protected override int VisualChildrenCount {
				get {
					if (fAdorningElement == null) return 0;
					return 1;
				}
			}
		}
		#endregion
		
		#region IPopupAnchor Members

		bool QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.IgnoreNextLeftRelease {
			get { return this.fInternalFlags.IsFlagSet(Flags.IsIgnoreNextLeftReleaseEnabled); }
			set { this.fInternalFlags.SetFlag(Flags.IsIgnoreNextLeftReleaseEnabled, value); }
		}

		bool QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.IgnoreNextRightRelease {
			get { return this.fInternalFlags.IsFlagSet(Flags.IsIgnoreNextRightReleaseEnabled); }
			set { this.fInternalFlags.SetFlag(Flags.IsIgnoreNextRightReleaseEnabled, value); }
		}

		bool QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.IsPopupOpen {
			get { return this.IsMinimizedPopupOpen; }
			set { this.IsMinimizedPopupOpen = value; }
		}

		PopupCloseReason QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.LastCloseReason {
			get { return fLastCloseReason; }
			set { fLastCloseReason = value; }
		}

		void QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.OnPopupClosed() {
		}

		void QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.OnPopupOpened() {
		}
				
		bool QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.OnPopupOpening() {
			return true;
		}

		Popup QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.Popup {
			get { return (Popup)this.GetTemplateChild(PART_MinimizedPopup); }
		}
		
		bool QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.PopupOpenedWithMouse {
			get { return true; }
			set { }
		}
		
		Thumb QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.IPopupAnchor.ResizeGrip {
			get { return null; }
		}
		
		#endregion
		
		#region ILogicalParent Members

		void ILogicalParent.AddLogicalChild(object child) {
			this.AddLogicalChild(child);
		}

		void ILogicalParent.RemoveLogicalChild(object child) {
			this.RemoveLogicalChild(child);
		}

		#endregion

		private static readonly DependencyPropertyKey ContextualTabGroupContainerOffsetPropertyKey = DependencyProperty.RegisterReadOnly("ContextualTabGroupContainerOffset", typeof(Point), typeof(Ribbon), new FrameworkPropertyMetadata(new Point()));
		private static readonly DependencyPropertyKey IsGlassActivePropertyKey = DependencyProperty.RegisterReadOnly("IsGlassActive", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false, IsGlassActivePropertyChanged));
		private static readonly DependencyPropertyKey IsHostedInRibbonWindowPropertyKey = DependencyProperty.RegisterReadOnly("IsHostedInRibbonWindow", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey IsRibbonWindowMaximizedPropertyKey = DependencyProperty.RegisterReadOnly("IsRibbonWindowMaximized", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false, IsRibbonWindowMaximizedPropertyChanged));
		private static readonly DependencyPropertyKey SelectedContextualTabGroupColorPropertyKey = DependencyProperty.RegisterReadOnly("SelectedContextualTabGroupColor", typeof(Color), typeof(Ribbon), new FrameworkPropertyMetadata(Colors.Transparent));

		/// <summary>
		/// Identifies the ApplicationButtonImageSource dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationButtonImageSourceProperty = DependencyProperty.Register("ApplicationButtonImageSource", typeof(ImageSource), typeof(Ribbon), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the ApplicationButtonScreenTipDescription dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationButtonScreenTipDescriptionProperty = DependencyProperty.Register("ApplicationButtonScreenTipDescription", typeof(object), typeof(Ribbon), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the ApplicationButtonScreenTipFooter dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationButtonScreenTipFooterProperty = DependencyProperty.Register("ApplicationButtonScreenTipFooter", typeof(object), typeof(Ribbon), new FrameworkPropertyMetadata(null));
			
		/// <summary>
		/// Identifies the ApplicationButtonScreenTipHeader dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationButtonScreenTipHeaderProperty = DependencyProperty.Register("ApplicationButtonScreenTipHeader", typeof(object), typeof(Ribbon), new FrameworkPropertyMetadata(SR.GetString(SRName.UIApplicationButtonScreenTipHeaderText)));

		/// <summary>
		/// Identifies the ApplicationButtonScreenTipHelpUri dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationButtonScreenTipHelpUriProperty = DependencyProperty.Register("ApplicationButtonScreenTipHelpUri", typeof(Uri), typeof(Ribbon), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the ApplicationButtonScreenTipImageSource dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationButtonScreenTipImageSourceProperty = DependencyProperty.Register("ApplicationButtonScreenTipImageSource", typeof(ImageSource), typeof(Ribbon), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the ApplicationMenu dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationMenuProperty = DependencyProperty.Register("ApplicationMenu", typeof(ApplicationMenu), typeof(Ribbon), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the CollapseThresholdSize dependency property.
		/// </summary>
		public static readonly DependencyProperty CollapseThresholdSizeProperty = DependencyProperty.Register("CollapseThresholdSize", typeof(Size), typeof(Ribbon), new FrameworkPropertyMetadata(new Size(300, 250)));

		internal static readonly DependencyProperty ContextualTabGroupContainerOffsetProperty = ContextualTabGroupContainerOffsetPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsApplicationButtonVisible dependency property.
		/// </summary>
		public static readonly DependencyProperty IsApplicationButtonVisibleProperty = DependencyProperty.Register("IsApplicationButtonVisible", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the IsApplicationMenuOpen dependency property.
		/// </summary>
		public static readonly DependencyProperty IsApplicationMenuOpenProperty = DependencyProperty.Register("IsApplicationMenuOpen", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the IsCollapsed dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.Register("IsCollapsed", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false, IsCollapsedPropertyChanged));
			
		/// <summary>
		/// Identifies the IsCollapsible dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCollapsibleProperty = DependencyProperty.Register("IsCollapsible", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the IsCustomizeQuickAccessToolBarMenuItemVisible dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCustomizeQuickAccessToolBarMenuItemVisibleProperty = DependencyProperty.Register("IsCustomizeQuickAccessToolBarMenuItemVisible", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the IsGlassActive dependency property.
		/// </summary>
		public static readonly DependencyProperty IsGlassActiveProperty = IsGlassActivePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsHostedInRibbonWindow dependency property.
		/// </summary>
		public static readonly DependencyProperty IsHostedInRibbonWindowProperty = IsHostedInRibbonWindowPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsKeyTipModeActive dependency property.
		/// </summary>
		public static readonly DependencyProperty IsKeyTipModeActiveProperty = KeyTipService.IsKeyTipModeActiveProperty.AddOwner(typeof(Ribbon));

		/// <summary>
		/// Identifies the IsMinimizable dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMinimizableProperty = DependencyProperty.Register("IsMinimizable", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));
			
		/// <summary>
		/// Identifies the IsMinimized dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMinimizedProperty = DependencyProperty.Register("IsMinimized", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, IsMinimizedPropertyChanged));

		/// <summary>
		/// Identifies the IsMinimizedPopupOpen dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMinimizedPopupOpenProperty = DependencyProperty.Register("IsMinimizedPopupOpen", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(false, PopupControlService.OnIsPopupOpenChanged));
			
		/// <summary>
		/// Identifies the IsQuickAccessToolBarCustomizationEnabled dependency property.
		/// </summary>
		public static readonly DependencyProperty IsQuickAccessToolBarCustomizationEnabledProperty = DependencyProperty.Register("IsQuickAccessToolBarCustomizationEnabled", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));
			
		/// <summary>
		/// Identifies the IsQuickAccessToolBarCustomizeButtonVisible dependency property.
		/// </summary>
		public static readonly DependencyProperty IsQuickAccessToolBarCustomizeButtonVisibleProperty = DependencyProperty.Register("IsQuickAccessToolBarCustomizeButtonVisible", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the IsRibbonWindowMaximized dependency property.
		/// </summary>
		public static readonly DependencyProperty IsRibbonWindowMaximizedProperty = IsRibbonWindowMaximizedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the IsTabGroupVariantPreloadingEnabled dependency property.
		/// </summary>
		public static readonly DependencyProperty IsTabGroupVariantPreloadingEnabledProperty = DependencyProperty.Register("IsTabGroupVariantPreloadingEnabled", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the IsWindowActive dependency property.
		/// </summary>
		public static readonly DependencyProperty IsWindowActiveProperty = DependencyProperty.Register("IsWindowActive", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the QuickAccessToolBarLocation dependency property.
		/// </summary>
		public static readonly DependencyProperty QuickAccessToolBarLocationProperty = DependencyProperty.Register("QuickAccessToolBarLocation", typeof(QuickAccessToolBarLocation), typeof(Ribbon), new FrameworkPropertyMetadata(QuickAccessToolBarLocation.Above, QuickAccessToolBarLocationPropertyChanged));

		/// <summary>
		/// Identifies the SelectedContextualTabGroupColor dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedContextualTabGroupColorProperty = SelectedContextualTabGroupColorPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the SelectedTab dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedTabProperty = DependencyProperty.Register("SelectedTab", typeof(Tab), typeof(Ribbon), new FrameworkPropertyMetadata(null, SelectedTabPropertyChanged, SelectedTabPropertyCoerce));
			
		/// <summary>
		/// Identifies the TargetContentContainer dependency property.
		/// </summary>
		public static readonly DependencyProperty TargetContentContainerProperty = DependencyProperty.Register("TargetContentContainer", typeof(FrameworkElement), typeof(Ribbon), new FrameworkPropertyMetadata(null));

		#region Internal Helper 'Set' Methods
		internal static void BindToAncestorUIElement(DependencyObject targetElement, DependencyProperty targetProperty, object ancestorElement) {
			Binding binding = new Binding();
			binding.BindsDirectlyToSource = true;
			binding.Source = ancestorElement;
			BindingOperations.SetBinding(targetElement, targetProperty, binding);
		}

		internal static void ClearKeyboardFocus(UIElement element, bool delay) {
			// Text and combo boxes within a mini toolbar keep their focus
			if (MiniToolBarService.IsChildOfActivePopup(element, true) && ((element is TextBoxBase) || (element is ComboBoxBase)))
				return;
			
			if (delay) {
				element.Dispatcher.BeginInvoke(DispatcherPriority.Send, new DispatcherOperationCallback(delegate(object arg) {
					if (element.IsKeyboardFocusWithin) Keyboard.Focus(null);
					return null;
				}), null);
			}
			else Keyboard.Focus(null);
		}

		/// <summary>
		/// Moves the keyboard focus to the specified element.
		/// </summary>
		/// <param name="element">The element to focus.</param>
		/// <param name="delay">Whether the focus is moved later on the element's dispatcher.</param>
		internal static void SetFocusTo(UIElement element, bool delay) {
			if (delay) {
				element.Dispatcher.BeginInvoke(DispatcherPriority.Send, new DispatcherOperationCallback(delegate(object arg) {
					Keyboard.Focus(element);
					return null;
				}), null);
			}
			else Keyboard.Focus(element);
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Ribbon"/> class.
		/// </summary>
		public Ribbon() {
			this.FontFamily = (fSystemHasSegoeUIFont ? new FontFamily("Segoe UI") : SystemFonts.MenuFontFamily);
			this.FontSize = RibbonMeasurements.UIFontSize;
			
			fActiveTabsSource = new RibbonControlCollection<Tab>();
			fActiveTabs = new ReadOnlyObservableCollection<Tab>(fActiveTabsSource);

			this.AddHandler(Ribbon.LoadedEvent, new RoutedEventHandler(this.OnLoaded));
			this.AddHandler(Ribbon.UnloadedEvent, new RoutedEventHandler(this.OnUnloaded));
			
			this.AddHandler(ControlBase.ClickEvent, new RoutedEventHandler(this.childControl_Click));
				
			this.CommandBindings.Add(new CommandBinding(RibbonCommands.AddToQuickAccessToolBar, addToQuickAccessToolBarCommand_Execute, addToQuickAccessToolBarCommand_CanExecute));
			this.CommandBindings.Add(new CommandBinding(RibbonCommands.RemoveFromQuickAccessToolBar, removeFromQuickAccessToolBarCommand_Execute));
			
			this.CommandBindings.Add(new CommandBinding(RibbonCommands.ToggleMinimization, toggleMinimizationCommand_Execute, toggleMinimizationCommand_CanExecute));
			this.CommandBindings.Add(new CommandBinding(RibbonCommands.ToggleQuickAccessToolBarLocation, toggleQuickAccessToolBarLocationCommand_Execute));
			
			AccessKeyManager.AddAccessKeyPressedHandler(this, this.OnAccessKeyPressed);
		}
		
		#region APIs
		
		/// <summary>
		/// Gets a collection of all active tabs.
		/// </summary>
		public ReadOnlyObservableCollection<Tab> ActiveTabs {
			get { return fActiveTabs; }
		}

		/// <summary>
		/// Gets the application button template part.
		/// </summary>
		internal ApplicationButton ApplicationButton {
			get { return (ApplicationButton)this.GetTemplateChild(PART_ApplicationButton); }
		}
		
		/// <summary>
		/// Gets or sets the source for the image displayed by the application button.
		/// </summary>
		public ImageSource ApplicationButtonImageSource {
			get { return (ImageSource)this.GetValue(Ribbon.ApplicationButtonImageSourceProperty); }
			set { this.SetValue(Ribbon.ApplicationButtonImageSourceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the object that represents the description for the application 
		/// button's screen tip.
		/// </summary>
		public object ApplicationButtonScreenTipDescription {
			get { return this.GetValue(Ribbon.ApplicationButtonScreenTipDescriptionProperty); }
			set { this.SetValue(Ribbon.ApplicationButtonScreenTipDescriptionProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the object that represents the footer of the application 
		/// button's screen tip.
		/// </summary>
		public object ApplicationButtonScreenTipFooter {
			get { return this.GetValue(Ribbon.ApplicationButtonScreenTipFooterProperty); }
			set { this.SetValue(Ribbon.ApplicationButtonScreenTipFooterProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the URI to display help for the application menu's screen tip.
		/// </summary>
		public Uri ApplicationButtonScreenTipHelpUri {
			get { return (Uri)this.GetValue(Ribbon.ApplicationButtonScreenTipHelpUriProperty); }
			set { this.SetValue(Ribbon.ApplicationButtonScreenTipHelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets the object that represents the header of the application 
		/// button's screen tip.
		/// </summary>
		public object ApplicationButtonScreenTipHeader {
			get { return this.GetValue(Ribbon.ApplicationButtonScreenTipHeaderProperty); }
			set { this.SetValue(Ribbon.ApplicationButtonScreenTipHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the object that represents the image for the 
		/// application button's screen tip.
		/// </summary>
		public ImageSource ApplicationButtonScreenTipImageSource {
			get { return (ImageSource)this.GetValue(Ribbon.ApplicationButtonScreenTipImageSourceProperty); }
			set { this.SetValue(Ribbon.ApplicationButtonScreenTipImageSourceProperty, value); }
		}
			
		/// <summary>
		/// Gets or sets an object representing the application menu.
		/// </summary>
		public ApplicationMenu ApplicationMenu {
			get { return (ApplicationMenu)this.GetValue(Ribbon.ApplicationMenuProperty); }
			set { this.SetValue(Ribbon.ApplicationMenuProperty, value); }
		}
		
		/// <summary>
		/// Provides the behavior for the Arrange pass of layout.
		/// </summary>
		/// <param name="arrangeBounds">The final area within the parent that this object 
		/// should use to arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the element is arranged in layout.
		/// </returns>
		protected override Size ArrangeOverride(Size arrangeBounds) {
			return base.ArrangeOverride(arrangeBounds);
		}
		
		/// <summary>
		/// Gets or sets the threshold at which the Ribbon will automatically collapse.
		/// </summary>
		public Size CollapseThresholdSize {
			get { return (Size)this.GetValue(Ribbon.CollapseThresholdSizeProperty); }
			set { this.SetValue(Ribbon.CollapseThresholdSizeProperty, value); }
		}

		/// <summary>
		/// Gets the offset of the contextual tab group container.
		/// </summary>
		internal Point ContextualTabGroupContainerOffset {
			get { return (Point)this.GetValue(Ribbon.ContextualTabGroupContainerOffsetProperty); }
			private set { this.SetValue(Ribbon.ContextualTabGroupContainerOffsetPropertyKey, value); }
		}

		/// <summary>
		/// Gets the horizontal start and end of the active contextual tab groups.
		/// </summary>
		internal Point ContextualTabGroupLocation {
			get { return fContextualTabGroupLocation; }
		}
		
		/// <summary>
		/// Gets the collection of contextual tab groups.
		/// </summary>
		/// <value>The collection of contextual tab groups.</value>
		public ContextualTabGroupCollection ContextualTabGroups {
			get {
				if (fContextualTabGroups == null) {
					// Create contextual tab groups
					fContextualTabGroups = new ContextualTabGroupCollection(this);
					fContextualTabGroups.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnContextualTabGroupsCollectionChanged);
				}
				return fContextualTabGroups;
			}
		}

		/// <summary>
		/// Deserializes the values in the specified XML into the Quick Access Tool Bar.
		/// </summary>
		/// <param name="xml">The XML.</param>
		/// <returns>
		/// An array of exceptions that occurred during deserialization.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public ICollection<Exception> DeserializeQuickAccessToolBarItems(string xml) {
			List<Exception> exceptionList = new List<Exception>();

			RibbonControlPathList pathList = new RibbonControlPathList();
			pathList.LoadFromString(xml);

			this.QuickAccessToolBarItems.BeginUpdate();
			try {
				// Be sure the Quick Access Tool Bar is empty
				for (int i = this.QuickAccessToolBarItems.Count - 1; i >= 0; i--) {
					// Dispose of the clone
					CloneService.DisposeClone(this.QuickAccessToolBarItems[i]);

					// Remove the item
					this.QuickAccessToolBarItems.RemoveAt(i);
				}

				// Go through the path list
				foreach (RibbonControlPath path in pathList) {
					// Check for a separator
					if ((path.Count == 1) && (path[0].Type == typeof(Separator))) {
						this.QuickAccessToolBarItems.Add(new Separator());
						continue;
					}
					
					// Attempt to load the item
					try {
						UIElement element = path.GetControl(this) as UIElement;
						if (element != null) {
							if (path.IsPathToCloneSource) {
								if (CloneService.CanCloneToQuickAccessToolBarSafe(element)) {
									UIElement clone = CloneService.CreateClone(element) as UIElement;
									if (clone != null) this.QuickAccessToolBarItems.Add(clone);
								}
							}
							else this.QuickAccessToolBarItems.Add(element);
						}
					}
					catch (Exception ex) {
						exceptionList.Add(ex);
					}
				}
			}
			finally {
				this.QuickAccessToolBarItems.EndUpdate();
			}
			
			return exceptionList;
		}

		/// <summary>
		/// Returns the ribbon parent of the specified element.
		/// </summary>
		/// <param name="element">The <see cref="System.Windows.UIElement"/> to test.</param>
		public static Ribbon GetAncestorRibbon(UIElement element) {
			Ribbon ribbon = null;
			for (DependencyObject curElement = element; curElement != null; curElement = System.Windows.LogicalTreeHelper.GetParent(curElement)) {
				// Attempt to get a Ribbon directly
				ribbon = curElement as Ribbon;
				if (ribbon != null) return ribbon;

				// Attempt to get a Ribbon as a templated parent
				FrameworkElement fe = curElement as FrameworkElement;
				if (fe != null) {
					ribbon = fe.TemplatedParent as Ribbon;
					if (ribbon != null) return ribbon;
				}
			}
			
			return null;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Ribbon's ApplicationButton is displayed.
		/// </summary>
		public bool IsApplicationButtonVisible {
			get { return (bool)this.GetValue(Ribbon.IsApplicationButtonVisibleProperty); }
			set { this.SetValue(Ribbon.IsApplicationButtonVisibleProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the ApplicationButton's menu is open.
		/// </summary>
		public bool IsApplicationMenuOpen {
			get { return (bool)this.GetValue(Ribbon.IsApplicationMenuOpenProperty); }
			set { this.SetValue(Ribbon.IsApplicationMenuOpenProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the Ribbon is actually collapsed.
		/// </summary>
		public bool IsCollapsed {
			get { return (bool)this.GetValue(Ribbon.IsCollapsedProperty); }
			set { this.SetValue(Ribbon.IsCollapsedProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the system has drop shadows enabled.
		/// </summary>
		/// <value><c>true</c> if drop shadows are enabled; otherwise, <c>false</c>.</value>
		public static bool DropShadowsEnabled {
			get { return (SystemParameters.DropShadow && !BrowserInteropHelper.IsBrowserHosted); }
		}

		/// <summary>
		/// Gets or sets whether the Ribbon will be collapse if its available size falls below <see cref="CollapseThresholdSize"/>.
		/// </summary>
		public bool IsCollapsible {
			get { return (bool)this.GetValue(Ribbon.IsCollapsibleProperty); }
			set { this.SetValue(Ribbon.IsCollapsibleProperty, value); }
		}
			
		/// <summary>
		/// Gets or sets whether the customize items should be displayed in the customize Quick Access Toolbar menu.
		/// </summary>
		public bool IsCustomizeQuickAccessToolBarMenuItemVisible {
			get { return (bool)this.GetValue(Ribbon.IsCustomizeQuickAccessToolBarMenuItemVisibleProperty); }
			set { this.SetValue(Ribbon.IsCustomizeQuickAccessToolBarMenuItemVisibleProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether glass is enabled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsGlassActive {
			get { return (bool)this.GetValue(Ribbon.IsGlassActiveProperty); }
			internal set { this.SetValue(Ribbon.IsGlassActivePropertyKey, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the Ribbon is being hosted inside a Ribbon Window.
		/// </summary>
		public bool IsHostedInRibbonWindow {
			get { return (bool)this.GetValue(Ribbon.IsHostedInRibbonWindowProperty); }
			private set { this.SetValue(Ribbon.IsHostedInRibbonWindowPropertyKey, value); }
		}
			
		/// <summary>
		/// Gets or sets a value indicating whether the KeyTips are currently displayed.
		/// </summary>
		public bool IsKeyTipModeActive {
			get { return (bool)this.GetValue(Ribbon.IsKeyTipModeActiveProperty); }
			internal set { this.SetValue(Ribbon.IsKeyTipModeActiveProperty, value); }
		}
			
		/// <summary>
		/// Gets or sets whether the Ribbon is allowed to be minimized.
		/// </summary>
		public bool IsMinimizable {
			get { return (bool)this.GetValue(Ribbon.IsMinimizableProperty); }
			set { this.SetValue(Ribbon.IsMinimizableProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the Ribbon itself is minimized.
		/// </summary>
		public bool IsMinimized {
			get { return (bool)this.GetValue(Ribbon.IsMinimizedProperty); }
			set { this.SetValue(Ribbon.IsMinimizedProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the minimized popup is open.
		/// </summary>
		public bool IsMinimizedPopupOpen {
			get { return (bool)this.GetValue(Ribbon.IsMinimizedPopupOpenProperty); }
			internal set { this.SetValue(Ribbon.IsMinimizedPopupOpenProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets whether the Quick Access Toolbar customization is enabled.
		/// </summary>
		public bool IsQuickAccessToolBarCustomizationEnabled {
			get { return (bool)this.GetValue(Ribbon.IsQuickAccessToolBarCustomizationEnabledProperty); }
			set { this.SetValue(Ribbon.IsQuickAccessToolBarCustomizationEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the Quick Access Toolbar's customize button should be visible.
		/// </summary>
		public bool IsQuickAccessToolBarCustomizeButtonVisible {
			get { return (bool)this.GetValue(Ribbon.IsQuickAccessToolBarCustomizeButtonVisibleProperty); }
			set { this.SetValue(Ribbon.IsQuickAccessToolBarCustomizeButtonVisibleProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the parent Ribbon Window is maximized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsRibbonWindowMaximized {
			get { return (bool)this.GetValue(Ribbon.IsRibbonWindowMaximizedProperty); }
			internal set { this.SetValue(Ribbon.IsRibbonWindowMaximizedPropertyKey, value); }
		}
			
		/// <summary>
		/// Gets or sets whether tab groups and variants will be preloaded for better performance but with increased initialization and memory requirements.
		/// </summary>
		public bool IsTabGroupVariantPreloadingEnabled {
			get { return (bool)this.GetValue(Ribbon.IsTabGroupVariantPreloadingEnabledProperty); }
			set { this.SetValue(Ribbon.IsTabGroupVariantPreloadingEnabledProperty, value); }
		}
			
		/// <summary>
		/// Gets or sets a value indicating whether the Ribbon shows as if its window is active.
		/// </summary>
		public bool IsWindowActive {
			get { return (bool)this.GetValue(Ribbon.IsWindowActiveProperty); }
			set { this.SetValue(Ribbon.IsWindowActiveProperty, value); }
		}

		/// <summary>
		/// Gets an enumerator to the logical children.
		/// </summary>
		protected override IEnumerator LogicalChildren {
			get {
				ArrayList list = new ArrayList();
				list.AddRange(this.ContextualTabGroups);
				list.AddRange(this.QuickAccessToolBarCommonItems);
				list.AddRange(this.QuickAccessToolBarItems);
				list.AddRange(this.TabPanelItems);
				list.AddRange(this.Tabs);
				return (list.Count > 0 ? list.GetEnumerator() : null);
			}
		}

		/// <summary>
		/// Measures the child elements of the Ribbon in anticipation of arranging them during the arrange pass.
		/// </summary>
		/// <param name="availableSize">The available size that has been given by the parent. Child elements may determine for themselves if they will use all or any subset of the available size.</param>
		/// <returns>
		/// The desired size determined by the size of the child controls in the layout.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {
			bool isCollapsed = false;
			if (this.IsCollapsible) {
				isCollapsed = (availableSize.Width < this.CollapseThresholdSize.Width) || (availableSize.Height < this.CollapseThresholdSize.Height);

				if (!DesignerProperties.GetIsInDesignMode(this)) this.IsCollapsed = isCollapsed;
				else if (isCollapsed != this.fInternalFlags.IsFlagSet(Flags.IsCollapsedBySize)) {
					// Show a warning in the designer instead of collapsing
					AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
					if (adornerLayer != null) {
						if (this.fCollapsedAdorner != null) {
							adornerLayer.Remove(this.fCollapsedAdorner);
							this.fCollapsedAdorner = null;
						}

						if (isCollapsed) {
							System.Windows.Controls.Border border = new System.Windows.Controls.Border();
							border.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(224, 255, 252, 213));
							border.BorderBrush = Brushes.Black;
							border.BorderThickness = new Thickness(1);
							border.CornerRadius = new CornerRadius(2);
							border.HorizontalAlignment = HorizontalAlignment.Stretch;
							border.Margin = new Thickness(30, 5, 30, 0);
							border.Padding = new Thickness(3);
							border.VerticalAlignment = VerticalAlignment.Top;
							
							System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock {
								Foreground = Brushes.Black,
								Text = "Warning:\nThere are too many KeyTips and Tabs to show at once.\nPlease enlarge the window to allow",
								TextWrapping = TextWrapping.Wrap
							};
							border.Child = textBlock;
							
							fCollapsedAdorner = new WarningAdorner(this, border);
							adornerLayer.Add(fCollapsedAdorner);
						}
					}
				}
			}

			// Set internal flag
			fInternalFlags.SetFlag(Flags.IsCollapsedBySize, isCollapsed);
			
			// Measure the control
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Called when the template is applied.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// Remove the popup content margin when hosted in a browser
			if (BrowserInteropHelper.IsBrowserHosted) {
				Popup popup = ((IPopupAnchor)this).Popup;
				if ((popup != null) && (popup.Child is FrameworkElement))
					((FrameworkElement)popup.Child).Margin = new Thickness(0);
			}

			Tab selectedTab = this.SelectedTab;

			// Rewire the tab strip
			if (this.fTabStrip != null) this.fTabStrip.ItemContainerGenerator.StatusChanged -= new EventHandler(this.OnItemContainerGeneratorStatusChanged);
			if (this.TabStrip != null) {
				this.fTabStrip = this.TabStrip;
				this.fTabStrip.ItemsSource = fActiveTabsSource;
				this.fTabStrip.ItemContainerGenerator.StatusChanged += new EventHandler(this.OnItemContainerGeneratorStatusChanged);
			}

			// Restore the selection
			if ((fActiveTabsSource != null) && (fActiveTabsSource.Count > 0)) {
				if (DesignerProperties.GetIsInDesignMode(this)) this.SelectedTab = fActiveTabsSource[0];
				else if (this.SelectedTab != selectedTab) this.SelectedTab = selectedTab;
				else if ((this.fTabStrip != null) && (this.fTabStrip.SelectedItem != selectedTab) && fActiveTabsSource.Contains(selectedTab))
					this.fTabStrip.SelectedItem = selectedTab;
			}

			this.WireToParent();
		}

		/// <summary>
		/// Creates an automation peer for this control.
		/// </summary>
		/// <returns>The automation peer.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonAutomationPeer(this);
		}

		/// <summary>
		/// Called when <see cref="IsCollapsed"/> has changed.
		/// </summary>
		/// <param name="e">Event data for the event.</param>
		protected virtual void OnIsCollapsedChanged(BooleanPropertyChangedRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when the IsKeyboardFocusWithin property changes.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e) {
			// Call the base
			base.OnIsKeyboardFocusWithinChanged(e);

			// Be sure that the KeyTips are hidden when focus is lost
			if (e.NewValue.Equals(false)) KeyTipService.Current.DeactivateKeyTipMode(false);
		}

		/// <summary>
		/// Called when <see cref="IsMinimized"/> has changed.
		/// </summary>
		/// <param name="e">Event data for the event.</param>
		protected virtual void OnIsMinimizedChanged(BooleanPropertyChangedRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when the System.Windows.UIElement.KeyDown event routed event occurs.
		/// </summary>
		/// <param name="e">Event data for the event.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Handled) return;								// Can occur if a PreviewKeyDown has been marked handled
			if (e.Key != Key.Escape) return;
			if (this.IsKeyTipModeActive) return;
			if (this.IsKeyboardFocusWithin) Keyboard.Focus(null);
		}

		/// <summary>
		/// Called before the <see cref="System.Windows.UIElement.MouseWheel"/> event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseWheel(MouseWheelEventArgs e) {
			base.OnMouseWheel(e);
			if (e.Handled) return;								// Can occur if a PreviewMouseWheel has been marked handled
			
			if (this.fActiveTabsSource == null) return;
			if (this.IsKeyboardFocusWithin) return;
			if (this.IsApplicationMenuOpen) return;
			if (this.fTabStrip == null) return;
			
			int selectedIndex = this.fTabStrip.SelectedIndex;
			
			// Scroll up
			if (e.Delta > 0) {
				if (selectedIndex <= 0) return;

				for (int index = selectedIndex - 1; index >= 0; index--) {
					if (this.fActiveTabsSource[index].IsEnabled) {
						this.fActiveTabsSource[index].RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
						break;
					}
				}
			}
			// Scroll down
			else if (e.Delta < 0) {
				if (selectedIndex >= this.fActiveTabsSource.Count - 1) return;

				for (int index = selectedIndex + 1; index < this.fActiveTabsSource.Count; index++) {
					if (this.fActiveTabsSource[index].IsEnabled) {
						this.fActiveTabsSource[index].RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
						break;
					}
				}
			}
		}

		/// <summary>
		/// Called when the <see cref="Ribbon.QuickAccessToolBarLocation"/> property changes.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.RoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnQuickAccessToolBarLocationChanged(RoutedEventArgs e) {}

		/// <summary>
		/// Called when the rendered size changes.
		/// </summary>
		/// <param name="sizeInfo">A <see cref="System.Windows.SizeChangedInfo"/> object that contains information about the control's old size,
		/// new size, and whether or not either its width or height changed.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);

			// Hide KeyTips when the size has changed
			KeyTipService.Current.DeactivateKeyTipMode(true);
				
			// Update the layout
			UpdateTabsAndElementsSize(true);
		}

		/// <summary>
		/// Called after the <see cref="Ribbon.SelectedTab"/> property has changed.
		/// </summary>
		/// <param name="e">Event data for the event.</param>
		protected virtual void OnSelectedTabChanged(TabPropertyChangedRoutedEventArgs e) {
		}

		/// <summary>
		/// Called before the SelectedTab dependency property changes value.
		/// </summary>
		/// <param name="e">Provides additional information about the event.</param>
		protected virtual void OnSelectedTabChanging(TabPropertyChangingRoutedEventArgs e) {
		}

		/// <summary>
		/// Invoked when the visual parent of this element in the visual tree is changed.
		/// </summary>
		/// <param name="oldParent">A <see cref="System.Windows.DependencyObject"/> that represents the old visual parent.</param>
		protected override void OnVisualParentChanged(DependencyObject oldParent) {
			// Call the base before running any other code
			base.OnVisualParentChanged(oldParent);

			// Rewire to the parent
			WireToParent();
		}

		/// <summary>
		/// Gets the collection of common items that can be added to the Quick Access Tool Bar.
		/// </summary>
		/// <value>The collection of common items.</value>
		public RibbonControlCollection<UIElement> QuickAccessToolBarCommonItems {
			get {
				if (fQuickAccessToolBarCommonItems == null) {
					fQuickAccessToolBarCommonItems = new RibbonControlCollection<UIElement>(this, ControlContext.QuickAccessToolBarItem, VariantSize.Small);
				}
				return fQuickAccessToolBarCommonItems;
			}
		}

		/// <summary>
		/// Gets the collection of items in the Quick Access Tool Bar.
		/// </summary>
		/// <value>The collection of items.</value>
		public RibbonControlCollection<UIElement> QuickAccessToolBarItems {
			get {
				if (fQuickAccessToolBarItems == null) {
					fQuickAccessToolBarItems = new RibbonControlCollection<UIElement>(this, ControlContext.QuickAccessToolBarItem, VariantSize.Small);
					fQuickAccessToolBarItems.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnQuickAccessToolBarItemsCollectionChanged);
				}
				return fQuickAccessToolBarItems;
			}
		}

		/// <summary>
		/// Gets or sets the location of the Quick Access Tool Bar.
		/// </summary>
		public QuickAccessToolBarLocation QuickAccessToolBarLocation {
			get { return (QuickAccessToolBarLocation)this.GetValue(Ribbon.QuickAccessToolBarLocationProperty); }
			set { this.SetValue(Ribbon.QuickAccessToolBarLocationProperty, value); }
		}
		
		/// <summary>
		/// Gets the color of the selected contextual tab group.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Color SelectedContextualTabGroupColor {
			get { return (Color)this.GetValue(Ribbon.SelectedContextualTabGroupColorProperty); }
			private set { this.SetValue(Ribbon.SelectedContextualTabGroupColorPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets or sets the currently selected <see cref="Tab"/>.
		/// </summary>
		public Tab SelectedTab {
			get { return (Tab)this.GetValue(Ribbon.SelectedTabProperty); }
			set { this.SetValue(Ribbon.SelectedTabProperty, value); }
		}
		
		/// <summary>
		/// Serializes the items in the Quick Access Toolbar.
		/// </summary>
		/// <returns>
		/// An XML string containing the serialized items in the Quick Access Toolbar.
		/// </returns>
		public string SerializeQuickAccessToolBarItems() {
			RibbonControlPathList pathList = new RibbonControlPathList();

			// Check for items in the QAT items collection
			foreach (UIElement element in this.QuickAccessToolBarItems) {
				if (element is Separator) {
					RibbonControlPath path = new RibbonControlPath();
					path.Add(new RibbonControlPathItem(element));
					pathList.Add(path);
					continue;
				}
				
				// Get if the item has a clone source
				DependencyObject cloneSource = CloneService.GetCloneSource(element);
				if (cloneSource != null) {
					// Create the path to the source control
					RibbonControlPath path = RibbonControlPath.GetPath(cloneSource);
					if (path != null) pathList.Add(path);
				}
				else {
					// Create a path to this control
					RibbonControlPath path = new RibbonControlPath();
					RibbonControlPathItem pathItem = new RibbonControlPathItem();
					pathItem.Instance = element;
					path.Add(pathItem);
					pathList.Add(path);
				}
			}
			
			return pathList.SaveToString();
		}

		/// <summary>
		/// Shows the about window.
		/// </summary>
		public void ShowAboutWindow() {
			if (fTokenLicense != null) fTokenLicense.ShowAboutWindow();
		}

		/// <summary>
		/// Gets whether the system has the Segoe UI font available.
		/// </summary>
		#if !SILVERLIGHT
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Segoe")]
		#endif
		public static bool SystemHasSegoeUIFont {
			get { return fSystemHasSegoeUIFont; }
		}

		/// <summary>
		/// Gets the collection of items shown in the tab panel.
		/// </summary>
		public RibbonControlCollection<UIElement> TabPanelItems {
			get {
				if (fTabPanelItems == null) {
					fTabPanelItems = new RibbonControlCollection<UIElement>(this, ControlContext.RibbonTabPanelItem, VariantSize.Small);
					fTabPanelItems.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnTabPanelItemsCollectionChanged);
				}
				return fTabPanelItems;
			}
		}

		/// <summary>
		/// Gets the collection of tabs.
		/// </summary>
		public RibbonControlCollection<Tab> Tabs {
			get {
				if (fTabs == null) {
					fTabs = new RibbonControlCollection<Tab>(this, ControlContext.RibbonTab);
					fTabs.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnTabsCollectionChanged);
				}
				return fTabs;
			}
		}

		/// <summary>
		/// Gets or sets the target content container.
		/// </summary>
		public FrameworkElement TargetContentContainer {
			get { return (FrameworkElement)this.GetValue(Ribbon.TargetContentContainerProperty); }
			set { this.SetValue(Ribbon.TargetContentContainerProperty, value); }
		}

		#endregion

		/// <summary>
		/// Gets whether the active tabs are being updated.
		/// </summary>
		internal bool IsBindingTabs {
			get { return this.fInternalFlags.IsFlagSet(Flags.IsBindingTabs); }
			private set { this.fInternalFlags.SetFlag(Flags.IsBindingTabs, value); }
		}

		/// <summary>
		/// Gets whether the selected tab is changing.
		/// </summary>
		internal bool IsSelectingTab {
			get { return this.fInternalFlags.IsFlagSet(Flags.IsSelectingTab); }
		}

		/// <summary>
		/// Raises the <see cref="ApplicationButtonMouseDoubleClick"/> event.
		/// </summary>
		/// <returns>
		/// Whether the default behavior was cancelled.
		/// </returns>
		internal bool RaiseApplicationButtonMouseDoubleClick() {
			CancelRoutedEventArgs args = new CancelRoutedEventArgs(Ribbon.ApplicationButtonMouseDoubleClickEvent, this);
			this.RaiseEvent(args);
			
			// Return the response
			return args.Cancel;
		}

		/// <summary>
		/// Notifies the underlying container that a key should be processed from a key-down event on a popup.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
		private static void NotifyContainerPreviewKeyDown(KeyEventArgs e) {
			PopupControlService.ProcessKeyDown(e);
		}

		/// <summary>
		/// Notifies the underlying container that a key has been released from a key-down event on a popup.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
		private void NotifyContainerPreviewKeyUp(KeyEventArgs e) {
			PopupControlService.ProcessKeyUp(this, e);
		}

		/// <summary>
		/// Notifies the underlying container that a mouse button was pressed on a popup.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Input.MouseButtonEventArgs"/> that contains the event data.</param>
		private static void NotifyContainerPreviewMouseDown(MouseButtonEventArgs e) {
			PopupControlService.ProcessMouseDown(e);
		}

		/// <summary>
		/// Notifies the underlying container that the mouse cursor has moved on a popup.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Input.MouseEventArgs"/> that contains the event data.</param>
		private static void NotifyContainerPreviewMouseMove(MouseEventArgs e) {
			PopupControlService.ProcessMouseMove(e);
		}

		/// <summary>
		/// Notifies the underlying container that a mouse button was released on a popup.
		/// </summary>
		private static void NotifyContainerPreviewMouseUp() {
			PopupControlService.ProcessMouseUp();
		}
		
		/// <summary>
		/// Called when the host's Deactivated event is raised.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void hostContainer_Deactivated(object sender, EventArgs e) {
			PopupControlService.CloseAllPopups(PopupCloseReason.LostKeyboardFocusWithin);
				
			// Be sure that keyboard focus is lost
			if (this.IsKeyboardFocusWithin) Keyboard.Focus(null);
		}

		/// <summary>
		/// Called when the host container raises the PreviewKeyDown event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void hostContainer_PreviewKeyDown(object sender, KeyEventArgs e) {
			// Check for the toggling of minimization
			if ((Keyboard.Modifiers == ModifierKeys.Control) && (e.Key == Key.F1) && this.IsMinimizable) {
				this.IsMinimized = !this.IsMinimized;
				e.Handled = true;
				return;
			}
			
			NotifyContainerPreviewKeyDown(e);
		}

		/// <summary>
		/// Called when the host container raises the PreviewKeyUp event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void hostContainer_PreviewKeyUp(object sender, KeyEventArgs e) {
			this.NotifyContainerPreviewKeyUp(e);
		}

		/// <summary>
		/// Called when the host container raises the PreviewMouseDown event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void hostContainer_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
			NotifyContainerPreviewMouseDown(e);
		}

		/// <summary>
		/// Called when the host container raises the PreviewMouseMove event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void hostContainer_PreviewMouseMove(object sender, MouseEventArgs e) {
			NotifyContainerPreviewMouseMove(e);
		}

		/// <summary>
		/// Called when the host container raises the PreviewMouseUp event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void hostContainer_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
			NotifyContainerPreviewMouseUp();
		}

		#region Commands
		private void addToQuickAccessToolBarCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
			UIElement element = e.Parameter as UIElement;
			if (element == null) return;

			e.CanExecute = (this.QuickAccessToolBarCommonItems.Contains(element) || (CloneService.FindCloneForQuickAccessBar(this, element) == null));
			e.Handled = true;
		}

		private void addToQuickAccessToolBarCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			UIElement element = e.Parameter as UIElement;
			if (element == null) return;

			element = CloneService.CreateClone(element) as UIElement;
			if (element == null) return;

			this.QuickAccessToolBarItems.Add(element);
		}

		private void removeFromQuickAccessToolBarCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			UIElement element = e.Parameter as UIElement;
			if (element == null) return;

			int fixedElementIndex = this.QuickAccessToolBarItems.IndexOf(element);
			if (fixedElementIndex == -1) return;

			CloneService.DisposeClone(element);
			this.QuickAccessToolBarItems.RemoveAt(fixedElementIndex);
		}

		private void toggleMinimizationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = this.IsMinimizable;
			e.Handled = true;
			ICheckableCommandParameter cmdParameter = e.Parameter as ICheckableCommandParameter;
			if (cmdParameter == null) return;
			
			cmdParameter.Handled = true;
			cmdParameter.IsChecked = this.IsMinimized;
		}

		private void toggleMinimizationCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			this.IsMinimized = !this.IsMinimized;
		}

		private void toggleQuickAccessToolBarLocationCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			switch (this.QuickAccessToolBarLocation) {
				case QuickAccessToolBarLocation.Above:
					this.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Below;
					break;
					
				case QuickAccessToolBarLocation.Below:
					this.QuickAccessToolBarLocation = QuickAccessToolBarLocation.Above;
					break;
				
				default:
					break;
			}
		}
		#endregion

		/// <summary>
		/// Called when a child control is clicked.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Event arguments.</param>
		private void childControl_Click(object sender, RoutedEventArgs e) {
			if (e.OriginalSource is Tab) this.ProcessTabClick((Tab)e.OriginalSource);
		}

		/// <summary>
		/// Processes a click on a tab, toggling minimization on a double-click or opening the minimized popup.
		/// </summary>
		/// <param name="tab">The tab that was clicked.</param>
		internal void ProcessTabClick(Tab tab) {
			bool isDoubleClick = (DateTime.Now.Subtract(fLastTabClickTime).TotalMilliseconds < 500);
			Point previousPoint = fLastClickedTabLocation;
			fLastClickedTabLocation = tab.TransformToAncestor(this).Transform(new Point(0, 0));

			// A double-click must occur on the same tab
			if (isDoubleClick) {
				Rect bounds = GetRectangleFromPoint(previousPoint);
				if (!bounds.Contains(fLastClickedTabLocation)) isDoubleClick = false;
			}

			if (isDoubleClick && this.IsMinimizable) {
				this.IsMinimized = !this.IsMinimized;
			}
			else if (this.IsMinimized) {
				this.IsMinimizedPopupOpen = (fPopupPreviouslyOpenedForTab == tab ? !this.IsMinimizedPopupOpen : true);
				if (this.IsMinimizedPopupOpen) {
					fPopupPreviouslyOpenedForTab = tab;
					this.UpdateLayout();
				}
			}

			fLastTabClickTime = DateTime.Now;
		}

		/// <summary>
		/// Updates the internal list of active tabs.
		/// </summary>
		internal void UpdateActiveTabs() {
			Tab selectedTab = this.SelectedTab;
			this.IsBindingTabs = true;
			try {
				fActiveTabsSource.BeginUpdate();
				try {
					
					// Clear the source
					fActiveTabsSource.Clear();
					
					// Sync the Tabs to the active tabs
					foreach (Tab tab in this.Tabs) {
						tab.IsContextualTab = false;
						tab.IsFirstTabInContextualTabGroup = false;
						tab.IsLastTabInContextualTabGroup = false;
						
						// Add the tab
						if ((tab.Visibility != Visibility.Collapsed) || DesignerProperties.GetIsInDesignMode(this)) {
							fActiveTabsSource.Add(tab);
						}
					}
					
					// Add contextual tabs
					foreach (ContextualTabGroup group in this.ContextualTabGroups) {
						int tabIndex = 0;
						foreach (Tab tab in group.Items) {
							tab.IsContextualTab = true;
							tab.IsFirstTabInContextualTabGroup = (tabIndex == 0);
							tab.IsLastTabInContextualTabGroup = (tabIndex == (group.Items.Count - 1));
							tab.TintColor = group.Color;
							tabIndex++;
						
							// Add the tab
							if ((group.IsActive && (tab.Visibility != Visibility.Collapsed)) || DesignerProperties.GetIsInDesignMode(this)) {
								fActiveTabsSource.Add(tab);
							}
						}

						// Set Glass properties
						if (!BrowserInteropHelper.IsBrowserHosted)
							group.UpdateVisualData((group.IsActive && (this.IsGlassActive)), this.IsRibbonWindowMaximized);
					}
				}
				finally {
					fActiveTabsSource.EndUpdate();
				}
			}
			finally {
				this.IsBindingTabs = false;
			}

			if (this.fTabStrip != null) this.fTabStrip.ItemsSource = fActiveTabsSource;

			// Restore the selection
			if ((selectedTab != null) && fActiveTabsSource.Contains(selectedTab)) {
				if (this.fTabStrip != null) this.fTabStrip.SelectedItem = selectedTab;
			}
			else if (fActiveTabsSource.Count > 0) this.SelectedTab = fActiveTabsSource[0];
			else this.SelectedTab = null;
			
			this.SelectedContextualTabGroupColor = (this.SelectedTab != null ? this.SelectedTab.TintColor : Colors.Transparent);
			this.UpdateTabsAndElementsSize(true);
		}
		
		/// <summary>
		/// Called when the application button is double clicked.
		/// </summary>
		/// <param name="e">Event data for the event.</param>
		protected virtual void OnApplicationButtonMouseDoubleClick(CancelRoutedEventArgs e) {}

		/// <summary>
		/// Coerces the <see cref="SelectedTab"/> property.
		/// </summary>
		/// <param name="d">The <see cref="Ribbon"/> instance.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>
		/// The coerced <see cref="Tab"/>.
		/// </returns>
		private static object SelectedTabPropertyCoerce(DependencyObject d, object value) {
			Ribbon ribbon = (Ribbon)d;
			
			// Get the selected Tab			
			Tab selectedTab = (Tab)value;
			
			// Store the group scroll offset of the current tab
			if ((ribbon.SelectedTab != null) && (ribbon.SelectedTab.Items.Count > 0)) {
				GroupPresenter groupPresenter = ItemsControl.ItemsControlFromItemContainer(ribbon.SelectedTab.Items[0]) as GroupPresenter;
				if (groupPresenter != null) ribbon.SelectedTab.GroupScrollOffset = groupPresenter.TargetScrollOffset;
			}
			
			// Only active tabs may be selected
			if ((selectedTab != null) && (!ribbon.fActiveTabsSource.Contains(selectedTab))) return ribbon.SelectedTab;

			// Without a valid license only the first tab may be selected
			if (ribbon.IsLoaded && (ribbon.fTokenLicense != null) && (!ribbon.fTokenLicense.IsValid) && (!ribbon.fTokenLicense.IsUnlicensedProduct) &&
				(ribbon.fActiveTabsSource.IndexOf(selectedTab) > 0)) {
				if ((ribbon.TabStrip != null) && (ribbon.TabStrip.Items.Count > 0)) ((Tab)ribbon.TabStrip.Items[0]).Focus();
				Keyboard.Focus(null);
				MessageBox.Show("The license is not valid.", "License", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return ribbon.SelectedTab;
			}
			
			// Create the event arguments
			ribbon.fInternalFlags.SetFlag(Flags.IsSelectingTab, true);
			TabPropertyChangingRoutedEventArgs e = new TabPropertyChangingRoutedEventArgs(Ribbon.SelectedTabChangingEvent, ribbon.SelectedTab, selectedTab);
			
			try {
				// Raise the event
				ribbon.RaiseEvent(e);
			}
			finally {
				ribbon.fInternalFlags.SetFlag(Flags.IsSelectingTab, false);
			}
			if (e.Cancel) return ribbon.SelectedTab;
			else return selectedTab;
		}

		private static void OnApplicationButtonMouseDoubleClickEvent(object sender, CancelRoutedEventArgs e) {
			((Ribbon)sender).OnApplicationButtonMouseDoubleClick(e);
		}

		private void OnContextualTabGroupsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			UpdateActiveTabs();
		}

		private static void OnIsCollapsedChangedEvent(object sender, BooleanPropertyChangedRoutedEventArgs e) {
			((Ribbon)sender).OnIsCollapsedChanged(e);
		}

		private static void IsCollapsedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = (Ribbon)d;
			ribbon.UpdateTabsAndElementsSize(true);
			
			// Raise the event
			BooleanPropertyChangedRoutedEventArgs eventArgs = new BooleanPropertyChangedRoutedEventArgs(Ribbon.IsCollapsedChangedEvent, (bool)e.OldValue, (bool)e.NewValue);
			ribbon.RaiseEvent(eventArgs);
		}

		private static void IsGlassActivePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = (Ribbon)d;
			ribbon.UpdateContextualTabGroupsGlass();
		}
		
		private static void OnIsMinimizedChangedEvent(object sender, BooleanPropertyChangedRoutedEventArgs e) {
			((Ribbon)sender).OnIsMinimizedChanged(e);
		}
		
		private static void IsMinimizedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = (Ribbon)d;
			ribbon.IsMinimizedPopupOpen = false;

			// Raise the event
			BooleanPropertyChangedRoutedEventArgs eventArgs = new BooleanPropertyChangedRoutedEventArgs(Ribbon.IsMinimizedChangedEvent, (bool)e.OldValue, (bool)e.NewValue);
			ribbon.RaiseEvent(eventArgs);
		}

		private static void IsRibbonWindowMaximizedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = (Ribbon)d;
			ribbon.UpdateContextualTabGroupsGlass();
		}

		private static void OnPopupOpeningEvent(object sender, CancelRoutedEventArgs e) {
			Ribbon ribbon = sender as Ribbon;
			PopupButtonBase popupButton = e.OriginalSource as PopupButtonBase;
			if (popupButton == null) return;
			if (!(popupButton is QuickAccessToolBarCustomizeButton)) return;

			object[] newChildren = ribbon.GetMenuItemsFromUIElement(popupButton);
			if (newChildren == null) return;
			if (newChildren.Length <= 0) return;

			Menu popupContent = new Menu();
			foreach (object child in newChildren) {
				popupContent.Items.Add(child);
			}
			popupButton.PopupContent = popupContent;
		}

		private void OnQuickAccessToolBarItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			if (this.QuickAccessToolBarLocation != QuickAccessToolBarLocation.Above) return;
			if (this.IsHostedInRibbonWindow == false) return;
			this.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new DispatcherOperationCallback(this.AdjustQATAndApplicationButtonPositionOperation), null);
		}

		private static void OnQuickAccessToolBarLocationChangedEvent(object sender, RoutedEventArgs e) {
			((Ribbon)sender).OnQuickAccessToolBarLocationChanged(e);
		}
		
		private static void QuickAccessToolBarLocationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = (Ribbon)d;
			ribbon.UpdateTabsAndElementsSize(true);
			ribbon.RaiseEvent(new RoutedEventArgs(QuickAccessToolBarLocationChangedEvent, ribbon));
		}

		private static void OnSelectedTabChangedEvent(object sender, TabPropertyChangedRoutedEventArgs e) {
			((Ribbon)sender).OnSelectedTabChanged(e);
		}
		
		private static void OnSelectedTabChangingEvent(object sender, TabPropertyChangingRoutedEventArgs e) {
			((Ribbon)sender).OnSelectedTabChanging(e);
		}
		
		private static void SelectedTabPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = (Ribbon)d;
			if (ribbon.TabStrip != null) {
				Tab selectedTab = (Tab)e.NewValue;
				ribbon.TabStrip.SelectedItem = selectedTab;
				ribbon.SelectedContextualTabGroupColor = (selectedTab != null ? selectedTab.TintColor : Colors.Transparent);
				if (selectedTab != null) {
					selectedTab.BringIntoView();

					// Restore the group scroll offset of the tab
					ribbon.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new DispatcherOperationCallback(delegate(object arg) {
						if (selectedTab.Items.Count > 0) {
							GroupPresenter groupPresenter = ItemsControl.ItemsControlFromItemContainer(selectedTab.Items[0]) as GroupPresenter;
							if (groupPresenter != null) {
								groupPresenter.UpdateLayout();
								groupPresenter.ScrollToOffset(selectedTab.GroupScrollOffset);
							}
						}
						return null;
					}), null);
				}
			}
			
			// Raise the event
			TabPropertyChangedRoutedEventArgs eventArgs = new TabPropertyChangedRoutedEventArgs(Ribbon.SelectedTabChangedEvent, e.OldValue as Tab, e.NewValue as Tab);
			ribbon.RaiseEvent(eventArgs);
		}

		private void OnTabPanelItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			// Check to see if any of the contextual tab groups are active
			bool hasActiveContextualTabGroups = false;
			foreach (ContextualTabGroup contextualTabGroup in this.ContextualTabGroups) {
				hasActiveContextualTabGroups |= contextualTabGroup.IsActive;
			}
			if (!hasActiveContextualTabGroups) return;
			
			// Flag that the layout must be updated
			this.fInternalFlags.SetFlag(Flags.IsForcedTabStripUpdateRequired, true);
		}

		private void OnTabsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			UpdateActiveTabs();
		}

		private void OnUnloaded(object sender, RoutedEventArgs e) {
			// Dispose of the license
			if (fTokenLicense != null) {
				fTokenLicense.Dispose();
				fTokenLicense = null;
			}
		}
		
		/// <summary>
		/// Gets the Quick Access Tool Bar that appears above the Ribbon.
		/// </summary>
		internal QuickAccessToolBar QatAbove {
			get { return (QuickAccessToolBar)this.GetTemplateChild(PART_QATAbove); }
		}
			
		/// <summary>
		/// Gets the Quick Access Tool Bar that appears below the Ribbon.
		/// </summary>
		internal QuickAccessToolBar QatBelow {
			get { return (QuickAccessToolBar)this.GetTemplateChild(PART_QATBelow); }
		}
		
		/// <summary>
		/// Gets the TabStrip template part.
		/// </summary>
		internal TabStrip TabStrip {
			get { return (TabStrip)this.GetTemplateChild(PART_TabStrip); }
		}

		/// <summary>
		/// Updates the glass state of the contextual tab groups.
		/// </summary>
		private void UpdateContextualTabGroupsGlass() {
			if (BrowserInteropHelper.IsBrowserHosted) return;

			foreach (ContextualTabGroup group in this.ContextualTabGroups) {
				group.UpdateVisualData((group.IsActive && (this.IsGlassActive)), this.IsRibbonWindowMaximized);
			}
		}
		
		/// <summary>
		/// Updates the contextual tab group container offset and the widths of the contextual tab groups.
		/// </summary>
		private void UpdateContextualTabGroupsAndElementsOffsets() {
			ResizeMode resizeMode = ResizeMode.CanResize;
			if (this.IsHostedInRibbonWindow) resizeMode = this.GetRibbonWindowResizeMode();

			// Get the right limit for the contextual tab groups
			double titleBarButtonsWidth = (this.IsHostedInRibbonWindow ? RibbonMeasurements.GetTitleBarButtonsWidth(this.IsGlassActive, resizeMode) : 0);
			double maxX = this.ActualWidth - titleBarButtonsWidth;
			
			// Find the first displayed contextual tab group
			ContextualTabGroup firstGroup = null;
			double minX = maxX;
			double totalGroupWidth = 0;
			foreach (ContextualTabGroup group in this.ContextualTabGroups) {
				if ((group.IsActive || DesignerProperties.GetIsInDesignMode(this)) && (group.Items.Count > 0)) {
					firstGroup = group;
					break;
				}
			}

			if (firstGroup == null) {
				this.ContextualTabGroupContainerOffset = new Point(minX, this.ContextualTabGroupContainerOffset.Y);
			}
			else if (this.fTabStrip != null) {
				this.fTabStrip.UpdateLayout();
				if (this.fTabStrip.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated) {
					Tab firstTab = (Tab)firstGroup.Items[0];
					if (VisualTreeHelperExtended.GetAncestor(firstTab, typeof(Ribbon)) == this) {
						Point firstTabLocation = firstTab.TransformToAncestor(this).Transform(new Point(0, 0));
						minX = Math.Min(firstTabLocation.X, maxX);
						double currX = minX;
						this.ContextualTabGroupContainerOffset = new Point(currX, this.ContextualTabGroupContainerOffset.Y);

						// Calculate the width of each displayed contextual tab group
						foreach (ContextualTabGroup group in this.ContextualTabGroups) {
							if (group.IsActive || DesignerProperties.GetIsInDesignMode(this)) {
								double groupWidth = 0;
								if (currX < maxX - 2) {
									foreach (Tab tab in group.Items) {
										groupWidth += tab.ActualWidth;
									}
									groupWidth = Math.Min(groupWidth, maxX - currX);
								}
								currX += groupWidth;
								totalGroupWidth += groupWidth;
								group.MaxWidth = groupWidth;
							}
						}
					}
				}
			}

			fContextualTabGroupLocation = new Point(minX, minX + totalGroupWidth);
		}

		/// <summary>
		/// Updates the contextual tab groups and the Quick Access Tool Bar width, and requests a title bar arrange.
		/// </summary>
		/// <param name="force">A value indicating whether the operation should be forced.</param>
		internal void UpdateTabsAndElementsSize(bool force) {
			if (fInternalFlags.IsFlagSet(Flags.IsForcedTabStripUpdateRequired)) {
				fInternalFlags.SetFlag(Flags.IsForcedTabStripUpdateRequired, false);
				force = true;
			}
			if (!force) return;

			this.UpdateContextualTabGroupsAndElementsOffsets();

			// Keep the Quick Access Tool Bar left of the contextual tab groups
			if ((this.QuickAccessToolBarLocation == QuickAccessToolBarLocation.Above) && (this.QatAbove != null) && (!this.IsHostedInRibbonWindow))
				this.QatAbove.MaxWidth = Math.Max(0, fContextualTabGroupLocation.X - 36);

			this.RaiseEvent(new RoutedEventArgs(Ribbon.TitleBarArrangeRequestedEvent, this));
		}

		/// <summary>
		/// Called to update the layout when the tab strip containers are generated.
		/// </summary>
		private object OnUpdatingTabsAndElementsSizeDueToVisibilityFluctuation(object arg) {
			UpdateTabsAndElementsSize(true);
			return null;
		}

		private void OnLoaded(object sender, RoutedEventArgs e) {
			// Create the license
			fTokenLicense = new RibbonLicenseToken(this);

			// Check to see if tabs should be preloaded
			if (!IsTabGroupVariantPreloadingEnabled) return;

			foreach (Tab tab in this.fActiveTabs) {
				bool loadTabItems = true;
				foreach (Group group in tab.Items) {
					if (group.Variants.Count > 0) {
						loadTabItems = false;
						break;
					}
				}
				foreach (Group group in tab.Items) {
					group.ResetVariants(loadTabItems);
				}
			}
		}
		
		private void OnItemContainerGeneratorStatusChanged(object sender, EventArgs e) {
			if (this.fTabStrip == null) return;
			if (this.fTabStrip.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated) return;
			this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(this.OnUpdatingTabsAndElementsSizeDueToVisibilityFluctuation), null);
		}
		
		private void OnAccessKeyPressed(object sender, AccessKeyPressedEventArgs e) {
			if (Keyboard.IsKeyDown(Key.LeftAlt)) return;
			if (Keyboard.IsKeyDown(Key.RightAlt)) return;
			
			if (e.Target is Tab) {
				e.Scope = this;
				e.Handled = true;
			}
			else if (e.Target is ApplicationButton) {
				e.Scope = this;
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Updates the state related to hosting in a parent RibbonWindow and offsets the application button and the Quick Access Tool Bar accordingly.
		/// </summary>
		internal void UpdateRibbonWindowState() {
			RibbonWindow window = (RibbonWindow)VisualTreeHelperExtended.GetAncestor(this, typeof(RibbonWindow));
			if (window != null) {
				window.Ribbon = this;
				this.UpdateTabsAndElementsSize(true);
			}
			this.IsHostedInRibbonWindow = (window != null);

			double titleBarOffset = RibbonMeasurements.WindowCaptionHeight + (IsGlassActive ? 2 : 3);
			
			// Move the ApplicationButton and the QuickAccessToolBar into the title bar
			if (this.ApplicationButton != null) this.ApplicationButton.RenderTransform = (IsHostedInRibbonWindow ? new TranslateTransform(0, -titleBarOffset) : null);
			this.ContextualTabGroupContainerOffset = new Point(ContextualTabGroupContainerOffset.X, (IsHostedInRibbonWindow ? -titleBarOffset : 0));
			if (this.QatAbove == null) return;
			this.QatAbove.RenderTransform = (IsHostedInRibbonWindow ? new TranslateTransform(0, -titleBarOffset) : null);
		}

		/// <summary>
		/// Gets the menu items for customizing the Quick Access Tool Bar for the specified element.
		/// </summary>
		/// <param name="element">The element for which to get the menu items.</param>
		/// <returns>An array containing a menu with the items, or <c>null</c> if there are no items.</returns>
		internal object[] GetMenuItemsFromUIElement(UIElement element) {
			List<object> menuItems = new List<object>();

			bool showCustomizeMenuItem = this.IsCustomizeQuickAccessToolBarMenuItemVisible;
			bool showLocationMenuItem = (this.QuickAccessToolBarLocation != QuickAccessToolBarLocation.None);
			bool showMinimizeMenuItem = this.IsMinimizable;
			bool isCustomizationEnabled = this.IsQuickAccessToolBarCustomizationEnabled;

			if (element is QuickAccessToolBarCustomizeButton) {
				if ((this.QuickAccessToolBarCommonItems.Count > 0) || showCustomizeMenuItem || showLocationMenuItem)
					menuItems.Add(new Separator(SR.GetString(SRName.UICustomizeQatMenuHeaderText)));

				// Add the common items
				if (this.QuickAccessToolBarCommonItems.Count > 0) {
					if (menuItems.Count > 1) menuItems.Add(new Separator());

					foreach (UIElement child in this.QuickAccessToolBarCommonItems) {
						// Get the fixed element
						UIElement fixedElement = CloneService.FindCloneForQuickAccessBar(this, child);
						RibbonCommand command = (fixedElement != null ? RibbonCommands.RemoveFromQuickAccessToolBar : RibbonCommands.AddToQuickAccessToolBar);
						Button addRemoveQATMenuItem = new Button(command);
						addRemoveQATMenuItem.IsChecked = (fixedElement != null);
						addRemoveQATMenuItem.CommandParameter = (fixedElement != null ? fixedElement : child);
						addRemoveQATMenuItem.CommandTarget = this;
						string label = RibbonControlService.GetLabel(child);
						addRemoveQATMenuItem.Label = label ?? child.ToString();
						// Also transfer the AutomationId
						string automationId = AutomationProperties.GetAutomationId(child);
						if (string.IsNullOrEmpty(automationId)) automationId = label;
						if (!string.IsNullOrEmpty(automationId)) AutomationProperties.SetAutomationId(addRemoveQATMenuItem, automationId + "_" + command.Name);
						menuItems.Add(addRemoveQATMenuItem);
					}
				}

				if (showCustomizeMenuItem) {
					if (menuItems.Count > 1) menuItems.Add(new Separator());

					Button customizeQATMenuItem = new Button(RibbonCommands.CustomizeQuickAccessToolBar);
					customizeQATMenuItem.CommandTarget = this;
					customizeQATMenuItem.Label = SR.GetString(SRName.UICustomizeMenuItemMoreCommandsText);
					menuItems.Add(customizeQATMenuItem);
					showCustomizeMenuItem = false;
				}

				if (showLocationMenuItem) {
					if ((!showCustomizeMenuItem) && (menuItems.Count > 1)) menuItems.Add(new Separator());

					Button locationQATMenuItem = new Button(RibbonCommands.ToggleQuickAccessToolBarLocation);
					locationQATMenuItem.CommandTarget = this;
					locationQATMenuItem.Label = (this.QuickAccessToolBarLocation == QuickAccessToolBarLocation.Below ? SR.GetString(SRName.UICustomizeMenuItemShowAboveRibbonText) : SR.GetString(SRName.UICustomizeMenuItemShowBelowRibbonText));
					menuItems.Add(locationQATMenuItem);
					showLocationMenuItem = false;
				}
			}
			else if (isCustomizationEnabled) {
				if ((ControlContext)element.GetValue(RibbonControlService.ContextProperty) == ControlContext.QuickAccessToolBarItem) {
					if (menuItems.Count > 0) menuItems.Add(new Separator());

					Button addRemoveQATMenuItem = new Button(RibbonCommands.RemoveFromQuickAccessToolBar);
					addRemoveQATMenuItem.CommandParameter = element;
					addRemoveQATMenuItem.CommandTarget = this;
					addRemoveQATMenuItem.Label = SR.GetString(SRName.UICustomizeMenuItemRemoveFromQatText);
					menuItems.Add(addRemoveQATMenuItem);
				}
				else if (CloneService.CanCloneToQuickAccessToolBarSafe(element)) {
					if (menuItems.Count > 0) menuItems.Add(new Separator());

					Button addRemoveQATMenuItem = new Button(RibbonCommands.AddToQuickAccessToolBar);
					addRemoveQATMenuItem.CommandParameter = element;
					addRemoveQATMenuItem.CommandTarget = this;
					addRemoveQATMenuItem.Label = SR.GetString(SRName.UICustomizeMenuItemAddToQatText);
					menuItems.Add(addRemoveQATMenuItem);
				}
			}

			if (showCustomizeMenuItem) {
				if (menuItems.Count > 0) menuItems.Add(new Separator());

				Button customizeQATMenuItem = new Button(RibbonCommands.CustomizeQuickAccessToolBar);
				customizeQATMenuItem.CommandTarget = this;
				customizeQATMenuItem.Label = SR.GetString(SRName.UICustomizeMenuItemCustomizeQatText);
				menuItems.Add(customizeQATMenuItem);
			}
			
			if (showLocationMenuItem) {
				if ((!showCustomizeMenuItem) && (menuItems.Count > 0)) menuItems.Add(new Separator());

				Button locationQATMenuItem = new Button(RibbonCommands.ToggleQuickAccessToolBarLocation);
				locationQATMenuItem.CommandTarget = this;
				locationQATMenuItem.Label = (this.QuickAccessToolBarLocation == QuickAccessToolBarLocation.Below ? SR.GetString(SRName.UICustomizeMenuItemShowQatAboveRibbonText) : SR.GetString(SRName.UICustomizeMenuItemShowQatBelowRibbonText));
				menuItems.Add(locationQATMenuItem);
			}

			if (showMinimizeMenuItem) {
				if (menuItems.Count > 0) menuItems.Add(new Separator());

				Button minimizeMenuItem = new Button(RibbonCommands.ToggleMinimization);
				minimizeMenuItem.CommandTarget = this;
				minimizeMenuItem.Label = SR.GetString(SRName.UICustomizeMenuItemMinimizeRibbonText);
				menuItems.Add(minimizeMenuItem);
			}

			if (menuItems.Count <= 0) return null;

			Menu menu = new Menu();
			foreach (object item in menuItems) {
				menu.Items.Add(item);
			}
			return new object[] { menu };
		}

		/// <summary>
		/// Gets a <see cref="Rect"/> of the double-click size that is centered on the specified point.
		/// </summary>
		/// <param name="location">The location.</param>
		internal static Rect GetRectangleFromPoint(Point location) {
			return new Rect(location.X - (doubleClickSize.Width / 2), location.Y - (doubleClickSize.Height / 2), doubleClickSize.Width, doubleClickSize.Height);
		}
		
		/// <summary>
		/// Gets the resize mode of the parent RibbonWindow.
		/// </summary>
		private ResizeMode GetRibbonWindowResizeMode() {
			RibbonWindow window = (RibbonWindow)VisualTreeHelperExtended.GetAncestor(this, typeof(RibbonWindow));
			if (window != null) return window.ResizeMode;
			return ResizeMode.CanResize;
		}

		/// <summary>
		/// Updates the layout after the Quick Access Tool Bar items have changed.
		/// </summary>
		private object AdjustQATAndApplicationButtonPositionOperation(object arg) {
			this.UpdateTabsAndElementsSize(true);
			return null;
		}
		
		#region Wiring
		
		/// <summary>
		/// Called when the visual tree has changed and the Ribbon should hook into its root host element.
		/// </summary>
		internal void WireToParent() {
			if (!BrowserInteropHelper.IsBrowserHosted) this.UpdateRibbonWindowState();
			else {
				this.IsHostedInRibbonWindow = false;
				if (this.ApplicationButton != null) {
					this.ApplicationButton.RenderTransform = null;
				}
				if (this.QatAbove != null) {
					this.QatAbove.RenderTransform = null;
				}
			}

			FrameworkElement oldHost = (((this.fHost != null) && this.fHost.IsAlive) ? (FrameworkElement)this.fHost.Target : null);

			// Find the root element of the visual tree
			FrameworkElement host = null;
			for (DependencyObject depobj = this; VisualTreeHelperExtended.IsVisual(depobj); depobj = VisualTreeHelper.GetParent(depobj)) {
				FrameworkElement element = depobj as FrameworkElement;
				if (element != null) host = element;
			}

			if (oldHost == host) return;
			this.fHost = null;

			if (oldHost != null) {
				Window oldWindow = oldHost as Window;
				if (oldWindow != null) {
					oldWindow.Deactivated -= new EventHandler(this.hostContainer_Deactivated);
				}
				oldHost.PreviewKeyDown -= new KeyEventHandler(this.hostContainer_PreviewKeyDown);
				oldHost.PreviewKeyUp -= new KeyEventHandler(this.hostContainer_PreviewKeyUp);
				oldHost.PreviewMouseDown -= new MouseButtonEventHandler(this.hostContainer_PreviewMouseDown);
				oldHost.PreviewMouseMove -= new MouseEventHandler(this.hostContainer_PreviewMouseMove);
				oldHost.PreviewMouseUp -= new MouseButtonEventHandler(this.hostContainer_PreviewMouseUp);
			}

			if (host == null) return;

			this.fHost = new WeakReference(host);
			Window window = host as Window;
			if (window != null) {
				window.Deactivated += new EventHandler(this.hostContainer_Deactivated);
			}
			host.PreviewKeyDown += new KeyEventHandler(this.hostContainer_PreviewKeyDown);
			host.PreviewKeyUp += new KeyEventHandler(this.hostContainer_PreviewKeyUp);
			host.PreviewMouseDown += new MouseButtonEventHandler(this.hostContainer_PreviewMouseDown);
			host.PreviewMouseMove += new MouseEventHandler(this.hostContainer_PreviewMouseMove);
			host.PreviewMouseUp += new MouseButtonEventHandler(this.hostContainer_PreviewMouseUp);
		}
		#endregion
	}


}
