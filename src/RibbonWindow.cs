#define CODE_ANALYSIS

using QuaneniaSoftware.Products;
using QuaneniaSoftware.Products.Ribbon;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Themes;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using StackPanel = System.Windows.Controls.StackPanel;

namespace QuaneniaSoftware.Windows.Controls.Ribbon {
	
	/// <summary>
	/// Represents a window that integrates a <see cref="Ribbon"/> into its title bar.
	/// </summary>
	[TemplatePart(Name = "PART_TitleBarText", Type = typeof(RibbonWindowTitleBarText))]
	[TemplatePart(Name = "PART_TitleBarTextShadow", Type = typeof(RibbonWindowTitleBarText))]
	[TemplatePart(Name = "PART_ApplicationIcon", Type = typeof(Image))]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[TemplatePart(Name = "PART_TitleBar", Type = typeof(StackPanel))]
	[TemplatePart(Name = "PART_StatusBar", Type = typeof(Grid))]
	public class RibbonWindow : Window {
		
		// Template part names
		private const string TEMPLATEPART_APPICON = "PART_ApplicationIcon";
		private const string TEMPLATEPART_STATUSBAR = "PART_StatusBar";
		private const string TEMPLATEPART_TITLEBAR = "PART_TitleBar";
		private const string TEMPLATEPART_TITLEBARTEXT = "PART_TitleBarText";
		private const string TEMPLATEPART_TITLEBARTEXTSHADOW = "PART_TitleBarTextShadow";

		private bool themeManagerCurrentThemeChangedSubscribed;
		private bool isRibbonCollapsed = true;
		private bool isWindowMousePressed;
		private QuaneniaLicenseToken											licenseToken;
		private DateTime													lastMouseDownTimestamp = DateTime.MinValue;
		private Point														lastMouseDownPosition = new Point(-1, -1);
		private Cursor														resizeCursor;
		private Ribbon														theRibbon;
		private bool														sourceInitialized;

		// Read-only properties
		// IsGlassActive
		private static readonly DependencyPropertyKey IsGlassActivePropertyKey = DependencyProperty.RegisterReadOnly(
			GeneralHelper.DecryptString(RibbonStringResources.HHAFKFDEAOAJEJCOANBOCKKMPKKEGGCKMJGKDNBKPLOGAFDPANGAAGIEGLBHMMOLMMDKBOAECKCBIMHOKBDJNEAAJLIFLCKNABCCDAEHGOBICAKEAN),
			typeof(bool),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(false,
				OnIsGlassActiveChanged)
			);
		/// <summary>
		/// Identifies the <see cref="IsGlassActive"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsGlassActiveProperty = IsGlassActivePropertyKey.DependencyProperty;
		/// <summary>
		/// Gets whether glass is active.
		/// </summary>
		/// <value>
		/// <b>True</b> if glass is active; otherwise, <b>false</b>.
		/// </value>
		public bool IsGlassActive {
			get { return (bool)GetValue(IsGlassActiveProperty); }
			private set { SetValue(IsGlassActivePropertyKey, value); }
		}

		// TitleBarScaleTransform
		private static readonly DependencyPropertyKey TitleBarScaleTransformPropertyKey = DependencyProperty.RegisterReadOnly(
			GeneralHelper.DecryptString(RibbonStringResources.HHAFKFDEAOAJEJCOANBOCKKMPKKEGGCKMJGKDNBKPLOGAFDPANGAAGIEGLBHMMOLMMDKBOAECKCBIMHOKBDJNEAAJLIFLCKNABCCDAEHGOBICAKEAN),
			typeof(ScaleTransform),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(new ScaleTransform())
			);
		/// <summary>
		/// Identifies the <see cref="TitleBarScaleTransform"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TitleBarScaleTransformProperty = TitleBarScaleTransformPropertyKey.DependencyProperty;
		/// <summary>
		/// Gets the title bar scale transform.
		/// </summary>
		/// <value>The scale transform.</value>
		public ScaleTransform TitleBarScaleTransform {
			get { return (ScaleTransform)GetValue(TitleBarScaleTransformProperty); }
			private set { SetValue(TitleBarScaleTransformPropertyKey, value); }
		}

		// UseClassicStyle
		private static readonly DependencyPropertyKey UseClassicStylePropertyKey = DependencyProperty.RegisterReadOnly(
			GeneralHelper.DecryptString(RibbonStringResources.HHAFKFDEAOAJEJCOANBOCKKMPKKEGGCKMJGKDNBKPLOGAFDPANGAAGIEGLBHMMOLMMDKBOAECKCBIMHOKBDJNEAAJLIFLCKNABCCDAEHGOBICAKEAN),
			typeof(bool),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(false)
			);
		/// <summary>
		/// Identifies the <see cref="UseClassicStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty UseClassicStyleProperty = UseClassicStylePropertyKey.DependencyProperty;
		/// <summary>
		/// Gets whether classic mode is being used.
		/// </summary>
		/// <value>
		/// <b>True</b> if classic 3D style is being used; otherwise, <b>false</b>.
		/// </value>
		public bool UseClassicStyle {
			get { return (bool)GetValue(UseClassicStyleProperty); }
			private set { SetValue(UseClassicStylePropertyKey, value); }
		}

		// Read-write properties
		// ApplicationName
		/// <summary>
		/// Identifies the <see cref="ApplicationName"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ApplicationNameProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFCDJGONCFFBOPEANFKP),
			typeof(string),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(null,
				OnApplicationNameChanged)
			);
		/// <summary>
		/// Gets or sets the name of the application to display in the window title.
		/// </summary>
		/// <value>The application name.</value>
		[
			Localizability(LocalizationCategory.Title)
		]
		public string ApplicationName {
			get { return (string)GetValue(ApplicationNameProperty); }
			set { SetValue(ApplicationNameProperty, value); }
		}

		// CornerRadius
		/// <summary>
		/// Identifies the <see cref="CornerRadius"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFCIJFPPABHPIDEBILCFHFBDHDHLDDADAFBJNLJNE),
			typeof(CornerRadius),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(new CornerRadius(5),
				new PropertyChangedCallback(OnCornerRadiusChanged))
			);
		/// <summary>
		/// Gets or sets the radius of the window corners.
		/// </summary>
		/// <value>The corner radius.</value>
		public CornerRadius CornerRadius {
			get { return (CornerRadius)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); }
		}

		// DocumentName
		/// <summary>
		/// Identifies the <see cref="DocumentName"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DocumentNameProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFCJEKKIHLALLMIDKLLHJBIBNMPEHLPLKDCFMOBOHEPBPBCMMBEMFGLPJCGIFCEHGNBONBEHODODADBCANGLNOMCCFJIKDIONILCKHCPFKJGCLOJMFAHHMI),
			typeof(string),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(null,
				OnDocumentNameChanged)
			);
		/// <summary>
		/// Gets or sets the name of the current document to display in the window title.
		/// </summary>
		/// <value>The document name.</value>
		[
			Localizability(LocalizationCategory.Title)
		]
		public string DocumentName {
			get { return (string)GetValue(DocumentNameProperty); }
			set { SetValue(DocumentNameProperty, value); }
		}

		// IsGlassEnabled
		/// <summary>
		/// Identifies the <see cref="IsGlassEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsGlassEnabledProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFCOPNAKGADMAIGICNJIIIIMGKJHNGDJFCKHDJHBOFNONMGDADBKDLKFFFNFCGHKLPOHLMBBNDPBMBEHANDENODCGLOEMGFPDMEBOPKHEEEBFHPE),
			typeof(bool),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(true,
				OnIsGlassEnabledChanged)
			);
		/// <summary>
		/// Gets or sets whether the Glass style is allowed to be used.
		/// </summary>
		/// <value>True if glass is enabled; otherwise, false.</value>
		public bool IsGlassEnabled {
			get { return (bool)GetValue(IsGlassEnabledProperty); }
			set { SetValue(IsGlassEnabledProperty, value); }
		}
		
		// IsMaximizeButtonVisible
		/// <summary>
		/// Identifies the <see cref="IsMaximizeButtonVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMaximizeButtonVisibleProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFCIJINLPKLCNMJOEGABFCJDEABFDDGABFDOBDFNJIOBBNJDMMMGMLEEOBMMIOOJBNNKBLEECCFDCPEFFFHEMJIEHEMDIHMHNPLIAOOKFJAEPCILJCFC),
			typeof(bool),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(true,
				OnIsMaximizeButtonVisibleChanged)
			);
		/// <summary>
		/// Gets or sets whether the maximize button is visible.
		/// </summary>
		/// <value>True if the maximize button is visible; otherwise, false.</value>
		public bool IsMaximizeButtonVisible {
			get { return (bool)GetValue(IsMaximizeButtonVisibleProperty); }
			set { SetValue(IsMaximizeButtonVisibleProperty, value); }
		}

		// IsMinimizeButtonVisible
		/// <summary>
		/// Identifies the <see cref="IsMinimizeButtonVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMinimizeButtonVisibleProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFDNOJEFBNCDKNFDADJKGNOPHOBCAIIOLPCNEGPFKHKEKLNGGKMAGLPNKOKCEOIFIENGDADMMBGJGHFIPHMOOIIKBAHCGCBCLAHFBEED),
			typeof(bool),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(true,
				OnIsMinimizeButtonVisibleChanged)
			);
		/// <summary>
		/// Gets or sets whether the minimize button is visible.
		/// </summary>
		/// <value>True if the minimize button is visible; otherwise, false.</value>
		public bool IsMinimizeButtonVisible {
			get { return (bool)GetValue(IsMinimizeButtonVisibleProperty); }
			set { SetValue(IsMinimizeButtonVisibleProperty, value); }
		}

		// IsTitleBarVisible
		/// <summary>
		/// Identifies the <see cref="IsTitleBarVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsTitleBarVisibleProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFBMAIEMLFKFGHFDACBLMPJDPANMEPNOBMHELEMCCPEEFEKOAGBPJLOJJDNKFABKHJMIGLPMDHKAOMDMAPGIGLFOJBDAHNFGHNOJCLIEIFH),
			typeof(bool),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(true,
				FrameworkPropertyMetadataOptions.AffectsMeasure |
				FrameworkPropertyMetadataOptions.AffectsArrange |
				FrameworkPropertyMetadataOptions.AffectsRender)
			);
		/// <summary>
		/// Gets or sets whether the native non-client title bar is visible.
		/// </summary>
		/// <value>True if the title bar is visible; otherwise, false.</value>
		public bool IsTitleBarVisible {
			get { return (bool)GetValue(IsTitleBarVisibleProperty); }
			set { SetValue(IsTitleBarVisibleProperty, value); }
		}

		// StatusBar
		/// <summary>
		/// Identifies the <see cref="StatusBar"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty StatusBarProperty = DependencyProperty.Register(
			GeneralHelper.DecryptString(RibbonStringResources.IHAMMEHNJGFHKIHPLEPAMOJMAHCJAPHOIFIJOPMEFEFNFNFIMBOGAKACBDMAMMANGDMEECMELMMDBIACPEBFKAFJKCBPHGANGMGDKKPOOKBKDOKCKHNCBBIFAJPFPIBDMBBOGCKFHKDDIJAPBEMGJCNDDCGDPKKCOMJMKLJOKCPBHBGHDMCNIPGLMMOCPCMECELFCFLPNKKNGKJIPFMFFGILKOGAMIODCBOCHBBKCPCFLLDONJNKKEVJNPPIBNCKOBOCODGBIGBKEBIKEEABCOENBCDNKHGPGDBHBPLMOIFBCHKBAPKDFHLKFBHEKNOBBGKBKGOGNFNFGM),
			typeof(Control),
			typeof(RibbonWindow),
			new FrameworkPropertyMetadata(null,
				OnStatusBarChanged)
			);
		/// <summary>
		/// Gets or sets the content to place in the status bar.
		/// </summary>
		/// <value>The content of the status bar.</value>
		public Control StatusBar {
			get { return (Control)GetValue(StatusBarProperty); }
			set { SetValue(StatusBarProperty, value); }
		}

		/// <summary>
		/// Gets or sets the associated <see cref="Ribbon"/>.
		/// </summary>
		/// <value>The <see cref="Ribbon"/>.</value>
		internal Ribbon Ribbon {
			get { return theRibbon; }
			set {
				if (theRibbon != value) {
					if (theRibbon != null) 
						theRibbon.TitleBarArrangeRequested -= new RoutedEventHandler(ribbon_TitleBarArrangeRequested);

					theRibbon = value;

					if (theRibbon != null) {
						theRibbon.IsGlassActive = IsGlassActive;
						theRibbon.IsRibbonWindowMaximized = (WindowState == WindowState.Maximized);
						theRibbon.TitleBarArrangeRequested += new RoutedEventHandler(ribbon_TitleBarArrangeRequested);
					}
				}
			}
		}

		/// <summary>
		/// Initializes the <see cref="RibbonWindow"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static RibbonWindow() {
			CursorProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(null, null, new CoerceValueCallback(CoerceCursor)));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(typeof(RibbonWindow)));
			ThemeManager.ThemeProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(ThemePropertyChanged)));
			ResizeModeProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(new PropertyChangedCallback(ResizeModePropertyChanged)));
			WindowStyleProperty.OverrideMetadata(typeof(RibbonWindow), new FrameworkPropertyMetadata(null, new CoerceValueCallback(CoerceWindowStyle)));

			// Register default theme resource dictionaries when hosted in the browser
			if (BrowserInteropHelper.IsBrowserHosted)
				new RibbonAssemblyThemedResourceDictionaryRegistrar().Register();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonWindow"/> class.
		/// </summary>
		public RibbonWindow() {
			AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
			AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(OnUnloaded));

			CommandBindings.Add(new CommandBinding(RibbonCommands.CloseWindow, new ExecutedRoutedEventHandler(ribbonCloseWindowCommand_Execute)));
			CommandBindings.Add(new CommandBinding(RibbonCommands.MaximizeWindow, new ExecutedRoutedEventHandler(ribbonMaximizeWindowCommand_Execute)));
			CommandBindings.Add(new CommandBinding(RibbonCommands.MinimizeWindow, new ExecutedRoutedEventHandler(ribbonMinimizeWindowCommand_Execute)));
			CommandBindings.Add(new CommandBinding(RibbonCommands.RestoreWindow, new ExecutedRoutedEventHandler(ribbonRestoreWindowCommand_Execute)));

			SetRibbonStyle();
		}

		private void ribbon_TitleBarArrangeRequested(object sender, RoutedEventArgs e) {
			ArrangeTitleBarLayout(ActualWidth);
		}

		private void ribbonCloseWindowCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = true;
			Close();
		}

		private void ribbonMaximizeWindowCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = true;
			WindowState = WindowState.Maximized;
		}

		private void ribbonMinimizeWindowCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = true;
			WindowState = WindowState.Minimized;
		}

		private void ribbonRestoreWindowCommand_Execute(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = true;
			WindowState = WindowState.Normal;
		}

		/// <summary>
		/// Gets the application icon.
		/// </summary>
		/// <value>The application icon.</value>
		internal Image ApplicationIcon {
			get { return (Image)GetTemplateChild(TEMPLATEPART_APPICON); }
		}

		/// <summary>
		/// Gets the status bar container.
		/// </summary>
		private Grid StatusBarControl {
			get { return (Grid)GetTemplateChild(TEMPLATEPART_STATUSBAR); }
		}

		/// <summary>
		/// Gets the title bar.
		/// </summary>
		internal StackPanel TitleBar {
			get { return (StackPanel)GetTemplateChild(TEMPLATEPART_TITLEBAR); }
		}

		/// <summary>
		/// Gets the title bar text.
		/// </summary>
		private RibbonWindowTitleBarText TitleBarText {
			get { return (RibbonWindowTitleBarText)GetTemplateChild(TEMPLATEPART_TITLEBARTEXT); }
		}

		/// <summary>
		/// Gets the title bar text shadow.
		/// </summary>
		private RibbonWindowTitleBarText TitleBarTextShadow {
			get { return (RibbonWindowTitleBarText)GetTemplateChild(TEMPLATEPART_TITLEBARTEXTSHADOW); }
		}

		/// <summary>
		/// Arranges the title bar layout.
		/// </summary>
		private void ArrangeTitleBarLayout(double maxWidth) {
			if (TitleBarText == null)
				return;

			if ((theRibbon != null) && (VisualTreeHelperExtended.GetAncestor(theRibbon, typeof(RibbonWindow)) != this)) {
				Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(DetachRibbonIfNotAncestor), null);
				return;
			}

			ScaleTransform newScale = new ScaleTransform();
			bool ribbonApplicationButtonVisible = true;
			if (theRibbon != null) {
				ribbonApplicationButtonVisible = theRibbon.IsApplicationButtonVisible;
				Rect scaledBounds = theRibbon.TransformToAncestor(this).TransformBounds(new Rect(0, 0, 1, 1));
				newScale = new ScaleTransform(scaledBounds.Width, scaledBounds.Height);
			}

			// Check if the transform has changed
			if ((TitleBarScaleTransform.ScaleX != newScale.ScaleX) || 
				(TitleBarScaleTransform.ScaleY != newScale.ScaleY)) {
				if (IsGlassActive)
					Dispatcher.BeginInvoke(DispatcherPriority.Send, new DispatcherOperationCallback(ExtendGlassFrameCallback), null);
				TitleBarScaleTransform = newScale;
			}

			maxWidth /= newScale.ScaleX;
			isRibbonCollapsed = ((theRibbon == null) || theRibbon.IsCollapsed);
			double applicationButtonWidth = (isRibbonCollapsed ? 20 : (ribbonApplicationButtonVisible ? RibbonMeasurements.ApplicationButtonWidth : 0));
			double totalWidth = Math.Max(0, maxWidth - 8);
			double titleBarButtonsWidth = RibbonMeasurements.GetTitleBarButtonsWidth(IsGlassActive, ResizeMode);
			double titleTextWidth = TitleBarText.IdealSize.Width;

			ApplicationIcon.Visibility = (isRibbonCollapsed ? Visibility.Visible : Visibility.Collapsed);
			double leftPadding = 4 + applicationButtonWidth;
			double rightPadding = titleBarButtonsWidth + 4;
			double ribbonQatAboveIdealWidth = ((isRibbonCollapsed || (theRibbon.QatAbove == null) || (theRibbon.QuickAccessToolBarLocation != QuickAccessToolBarLocation.Above)) ? 0 : theRibbon.QatAbove.IdealWidth);

			bool hasActiveContextualTabGroup = false;
			Point groupPos = new Point(maxWidth - rightPadding, maxWidth - rightPadding);
			bool reserveTitleSpace = true;
			if ((!isRibbonCollapsed) && (theRibbon != null)) {
				foreach (ContextualTabGroup group in theRibbon.ContextualTabGroups) {
					if (group.IsActive) {
						hasActiveContextualTabGroup = true;
						groupPos = theRibbon.ContextualTabGroupLocation;
						double leftSpacing = groupPos.X - leftPadding - ribbonQatAboveIdealWidth;
						double rightSpacing = totalWidth - groupPos.Y - rightPadding;

						if ((rightSpacing < RibbonMeasurements.RibbonWindowTitleBarTextMinWidth) || (leftSpacing >= titleTextWidth + 4))
							reserveTitleSpace = true;
						else
							reserveTitleSpace = (leftSpacing >= rightSpacing);
						break;
					}
				}
			}

			double ribbonQatAboveMaxWidth = groupPos.X - leftPadding;
			if (reserveTitleSpace)
				ribbonQatAboveMaxWidth -= RibbonMeasurements.RibbonWindowTitleBarTextMinWidth;
			ribbonQatAboveMaxWidth = Math.Max(0, ribbonQatAboveMaxWidth);

			double ribbonQatAboveWidth = 0;
			if ((!isRibbonCollapsed) && (theRibbon != null) && (theRibbon.QatAbove != null) && (theRibbon.QuickAccessToolBarLocation == QuickAccessToolBarLocation.Above) &&
				((WindowState != WindowState.Maximized) || (theRibbon.QatAbove.ActualWidth != 0))) {
				theRibbon.QatAbove.MaxWidth = Math.Max(30, ribbonQatAboveMaxWidth);
				theRibbon.QatAbove.InvalidateArrange();
				theRibbon.QatAbove.UpdateLayout();
				ribbonQatAboveWidth = Math.Min(theRibbon.QatAbove.IdealWidth, theRibbon.QatAbove.MaxWidth) - 8;
			}
			leftPadding += ribbonQatAboveWidth;

			if (hasActiveContextualTabGroup) {
				double leftSpacing = groupPos.X - leftPadding;
				double rightSpacing = totalWidth - groupPos.Y - rightPadding;
				if ((leftSpacing >= titleTextWidth + 4) || (leftSpacing >= rightSpacing))
					rightPadding = Math.Max(rightPadding, totalWidth - (groupPos.X + 4));
				else if (totalWidth - groupPos.Y > rightPadding)
					leftPadding = Math.Max(leftPadding, groupPos.Y + 4);
			}

			// Center the text across the whole title bar when it fits
			if ((!isRibbonCollapsed) && (!hasActiveContextualTabGroup) && (Math.Max(leftPadding, rightPadding) * 2 + titleTextWidth < totalWidth)) {
				leftPadding = 0;
				rightPadding = 0;
			}

			TitleBarText.Padding = new Thickness(leftPadding, (IsGlassActive ? -3 : 0), rightPadding, 0);
		}

		/// <summary>
		/// Coerces the cursor.
		/// </summary>
		private static object CoerceCursor(DependencyObject d, object baseValue) {
			RibbonWindow win = (d as RibbonWindow);
			return ((win.resizeCursor != null) ? win.resizeCursor : baseValue);
		}

		/// <summary>
		/// Coerces the window style.
		/// </summary>
		private static object CoerceWindowStyle(DependencyObject d, object baseValue) {
			RibbonWindow win = (d as RibbonWindow);
			if ((win != null) && (win.IsGlassActive)) {
				if (win.ResizeMode == ResizeMode.CanResize || win.ResizeMode == ResizeMode.CanResizeWithGrip) return WindowStyle.SingleBorderWindow;
				return WindowStyle.ThreeDBorderWindow;
			}
			return baseValue;
		}

		/// <summary>
		/// Removes the ribbon reference when the ribbon is no longer hosted in this window.
		/// </summary>
		private object DetachRibbonIfNotAncestor(object arg) {
			if ((theRibbon != null) && (VisualTreeHelperExtended.GetAncestor(theRibbon, typeof(RibbonWindow)) != this))
				Ribbon = null;
			return null;
		}

		/// <summary>
		/// Extends the glass frame into the window client area.
		/// </summary>
		private void ExtendGlassFrame() {
			Point ddiScale = WindowHelper.GetDDIScale(this);
			WindowHelper.SetGlassFrameThickness(this, new Thickness(0, (TitleBarScaleTransform.ScaleY * RibbonMeasurements.WindowCaptionHeight + 8) * ddiScale.Y, 0, 0));
		}

		private object ExtendGlassFrameCallback(object arg) {
			ExtendGlassFrame();
			return null;
		}

		/// <summary>
		/// Gets the resize operation at the specified point.
		/// </summary>
		/// <param name="hitPoint">The hit point.</param>
		/// <returns>A <see cref="ResizeOperation"/> value indicating the resize operation.</returns>
		private ResizeOperation GetResizeOperation(Point hitPoint) {
			if (WindowState != WindowState.Normal) return ResizeOperation.None;

			bool canResize = false;
			switch (ResizeMode) {
				case ResizeMode.CanResize:
				case ResizeMode.CanResizeWithGrip:
					canResize = true;
					break;
			}

			if ((!canResize) || (hitPoint.X < 0) || (hitPoint.X >= this.ActualWidth) || (hitPoint.Y < 0) || (hitPoint.Y >= this.ActualHeight))
				return ResizeOperation.None;

			Size edgeSize = new Size(4, 4);
			bool isOnEdge = (hitPoint.X < edgeSize.Width) || (hitPoint.X >= this.ActualWidth - edgeSize.Width) ||
				(hitPoint.Y < edgeSize.Height) || (hitPoint.Y >= this.ActualHeight - edgeSize.Height);

			if (isOnEdge && !IsGlassActive) {
				if (hitPoint.X < edgeSize.Width) {
					if (hitPoint.Y < edgeSize.Height + 25) return ResizeOperation.TopLeft;
					if (hitPoint.Y >= this.ActualHeight - edgeSize.Height - 2) return ResizeOperation.BottomLeft;
					return ResizeOperation.Left;
				}
				if (hitPoint.X >= this.ActualWidth - edgeSize.Width) {
					if (hitPoint.Y < edgeSize.Height + 25) return ResizeOperation.TopRight;
					if (hitPoint.Y >= this.ActualHeight - edgeSize.Height - 2) return ResizeOperation.BottomRight;
					return ResizeOperation.Right;
				}
				if (hitPoint.Y < edgeSize.Height) return ResizeOperation.Top;
				return ResizeOperation.Bottom;
			}

			// Check for the resize grip in the bottom right corner
			double gripAreaWidth = (IsGlassActive ? 20 : 4);
			double gripAreaHeight = (IsGlassActive ? TitleBarScaleTransform.ScaleY * 24 + 16 : 4);
			if ((hitPoint.X >= this.ActualWidth - SystemParameters.VerticalScrollBarWidth - gripAreaWidth) &&
				(hitPoint.Y >= this.ActualHeight - SystemParameters.HorizontalScrollBarHeight - gripAreaHeight)) {
				DependencyObject directlyOver = Mouse.DirectlyOver as DependencyObject;
				if (directlyOver != null) {
					Control control = VisualTreeHelperExtended.GetCurrentOrAncestor(directlyOver, typeof(Control)) as Control;
					if ((control != null) && (control.Name == GeneralHelper.DecryptString(RibbonStringResources.ResizeGripName)))
						return ResizeOperation.BottomRight;
				}
			}
			return ResizeOperation.None;
		}

		/// <summary>
		/// Gets whether the ribbon is collapsed.
		/// </summary>
		internal bool IsRibbonCollapsed {
			get { return isRibbonCollapsed; }
		}

		private static void OnApplicationNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;

			if (win.TitleBarText != null) {
				win.TitleBarText.InvalidateMeasure();
				win.TitleBarText.InvalidateArrange();
				win.TitleBarText.InvalidateVisual();
				win.TitleBarText.UpdateLayout();
			}
			if (win.TitleBarTextShadow != null) {
				win.TitleBarTextShadow.InvalidateMeasure();
				win.TitleBarTextShadow.InvalidateArrange();
				win.TitleBarTextShadow.InvalidateVisual();
				win.TitleBarTextShadow.UpdateLayout();
			}

			win.UpdateWindowTitle();
		}

		private static void OnCornerRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;
			win.ApplyGlassPropertyChange(true);
		}

		private static void OnDocumentNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;

			if (win.TitleBarText != null) {
				win.TitleBarText.InvalidateMeasure();
				win.TitleBarText.InvalidateArrange();
				win.TitleBarText.InvalidateVisual();
				win.TitleBarText.UpdateLayout();
			}
			if (win.TitleBarTextShadow != null) {
				win.TitleBarTextShadow.InvalidateMeasure();
				win.TitleBarTextShadow.InvalidateArrange();
				win.TitleBarTextShadow.InvalidateVisual();
				win.TitleBarTextShadow.UpdateLayout();
			}

			win.UpdateWindowTitle();
		}

		/// <summary>
		/// Handles the Loaded event to the associated object.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> containing the event data.</param>
		private void OnLoaded(object sender, RoutedEventArgs e) {
			licenseToken = new RibbonLicenseToken(this);
		}

		private void SetStatusBarStyle(System.Windows.Controls.Primitives.StatusBar oldValue, System.Windows.Controls.Primitives.StatusBar newValue) {
			if (oldValue != null)
				RemoveLogicalChild(oldValue);

			if (newValue != null) {
				if (!BindingOperations.IsDataBound(newValue, StyleProperty)) {
					ComponentResourceKey resourceKey = new ComponentResourceKey(typeof(Ribbon), ResourceKeyNames.StatusBarTemplate);
					Style style = (Style)TryFindResource(resourceKey);
					if (style != null) {
						Binding binding = new Binding();
						binding.Source = style;
						BindingOperations.SetBinding(newValue, StyleProperty, binding);
					}
				}
				AddLogicalChild(newValue);
			}
		}

		private static void OnIsGlassActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			d.CoerceValue(WindowStyleProperty);
		}

		private static void OnIsGlassEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;
			win.ApplyGlassPropertyChange(true);
		}

		private static void OnIsMaximizeButtonVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;
			win.UpdateWindowStyle();
		}

		private static void OnIsMinimizeButtonVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;
			win.UpdateWindowStyle();
		}

		private static void OnStatusBarChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;
			win.SetStatusBarStyle(e.OldValue as System.Windows.Controls.Primitives.StatusBar, e.NewValue as System.Windows.Controls.Primitives.StatusBar);
		}

		/// <summary>
		/// Executes when the Theme Manager dictates the theme has changed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> containing the data for the event.</param>
		private void OnThemeManagerCurrentThemeChanged(object sender, EventArgs e) {
			SetRibbonStyle();
		}

		private static void ThemePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonWindow win = (RibbonWindow)d;
			win.SetRibbonStyle();
		}

		/// <summary>
		/// Handles the Unloaded event to the associated object.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> containing the event data.</param>
		private void OnUnloaded(object sender, RoutedEventArgs e) {
			if (licenseToken != null) { licenseToken.Dispose(); licenseToken = null; }
		}

		private static void ResizeModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			d.CoerceValue(WindowStyleProperty);
		}

		/// <summary>
		/// Updates the clip of the status bar container.
		/// </summary>
		private void UpdateStatusBarClip() {
			FrameworkElement statusBarControl = StatusBarControl;
			if (statusBarControl == null)
				return;

			if ((CornerRadius == new CornerRadius(0)) || (WindowState == WindowState.Maximized) || IsGlassActive) {
				statusBarControl.Clip = null;
				return;
			}

			statusBarControl.Clip = new RectangleGeometry(new Rect(0, -3, statusBarControl.ActualWidth, statusBarControl.ActualHeight + 3), 4, 4);
		}

		/// <summary>
		/// Updates the caption buttons of the native window.
		/// </summary>
		private void UpdateWindowStyle() {
			if (!sourceInitialized)
				return;

			WindowHelper.UpdateCaptionButtons(this, IsMaximizeButtonVisible, IsMinimizeButtonVisible);
		}

		/// <summary>
		/// Updates whether glass is active and applies the related frame.
		/// </summary>
		/// <param name="updateLayout">Whether to update the layout afterwards.</param>
		private void ApplyGlassPropertyChange(bool updateLayout) {
			if (!sourceInitialized)
				return;

			IsGlassActive = (IsGlassEnabled ? WindowHelper.IsCompositionEnabled() : false);
			if (theRibbon != null)
				theRibbon.IsGlassActive = IsGlassActive;

			if (IsGlassActive)
				ExtendGlassFrame();
			else
				WindowHelper.RemoveGlassFrameThickness(this);

			if ((!updateLayout) || (theRibbon == null))
				return;

			InvalidateMeasure();
			InvalidateArrange();
			InvalidateVisual();
			UpdateLayout();
			theRibbon.UpdateRibbonWindowState();
		}

		/// <summary>
		/// Arranges the window content.
		/// </summary>
		/// <param name="arrangeBounds">The size available for the content.</param>
		/// <returns>
		/// The arranged <see cref="T:System.Windows.Size"/>.
		/// </returns>
		protected override Size ArrangeOverride(Size arrangeBounds) {
			Point ddiScale = WindowHelper.GetDDIScale(this);
			bool hasGlass = (IsGlassEnabled ? WindowHelper.IsCompositionEnabled() : false);

			double captionHeight = Math.Ceiling((int)System.Windows.SystemParameters.WindowCaptionHeight * ddiScale.Y);
			double borderSize = Math.Ceiling((int)System.Windows.SystemParameters.ResizeFrameHorizontalBorderHeight * ddiScale.Y);
			if (WindowStyle == WindowStyle.ThreeDBorderWindow)
				borderSize = 5;
			double marginH = borderSize + captionHeight;

			// Before .NET Framework 4, the non-client area is compensated for manually
			bool compensateMargin = hasGlass && (Environment.Version.Major < 4);
			if (compensateMargin)
				arrangeBounds.Height += marginH / ddiScale.Y;

			ArrangeTitleBarLayout(arrangeBounds.Width);
			Size size = base.ArrangeOverride(arrangeBounds);
			UpdateStatusBarClip();

			if (compensateMargin)
				size.Height -= marginH / ddiScale.Y;

			return size;
		}

		/// <summary>
		/// Measures the window content.
		/// </summary>
		/// <param name="availableSize">An upper limit <see cref="T:System.Windows.Size"/> to report in.</param>
		/// <returns>
		/// The desired <see cref="T:System.Windows.Size"/>.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {
			Point ddiScale = WindowHelper.GetDDIScale(this);
			bool hasGlass = (IsGlassEnabled ? WindowHelper.IsCompositionEnabled() : false);

			double captionHeight = Math.Ceiling((int)System.Windows.SystemParameters.WindowCaptionHeight * ddiScale.Y);
			double borderSize = Math.Ceiling((int)System.Windows.SystemParameters.ResizeFrameHorizontalBorderHeight * ddiScale.Y);
			if (WindowStyle == WindowStyle.ThreeDBorderWindow)
				borderSize = 5;
			double marginH = borderSize + captionHeight;

			// Before .NET Framework 4, the non-client area is compensated for manually
			bool compensateMargin = hasGlass && (Environment.Version.Major < 4);
			if (compensateMargin)
				availableSize.Height += marginH / ddiScale.Y;

			Size size = base.MeasureOverride(availableSize);

			if (compensateMargin)
				size.Height -= marginH / ddiScale.Y;

			return size;
		}

		/// <summary>
		/// Gets an enumerator for the logical children of the window, including the status bar.
		/// </summary>
		protected override IEnumerator LogicalChildren {
			get {
				IList children = new List<object>();
				IEnumerator baseChildren = base.LogicalChildren;
				if (baseChildren != null) {
					baseChildren.Reset();
					while (baseChildren.MoveNext())
						children.Add(baseChildren.Current);
				}

				if (StatusBar != null)
					children.Add(StatusBar);

				return ((children.Count > 0) ? children.GetEnumerator() : null);
			}
		}

		/// <summary>
		/// Raises an <see cref="E:System.Windows.Window.Activated"/> event.
		/// </summary>
		/// <param name="e">Arguments of the event being raised.</param>
		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);
			if (Ribbon == null) return;

			Ribbon.IsWindowActive = true;
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			UpdateWindowTitle();
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Window.Deactivated"/> event.
		/// </summary>
		/// <param name="e">Arguments of the event being raised.</param>
		protected override void OnDeactivated(EventArgs e) {
			base.OnDeactivated(e);
			if (Ribbon == null) return;

			Ribbon.IsWindowActive = false;
		}

		/// <summary>
		/// Called before the MouseDown event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e) {
			base.OnMouseDown(e);
			if (e.Handled) return;
			if (e.ChangedButton != MouseButton.Left) return;

			bool isTitleBarMouseOver = TitleBar.IsMouseOver;
			bool contextualHeaderIsMouseOver = false;
			if ((!isTitleBarMouseOver) && (theRibbon != null)) {
				foreach (ContextualTabGroup group in theRibbon.ContextualTabGroups) {
					if (group.IsActive && VisualTreeHelperExtended.IsMouseOver(group, e)) {
						contextualHeaderIsMouseOver = true;
						break;
					}
				}
			}

			isWindowMousePressed = false;
			if ((!isTitleBarMouseOver) && (!contextualHeaderIsMouseOver)) {
				lastMouseDownPosition = new Point(-1, -1);
				return;
			}

			e.Handled = true;
			Point mouse = e.GetPosition(this);
			if ((ResizeMode == ResizeMode.CanResize) || (ResizeMode == ResizeMode.CanResizeWithGrip)) {
				TimeSpan span = DateTime.Now.Subtract(lastMouseDownTimestamp);
				if ((span.TotalMilliseconds < 500) && (lastMouseDownPosition != new Point(-1, -1)) &&
					(Math.Abs(lastMouseDownPosition.X - mouse.X) <= 2) && (Math.Abs(lastMouseDownPosition.Y - mouse.Y) <= 2)) {
					this.WindowState = ((WindowState != WindowState.Maximized) ? WindowState.Maximized : WindowState.Normal);
					lastMouseDownPosition = new Point(-1, -1);
					lastMouseDownTimestamp = DateTime.Now;
					return;
				}
			}

			lastMouseDownPosition = mouse;
			if (isTitleBarMouseOver) {
				DragMove();
				isWindowMousePressed = true;
			}
			lastMouseDownTimestamp = DateTime.Now;
		}

		/// <summary>
		/// Called before the MouseMove event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (e.Handled) return;

			// Restore a maximized window when it is dragged by its title bar
			if ((!isWindowMousePressed) || (WindowState != WindowState.Maximized) || (!WindowHelper.IsLeftMouseButtonDown()))
				return;

			Point mouse = e.GetPosition(this);
			if ((e.LeftButton == MouseButtonState.Pressed) &&
				((ResizeMode == ResizeMode.CanResize) || (ResizeMode == ResizeMode.CanResizeWithGrip)) &&
				(lastMouseDownPosition != new Point(-1, -1)) &&
				((Math.Abs(lastMouseDownPosition.X - mouse.X) > 2) || (Math.Abs(lastMouseDownPosition.Y - mouse.Y) > 2))) {
				lastMouseDownPosition = new Point(-1, -1);
				isWindowMousePressed = false;
				mouse = this.PointToScreen(mouse);
				mouse.Y -= Math.Round(SystemParameters.CaptionHeight / 2);
				this.WindowState = WindowState.Normal;
				mouse.X -= Math.Round(this.ActualWidth / 2);
				this.Left = mouse.X;
				this.Top = mouse.Y;
				if (Mouse.LeftButton == MouseButtonState.Pressed)
					DragMove();
				return;
			}

			if (e.LeftButton == MouseButtonState.Released)
				isWindowMousePressed = false;
		}

		/// <summary>
		/// Called before the MouseUp event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseUp(MouseButtonEventArgs e) {
			base.OnMouseUp(e);
			if (e.Handled) return;

			if (e.ChangedButton == MouseButton.Right) {
				if (TitleBar.IsMouseOver) {
					e.Handled = true;
					IntPtr windowHandle = new WindowInteropHelper(this).Handle;
					Point menuLocation = this.PointToScreen(e.GetPosition(this));
					WindowHelper.ShowSystemMenu(windowHandle, menuLocation);
				}
			}
		}

		/// <summary>
		/// Called before the PreviewMouseLeftButtonDown event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e) {
			ResizeOperation operation = GetResizeOperation(e.GetPosition(this));
			if (operation != ResizeOperation.None) {
				WindowHelper.BeginResize(this, operation);
				e.Handled = true;
			}

			base.OnPreviewMouseLeftButtonDown(e);
		}

		/// <summary>
		/// Called before the PreviewMouseMove event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPreviewMouseMove(MouseEventArgs e) {
			// Show the correct cursor
			if ((e.LeftButton == MouseButtonState.Released) && (e.RightButton == MouseButtonState.Released)) {
				Cursor cursor;
				switch (GetResizeOperation(e.GetPosition(this))) {
					case ResizeOperation.Left:
					case ResizeOperation.Right:
						cursor = Cursors.SizeWE;
						break;
					case ResizeOperation.Top:
					case ResizeOperation.Bottom:
						cursor = Cursors.SizeNS;
						break;
					case ResizeOperation.TopLeft:
					case ResizeOperation.BottomRight:
						cursor = Cursors.SizeNWSE;
						break;
					case ResizeOperation.TopRight:
					case ResizeOperation.BottomLeft:
						cursor = Cursors.SizeNESW;
						break;
					default:
						cursor = null;
						break;
				}

				if (resizeCursor != cursor) {
					resizeCursor = cursor;
					CoerceValue(CursorProperty);
				}

				if (cursor != null)
					e.Handled = true;
			}

			base.OnPreviewMouseMove(e);
		}

		/// <summary>
		/// Called whenever the effective value of any dependency property on this <see cref="T:System.Windows.FrameworkElement"/> has been updated. The specific dependency property that changed is reported in the arguments parameter. Overrides <see cref="M:System.Windows.DependencyObject.OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs)"/>.
		/// </summary>
		/// <param name="e">The event data that describes the property that changed, as well as old and new values.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);

			if (e.Property == IsVisibleProperty) {
				if (true.Equals(e.NewValue)) {
					if (!themeManagerCurrentThemeChangedSubscribed) {
						themeManagerCurrentThemeChangedSubscribed = true;
						ThemeManager.CurrentThemeChanged += new EventHandler(OnThemeManagerCurrentThemeChanged);
					}
				} else {
					if (themeManagerCurrentThemeChangedSubscribed) {
						themeManagerCurrentThemeChangedSubscribed = false;
						ThemeManager.CurrentThemeChanged -= new EventHandler(OnThemeManagerCurrentThemeChanged);
					}
				}
			} else if (e.Property == ResizeModeProperty) {
				WindowHelper.UpdateFrame(this);
			}
		}

		/// <summary>
		/// Called when the source of an event changes.
		/// </summary>
		/// <param name="e">Arguments of the event being raised.</param>
		protected override void OnSourceInitialized(EventArgs e) {
			base.OnSourceInitialized(e);

			sourceInitialized = true;
			HwndSource sourceWindow = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
			sourceWindow.AddHook(new HwndSourceHook(this.WindowProc));

			if ((IsGlassActive) && (WindowStyle != WindowStyle.None))
				WindowStyle = WindowStyle.None;

			ApplyGlassPropertyChange(true);
			WindowHelper.UpdateFrame(this);
			SetRibbonStyle();
			UpdateWindowStyle();
		}

		/// <summary>
		/// Called when the <see cref="P:System.Windows.Window.WindowState"/> property changes. Raises the <see cref="E:System.Windows.Window.StateChanged"/> event.
		/// </summary>
		/// <param name="e">Arguments of the event being raised.</param>
		protected override void OnStateChanged(EventArgs e) {
			base.OnStateChanged(e);
			if (Ribbon != null) Ribbon.IsRibbonWindowMaximized = (WindowState == WindowState.Maximized);

			WindowHelper.UpdateFrame(this);
			lastMouseDownPosition = new Point(-1, -1);
		}

		/// <summary>
		/// Sets the size of the window.
		/// </summary>
		/// <param name="width">Desired width.</param>
		/// <param name="height">Desired height.</param>
		/// <returns>The result of the resize.</returns>
		public bool SetSize(double width, double height) {
			return WindowHelper.SetSize(this, width, height);
		}

		/// <summary>
		/// Shows the about window.
		/// </summary>
		public void ShowAboutWindow() {
			if (licenseToken != null) licenseToken.ShowAboutWindow();
		}

		/// <summary>
		/// Updates the classic style flag from the current theme.
		/// </summary>
		private void SetRibbonStyle() {
			string theme = ThemeManager.GetTheme(this);
			if (theme == null)
				theme = ThemeManager.CurrentTheme;

			bool useClassicStyle;
			if ((theme == null) || (theme == GeneralHelper.DecryptString(RibbonStringResources.SystemThemeName))) {
				object isClassicSystemTheme = TryFindResource(RibbonCommonDictionary.IsClassicSystemThemeKey);
				useClassicStyle = ((isClassicSystemTheme is bool) ? (bool)isClassicSystemTheme : false);
			}
			else if ((theme == GeneralHelper.DecryptString(RibbonStringResources.ClassicThemeName)) ||
				(theme == GeneralHelper.DecryptString(RibbonStringResources.ClassicAlternateThemeName))) {
				useClassicStyle = true;
			}
			else
				useClassicStyle = false;

			if (UseClassicStyle == useClassicStyle)
				return;

			UseClassicStyle = useClassicStyle;
			ArrangeTitleBarLayout(ActualWidth);
		}

		private void UpdateWindowTitle() {
			Title = ((string.IsNullOrEmpty(DocumentName)) ? string.Empty : DocumentName + ((string.IsNullOrEmpty(ApplicationName)) ? string.Empty : GeneralHelper.DecryptString(RibbonStringResources.CCBBBCIFHILPOBBPMNABPPCHNELAOPHJCELCAKDCJEIFJLPC))) + ApplicationName;
			ArrangeTitleBarLayout(ActualWidth);
		}

		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="hwnd">The window handle.</param>
		/// <param name="msg">The message ID.</param>
		/// <param name="wParam">The message's <b>wParam</b> value.</param>
		/// <param name="lParam">The message's <b>lParam</b> value.</param>
		/// <param name="handled">Whether the event was handled.</param>
		/// <returns>The message result.</returns>
		private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
			switch (msg) {
				case 0x5:
					// WM_SIZE
					return WindowHelper.HwndSourceHook_WM_SIZE(this, hwnd, wParam);

				case 0xC:
					// WM_SETTEXT
				case 0x80:
					// WM_SETICON
					return WindowHelper.HwndSourceHook_WM_SETTEXT_SETICON(hwnd, msg, wParam, lParam, ref handled);

				case 0x24:
					// WM_GETMINMAXINFO
					return WindowHelper.HwndSourceHook_WM_GETMINMAXINFO(this, hwnd, lParam, ref handled);

				case 0x47:
					// WM_WINDOWPOSCHANGED
					return WindowHelper.HwndSourceHook_WM_WINDOWPOSCHANGED(this);

				case 0x83:
					// WM_NCCALCSIZE
					return WindowHelper.HwndSourceHook_WM_NCCALCSIZE(this, wParam, lParam, ref handled);

				case 0x84:
					// WM_NCHITTEST
					return WindowHelper.HwndSourceHook_WM_NCHITTEST(this, hwnd, wParam, lParam, ref handled);

				case 0x86:
					// WM_NCACTIVATE
					return WindowHelper.HwndSourceHook_WM_NCACTIVATE(hwnd, wParam, ref handled);

				case 0x214:
					// WM_SIZING
					return WindowHelper.HwndSourceHook_WM_SIZING(this, lParam);

				case 0x232:
					// WM_EXITSIZEMOVE
					return WindowHelper.HwndSourceHook_WM_EXITSIZEMOVE(this);

				case 0x31E:
					// WM_DWMCOMPOSITIONCHANGED
					ApplyGlassPropertyChange(true);
					break;
			}

			return IntPtr.Zero;
		}
	}
}
