using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Collections;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls
{
	/// <summary>
	/// Represents a tab within a ribbon.
	/// </summary>
	[TemplatePart(Name = "PART_Label", Type = typeof(TextBlock))]
	[ContentProperty("Items")]
	public class Tab : ButtonBase {
		
		internal const int TabLabelPadding = 12;
		internal const int TabMaximumLabelWidth = 20;
		internal const int TabMinimumLabelPadding = 4;

		private const string PART_Label = "PART_Label";
		
		private QuaneniaSoftware.Windows.Controls.Ribbon.Collections.RibbonControlCollection<Group> items;
		private double tabLabelActualWidth;

		static readonly DependencyPropertyKey IsContextualTabPropertyKey = DependencyProperty.RegisterReadOnly("IsContextualTab", typeof(bool), typeof(Tab), new FrameworkPropertyMetadata(false));
		static readonly DependencyPropertyKey IsFirstTabInContextualTabGroupPropertyKey = DependencyProperty.RegisterReadOnly("IsFirstTabInContextualTabGroup", typeof(bool), typeof(Tab), new FrameworkPropertyMetadata(false));
		static readonly DependencyPropertyKey IsLastTabInContextualTabGroupPropertyKey = DependencyProperty.RegisterReadOnly("IsLastTabInContextualTabGroup", typeof(bool), typeof(Tab), new FrameworkPropertyMetadata(false));
		static readonly DependencyPropertyKey IsMouseOverTabPropertyKey = DependencyProperty.RegisterReadOnly("IsMouseOverTab", typeof(bool), typeof(Tab), new FrameworkPropertyMetadata(false));
		static readonly DependencyPropertyKey IsTextTruncatedPropertyKey = DependencyProperty.RegisterReadOnly("IsTextTruncated", typeof(bool), typeof(Tab), new FrameworkPropertyMetadata(false));
		static readonly DependencyPropertyKey IsTintedPropertyKey = DependencyProperty.RegisterReadOnly("IsTinted", typeof(bool), typeof(Tab), new FrameworkPropertyMetadata(false));
		static readonly DependencyPropertyKey SeparatorOpacityPropertyKey = DependencyProperty.RegisterReadOnly("SeparatorOpacity", typeof(double), typeof(Tab), new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));
		static readonly DependencyPropertyKey TintedHoverBackgroundPropertyKey = DependencyProperty.RegisterReadOnly("TintedHoverBackground", typeof(Brush), typeof(Tab), new FrameworkPropertyMetadata(Brushes.Transparent));
		static readonly DependencyPropertyKey TintedSelectedBackgroundPropertyKey = DependencyProperty.RegisterReadOnly("TintedSelectedBackground", typeof(Brush), typeof(Tab), new FrameworkPropertyMetadata(Brushes.Transparent));
		static readonly DependencyPropertyKey TintedSelectedInnerBorderBrushPropertyKey = DependencyProperty.RegisterReadOnly("TintedSelectedInnerBorderBrush", typeof(Brush), typeof(Tab), new FrameworkPropertyMetadata(Brushes.Transparent));
		static readonly DependencyPropertyKey TintedSelectedOuterBorderBrushPropertyKey = DependencyProperty.RegisterReadOnly("TintedSelectedOuterBorderBrush", typeof(Brush), typeof(Tab), new FrameworkPropertyMetadata(Brushes.Transparent));

		/// <summary>
		/// Identifies the <see cref="GroupScrollOffset"/> dependency property.
		/// </summary>
		internal static readonly DependencyProperty GroupScrollOffsetProperty = DependencyProperty.Register("GroupScrollOffset", typeof(double), typeof(Tab), new FrameworkPropertyMetadata((double)0));

		/// <summary>
		/// Identifies the <see cref="IsContextualTab"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsContextualTabProperty = IsContextualTabPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsFirstTabInContextualTabGroup"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsFirstTabInContextualTabGroupProperty = IsFirstTabInContextualTabGroupPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsLastTabInContextualTabGroup"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsLastTabInContextualTabGroupProperty = IsLastTabInContextualTabGroupPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsMouseOverTab"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMouseOverTabProperty = IsMouseOverTabPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsSelected"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectedProperty = System.Windows.Controls.Primitives.Selector.IsSelectedProperty.AddOwner(typeof(Tab), new FrameworkPropertyMetadata(false, OnIsSelectedChanged));

		/// <summary>
		/// Identifies the <see cref="IsTextTruncated"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsTextTruncatedProperty = IsTextTruncatedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsTinted"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsTintedProperty = IsTintedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="SeparatorOpacity"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SeparatorOpacityProperty = SeparatorOpacityPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="TintColor"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TintColorProperty = DependencyProperty.Register("TintColor", typeof(Color), typeof(Tab), new FrameworkPropertyMetadata(Colors.Transparent, OnTintColorChanged));

		/// <summary>
		/// Identifies the <see cref="TintedHoverBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TintedHoverBackgroundProperty = TintedHoverBackgroundPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="TintedSelectedBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TintedSelectedBackgroundProperty = TintedSelectedBackgroundPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="TintedSelectedInnerBorderBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TintedSelectedInnerBorderBrushProperty = TintedSelectedInnerBorderBrushPropertyKey.DependencyProperty;
		
		/// <summary>
		/// Identifies the <see cref="TintedSelectedOuterBorderBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TintedSelectedOuterBorderBrushProperty = TintedSelectedOuterBorderBrushPropertyKey.DependencyProperty;

		/// <summary>
		/// Initializes the <see cref="Tab"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static Tab() {
			ButtonBase.ClickModeProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(ClickMode.Press));
			ControlBase.LabelProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(null, OnLabelChanged));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Tab), new FrameworkPropertyMetadata(typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Tab)));
			KeyboardNavigation.AcceptsReturnProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(false));
			KeyTipService.CustomKeyTipPlacementCallbackProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata((CustomKeyTipPlacementCallback)GetKeyTipPlacementPoint));
			KeyTipService.IsKeyTipScopeProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(true));
			UIElement.VisibilityProperty.OverrideMetadata(typeof(Tab), new FrameworkPropertyMetadata(Visibility.Visible, OnVisibilityChanged));
			EventManager.RegisterClassHandler(typeof(Tab), AccessKeyManager.AccessKeyPressedEvent, new AccessKeyPressedEventHandler(RibbonControlService.HandleAccessKeyPressed));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Tab"/> class.
		/// </summary>
		public Tab() {
			if (DesignerProperties.GetIsInDesignMode(this))
				this.Label = "Tab";
		}

		/// <summary>
		/// Returns the key tip placement point.
		/// </summary>
		/// <param name="placementTargetSize">The size of the placement target element.</param>
		/// <param name="placementTarget">The placement target element.</param>
		/// <param name="defaultPlacementPoint">The default placement point.</param>
		/// <returns>The key tip placement point.</returns>
		private static Point GetKeyTipPlacementPoint(Size placementTargetSize, UIElement placementTarget, Point defaultPlacementPoint) {
			TextBlock textBlock = ((Tab)placementTarget).LabelControl;
			if (textBlock != null) {
				GeneralTransform transform = textBlock.TransformToAncestor(placementTarget);
				Point point = transform.Transform(new Point(0, 0));
				return new Point(defaultPlacementPoint.X, Math.Round(point.Y + textBlock.FontFamily.Baseline * textBlock.FontSize));
			}
			return defaultPlacementPoint;
		}

		/// <summary>
		/// Selects the tab.
		/// </summary>
		private void SelectTab() {
			Ribbon ribbon = (Ribbon)QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
			if (ribbon != null) {
				if (ribbon.IsMinimizedPopupOpen)
					return;

				if (ribbon.IsMinimized)
					ribbon.IsMinimizedPopupOpen = true;
			}
		}

		/// <summary>
		/// Returns the parent <see cref="Ribbon"/>.
		/// </summary>
		/// <returns>A <see cref="Ribbon"/> or null.</returns>
		private Ribbon GetRibbon() {
			Ribbon ribbon = null;
			QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TabStrip tabStrip = ItemsControl.ItemsControlFromItemContainer(this) as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TabStrip;
			if (tabStrip != null)
				ribbon = tabStrip.TemplatedParent as Ribbon;
			else {
				if (this.IsContextualTab) {
					ContextualTabGroup contextualTabGroup = this.Parent as ContextualTabGroup;
					if (contextualTabGroup != null)
						ribbon = contextualTabGroup.Parent as Ribbon;
				}
				else ribbon = this.Parent as Ribbon;
			}

			return ribbon;
		}

		/// <summary>
		/// Gets or sets the group scroll offset.
		/// </summary>
		internal double GroupScrollOffset {
			get { return (double)this.GetValue(GroupScrollOffsetProperty); }
			set { this.SetValue(GroupScrollOffsetProperty, value); }
		}
		
		internal double IdealMaxWidth {
			get { return (TabLabelPadding + tabLabelActualWidth + TabLabelPadding + 1); }
		}

		/// <summary>
		/// Gets whether the tab has the mouse over it.
		/// </summary>
		internal bool IsMouseOverTab {
			get { return (bool)this.GetValue(IsMouseOverTabProperty); }
			set { this.SetValue(IsMouseOverTabPropertyKey, value); }
		}

		private TextBlock LabelControl {
			get { return (TextBlock)this.GetTemplateChild(PART_Label); }
		}
		
		/// <summary>
		/// Gets or sets the label margin around the tab text.
		/// </summary>
		internal double LabelMargin {
			get { return this.Padding.Left; }
			set { this.Padding = new Thickness(value, 0, value, 0); }
		}
		
		/// <summary>
		/// Called when the selected state changes.
		/// </summary>
		/// <param name="d">The tab.</param>
		/// <param name="e">The event data.</param>
		private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Tab tab = (Tab)d;
			if (!tab.IsSelected)
				return;

			Ribbon ribbon = tab.GetRibbon();
			if ((ribbon == null) || (ribbon.IsBindingTabs) || (!ribbon.ActiveTabs.Contains(tab)))
				return;

			if (ribbon.SelectedTab != tab)
				ribbon.SelectedTab = tab;
		}
		
		/// <summary>
		/// Called when the label changes.
		/// </summary>
		/// <param name="d">The control.</param>
		/// <param name="e">The event data.</param>
		private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if (((Tab)d).IsVisible) {
				Ribbon ribbon = ((Tab)d).GetRibbon();
				if (ribbon != null) {
					QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TabStrip tabStrip = ribbon.TabStrip;
					if (tabStrip != null) {
						tabStrip.InvalidateMeasure();
						tabStrip.UpdateLayout();
					}
					ribbon.UpdateTabsAndElementsSize(true);
				}
			}
		}
		
		/// <summary>
		/// Called when the tint color changes.
		/// </summary>
		/// <param name="d">The control.</param>
		/// <param name="e">The event data.</param>
		private static void OnTintColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Tab tab = (Tab)d;

			if (tab.TintColor.A == 0) {
				tab.TintedSelectedBackground = Brushes.Transparent;
				tab.TintedSelectedOuterBorderBrush = Brushes.Transparent;
				tab.TintedSelectedInnerBorderBrush = Brushes.Transparent;
				tab.TintedHoverBackground = Brushes.Transparent;
				tab.IsTinted = false;
			}
			else {
				tab.TintedSelectedBackground = new LinearGradientBrush(new GradientStopCollection(new GradientStop[] {
					new GradientStop(tab.TintColor, 0.06),
					new GradientStop(Colors.Transparent, 0.11),
					new GradientStop(tab.TintColor, 0.12), 
					new GradientStop(Colors.Transparent, 3)
				}), 90) { Opacity=0.45 };

				tab.TintedSelectedOuterBorderBrush = new SolidColorBrush(tab.TintColor) { Opacity=0.5 };
				tab.TintedSelectedInnerBorderBrush = new SolidColorBrush(tab.TintColor) { Opacity=0.2 };
				tab.TintedHoverBackground = new RadialGradientBrush(new GradientStopCollection(new GradientStop[] {
					new GradientStop(Colors.Transparent, 0.2),
					new GradientStop(tab.TintColor, 1), 
				})) {
					Opacity=0.3,
					Center = new Point(0.5, 0.2),
					GradientOrigin = new Point(0.5, 0.2),
					RadiusX = 0.8,
					RadiusY = 0.8
				};

				tab.IsTinted = true;
			}
		}

		/// <summary>
		/// Called when the visibility changes.
		/// </summary>
		/// <param name="d">The control.</param>
		/// <param name="e">The event data.</param>
		private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Ribbon ribbon = ((Tab)d).GetRibbon();
			if (ribbon != null) {
				ribbon.UpdateActiveTabs();
			}
		}

		/// <summary>
		/// Gets the ideal maximum width, plus the additional tab padding of the parent contextual tab group, if any.
		/// </summary>
		internal double ResizeMaxWidth {
			get {
				ContextualTabGroup contextualTabGroup = this.Parent as ContextualTabGroup;
				return (this.IdealMaxWidth + ((contextualTabGroup != null) ? contextualTabGroup.TabAdditionalPadding : 0));
			}
		}
		
		internal double ResizeMaxWidthMinPadding {
			get { return (TabMinimumLabelPadding + tabLabelActualWidth + TabMinimumLabelPadding + 1); }
		}

		internal double ResizeMinWidth {
			get { return (TabMinimumLabelPadding + Math.Min(TabMaximumLabelWidth, tabLabelActualWidth) + TabMinimumLabelPadding + 1); }
		}

		/// <summary>
		/// Gets whether the tab is part of a contextual tab group.
		/// </summary>
		public bool IsContextualTab {
			get { return (bool)this.GetValue(IsContextualTabProperty); }
			internal set { this.SetValue(IsContextualTabPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets whether the tab is the first tab in the group of contextual tabs that it belongs to.
		/// </summary>
		public bool IsFirstTabInContextualTabGroup {
			get { return (bool)this.GetValue(IsFirstTabInContextualTabGroupProperty); }
			internal set { this.SetValue(IsFirstTabInContextualTabGroupPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets whether the tab is the last tab in the group of contextual tabs that it belongs to.
		/// </summary>
		public bool IsLastTabInContextualTabGroup {
			get { return (bool)this.GetValue(IsLastTabInContextualTabGroupProperty); }
			internal set { this.SetValue(IsLastTabInContextualTabGroupPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets or sets whether the tab is selected.
		/// </summary>
		public bool IsSelected {
			get { return (bool)this.GetValue(IsSelectedProperty); }
			set { this.SetValue(IsSelectedProperty, value); }
		}
		
		/// <summary>
		/// Gets whether the text is truncated.
		/// </summary>
		public bool IsTextTruncated {
			get { return (bool)this.GetValue(IsTextTruncatedProperty); }
			private set { this.SetValue(IsTextTruncatedPropertyKey, value); }
		}

		/// <summary>
		/// Gets whether the tab is tinted.
		/// </summary>
		public bool IsTinted {
			get { return (bool)this.GetValue(IsTintedProperty); }
			private set { this.SetValue(IsTintedPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets the collection of groups within the <see cref="Tab"/>.
		/// </summary>
		public QuaneniaSoftware.Windows.Controls.Ribbon.Collections.RibbonControlCollection<Group> Items {
			get {
				if (this.items == null)
					this.items = new QuaneniaSoftware.Windows.Controls.Ribbon.Collections.RibbonControlCollection<Group>(this, ControlContext.RibbonTabGroup);

				return this.items;
			}
		}

		/// <summary>
		/// Gets an enumerator to the logical children of this element.
		/// </summary>
		protected override IEnumerator LogicalChildren {
			get { return this.Items.GetEnumerator(); }
		}

		/// <summary>
		/// Provides the behavior for the Measure pass of layout. Classes can override this method to define their own Measure pass behavior.
		/// </summary>
		/// <param name="availableSize">The available size that this object can give to child objects. Infinity (Double.PositiveInfinity) can be specified as a value to indicate that the object will size to whatever content is available.</param>
		/// <returns>The size that this element determines it needs during layout, based on its calculations of child element sizes.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			if (this.Label != null) {
				TextBlock textBlock = this.LabelControl;
				if (textBlock != null) {
					Typeface typeface = new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch);
					FormattedText formattedText = FormattedTextHelper.Create(textBlock, this.Label, System.Globalization.CultureInfo.CurrentCulture, textBlock.FlowDirection, typeface, textBlock.FontSize, Brushes.Black);
					this.tabLabelActualWidth = formattedText.Width;
				}
				else {
					Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
					FormattedText formattedText = FormattedTextHelper.Create(this, this.Label, System.Globalization.CultureInfo.CurrentCulture, this.FlowDirection, typeface, this.FontSize, Brushes.Black);
					this.tabLabelActualWidth = formattedText.Width;
				}
			}
			else
				this.tabLabelActualWidth = 0;

			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.UIElement.AccessKey"></see> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.AccessKeyEventArgs"></see> that contains the event data.</param>
		protected override void OnAccessKey(AccessKeyEventArgs e) {
			if (e.IsMultiple) {
				base.OnAccessKey(e);
				return;
			}

			if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt) {
				this.Focus();

				this.SelectTab();
				Ribbon ribbon = (Ribbon)QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
				// Show the key tips of the tab once the dispatcher is idle, after the layout of its groups
				if (ribbon != null)
					this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, (System.Windows.Threading.DispatcherOperationCallback)delegate(object param) {
						KeyTipService.Current.ActivateKeyTipMode(ribbon, this);
						return null;
					}, null);
			}
		}

		/// <summary>
		/// Called when the <see cref="T:System.Windows.Controls.Primitives.ButtonBase"></see> control is clicked by using the mouse, or the access key that is associated with the control is pressed.
		/// </summary>
		protected override void OnClick(ExecuteRoutedEventArgs e) {
			Ribbon ribbon = (Ribbon)QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
			if ((ribbon != null) && (ribbon.IsSelectingTab == false) && (ribbon.SelectedTab != this)) {
				bool selectedTabHadKeyboardFocus = ((ribbon.SelectedTab != null)
					&& (ribbon.SelectedTab.IsKeyboardFocused));

				ribbon.SelectedTab = this;

				if ((selectedTabHadKeyboardFocus) && (e.Reason == ExecuteReason.Keyboard))
					Ribbon.SetFocusTo(this, false);
			}

			base.OnClick(e);
		}

		#region === NOT SIlVERLIGHT ===
		#if !SILVERLIGHT
		
		/// <summary>
		/// Creates the appropriate <see cref="T:System.Windows.Automation.Peers.AutomationPeer"></see> for this control as part of the WPF automation infrastructure.
		/// </summary>
		/// <returns>The <see cref="T:System.Windows.Automation.Peers.AutomationPeer"></see> for this <see cref="T:System.Windows.Controls.Primitives.ButtonBase"></see> object.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new TabAutomationPeer(this);
		}

		#endif
		#endregion

		/// <summary>
		/// Raises the <see cref="E:IsKeyboardFocusedChanged"></see> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.DependencyPropertyChangedEventArgs"></see> that contains the event data.</param>
		protected override void OnIsKeyboardFocusedChanged(DependencyPropertyChangedEventArgs e) {
			base.OnIsKeyboardFocusedChanged(e);

			if (this.IsKeyboardFocused) {
				Ribbon ribbon = (Ribbon)QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
				if (ribbon != null) {
					if (ribbon.SelectedTab != this) {
						if (ribbon.IsSelectingTab == false)
							ribbon.SelectedTab = this;
					}
				}
			}
		}

		/// <summary>
		/// Occurs when a key tip is accessed.
		/// </summary>
		/// <param name="keyTipAccessText">The text input that caused the access.</param>
		/// <returns>
		/// true to receive subsequent keyboard input and key tip access related events in the scope of the control; otherwise, false (default).
		/// </returns>
		protected override bool OnKeyTipAccessed(string keyTipAccessText) {
			this.Focus();
			this.SelectTab();
			return false;
		}
		
		/// <summary>
		/// Called when the mouse leaves the control.
		/// </summary>
		protected override void OnMouseLeave(MouseEventArgs e) {
			if (this.IsMouseOverTab)
				this.IsMouseOverTab = false;
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Called when the left mouse button is pressed.
		/// </summary>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (this.IsMouseOverTab) {
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse)); // OnClick needs the ExecuteReason
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Raises the <see cref="E:System.Windows.UIElement.MouseMove"></see> event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs"></see> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			Rect bounds = new Rect(new Point(), this.RenderSize);
			if (this.IsMouseOverTab != bounds.Contains(e.GetPosition(this)))
				this.IsMouseOverTab = !this.IsMouseOverTab;
			
			base.OnMouseMove(e);
		}
		
		/// <summary>
		/// Raises the <see cref="E:FrameworkElement.RenderSizeChanged"></see> event when the RenderSize property changes.
		/// </summary>
		/// <param name="sizeInfo">A <see cref="T:System.Windows.SizeChangedInfo"></see> instance that has information about how the size of an element changed.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);

			this.IsTextTruncated = (this.ActualWidth < this.ResizeMaxWidthMinPadding);
		}
		
		/// <summary>
		/// Gets the opacity of the separators.
		/// </summary>
		public double SeparatorOpacity {
			get { return (double)this.GetValue(SeparatorOpacityProperty); }
			internal set { this.SetValue(SeparatorOpacityPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the tint color.
		/// </summary>
		public Color TintColor {
			get { return (Color)this.GetValue(TintColorProperty); }
			set { this.SetValue(TintColorProperty, value); }
		}
		
		/// <summary>
		/// Gets the background for the extra hover tint.
		/// </summary>
		public Brush TintedHoverBackground {
			get { return (Brush)this.GetValue(TintedHoverBackgroundProperty); }
			private set { this.SetValue(TintedHoverBackgroundPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets the background of the selected tinted tab.
		/// </summary>
		public Brush TintedSelectedBackground {
			get { return (Brush)this.GetValue(TintedSelectedBackgroundProperty); }
			private set { this.SetValue(TintedSelectedBackgroundPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets the inner border brush of the selected tinted tab.
		/// </summary>
		public Brush TintedSelectedInnerBorderBrush {
			get { return (Brush)this.GetValue(TintedSelectedInnerBorderBrushProperty); }
			private set { this.SetValue(TintedSelectedInnerBorderBrushPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets the outer border brush of the selected tinted tab.
		/// </summary>
		public Brush TintedSelectedOuterBorderBrush {
			get { return (Brush)this.GetValue(TintedSelectedOuterBorderBrushProperty); }
			private set { this.SetValue(TintedSelectedOuterBorderBrushPropertyKey, value); }
		}
	}

}
