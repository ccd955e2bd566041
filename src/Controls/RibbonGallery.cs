using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a drop-down gallery that contains items.
	/// </summary>
	[TemplatePart(Name = RibbonGallery.ItemsHostPartName, Type = typeof(ItemsPresenter))]
	[TemplatePart(Name = RibbonGallery.PopupButtonPartName, Type = typeof(PopupButton))]
	public class RibbonGallery : GalleryBase {

		// Fields

		private const string ItemsHostPartName = "PART_ItemsHost";
		private const string PopupButtonPartName = "PART_PopupButton";

		private static readonly DependencyPropertyKey columnCountPropertyKey;
		private static readonly DependencyPropertyKey isCollapsedPropertyKey;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupClosed"/> routed event.</summary>
		public static readonly RoutedEvent PopupClosedEvent;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupOpened"/> routed event.</summary>
		public static readonly RoutedEvent PopupOpenedEvent;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupOpening"/> routed event.</summary>
		public static readonly RoutedEvent PopupOpeningEvent;

		/// <summary>Identifies the <see cref="RibbonGallery.ColumnCount"/> dependency property.</summary>
		public static readonly DependencyProperty ColumnCountProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.IsCollapsed"/> dependency property.</summary>
		public static readonly DependencyProperty IsCollapsedProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.IsPopupOpen"/> dependency property.</summary>
		public static readonly DependencyProperty IsPopupOpenProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.LargeVariantColumnCount"/> dependency property.</summary>
		public static readonly DependencyProperty LargeVariantColumnCountProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.MediumVariantColumnCount"/> dependency property.</summary>
		public static readonly DependencyProperty MediumVariantColumnCountProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupContent"/> dependency property.</summary>
		public static readonly DependencyProperty PopupContentProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupContentTemplate"/> dependency property.</summary>
		public static readonly DependencyProperty PopupContentTemplateProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupContentTemplateSelector"/> dependency property.</summary>
		public static readonly DependencyProperty PopupContentTemplateSelectorProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.PopupResizeMode"/> dependency property.</summary>
		public static readonly DependencyProperty PopupResizeModeProperty;

		/// <summary>Identifies the <see cref="RibbonGallery.VariantBehavior"/> dependency property.</summary>
		public static readonly DependencyProperty VariantBehaviorProperty;

		// Events

		/// <summary>Occurs when the value of the IsPopupOpen property changes.</summary>
		[Description("Occurs when the value of the IsPopupOpen property changes.")]
		public event RoutedEventHandler PopupClosed {
			add { this.AddHandler(PopupClosedEvent, value); }
			remove { this.RemoveHandler(PopupClosedEvent, value); }
		}

		/// <summary>Occurs when the value of the IsPopupOpen property changes.</summary>
		[Description("Occurs when the value of the IsPopupOpen property changes.")]
		public event RoutedEventHandler PopupOpened {
			add { this.AddHandler(PopupOpenedEvent, value); }
			remove { this.RemoveHandler(PopupOpenedEvent, value); }
		}

		/// <summary>Occurs before the value of the IsPopupOpen property changes.</summary>
		[Description("Occurs before the value of the IsPopupOpen property changes.")]
		public event EventHandler<CancelRoutedEventArgs> PopupOpening {
			add { this.AddHandler(PopupOpeningEvent, value); }
			remove { this.RemoveHandler(PopupOpeningEvent, value); }
		}

		/// <summary>
		/// Initializes static members of the <see cref="RibbonGallery"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static RibbonGallery() {

			// Register routed events
			PopupClosedEvent = PopupControlService.PopupClosedEvent.AddOwner(typeof(RibbonGallery));
			PopupOpenedEvent = PopupControlService.PopupOpenedEvent.AddOwner(typeof(RibbonGallery));
			PopupOpeningEvent = PopupControlService.PopupOpeningEvent.AddOwner(typeof(RibbonGallery));

			// Register properties
			columnCountPropertyKey = DependencyProperty.RegisterReadOnly(
				"ColumnCount",
				typeof(int),
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(
					3,
					new PropertyChangedCallback(OnColumnCountChanged),
					new CoerceValueCallback(OnCoerceColumnCount)
				)
			);

			isCollapsedPropertyKey = DependencyProperty.RegisterReadOnly(
				"IsCollapsed",
				typeof(bool),
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(false)
			);

			ColumnCountProperty = columnCountPropertyKey.DependencyProperty;
			IsCollapsedProperty = isCollapsedPropertyKey.DependencyProperty;

			IsPopupOpenProperty = PopupControlService.IsPopupOpenProperty.AddOwner(
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender)
			);

			LargeVariantColumnCountProperty = DependencyProperty.Register(
				"LargeVariantColumnCount",
				typeof(int),
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(5, FrameworkPropertyMetadataOptions.AffectsMeasure),
				OnValidateColumnCount
			);

			MediumVariantColumnCountProperty = DependencyProperty.Register(
				"MediumVariantColumnCount",
				typeof(int),
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(3, FrameworkPropertyMetadataOptions.AffectsMeasure),
				OnValidateColumnCount
			);

			PopupContentProperty = PopupControlService.PopupContentProperty.AddOwner(typeof(RibbonGallery));
			PopupContentTemplateProperty = PopupControlService.PopupContentTemplateProperty.AddOwner(typeof(RibbonGallery));
			PopupContentTemplateSelectorProperty = PopupControlService.PopupContentTemplateSelectorProperty.AddOwner(typeof(RibbonGallery));
			PopupResizeModeProperty = PopupControlService.PopupResizeModeProperty.AddOwner(
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(ControlResizeMode.Both)
			);

			VariantBehaviorProperty = DependencyProperty.Register(
				"VariantBehavior",
				typeof(RibbonGalleryVariantBehavior),
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(
					RibbonGalleryVariantBehavior.Default,
					FrameworkPropertyMetadataOptions.AffectsMeasure
				)
			);

			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(typeof(RibbonGallery))
			);

			// Create items panel template
			FrameworkElementFactory panFactory = new FrameworkElementFactory(typeof(RibbonGalleryPanel));
			System.Windows.Controls.ItemsPanelTemplate panTemplate = new System.Windows.Controls.ItemsPanelTemplate(panFactory);

			ItemsControl.ItemsPanelProperty.OverrideMetadata(
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(panTemplate)
			);

			ItemsControlBase.VariantSizeProperty.OverrideMetadata(
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(
					VariantSize.Medium,
					FrameworkPropertyMetadataOptions.AffectsMeasure,
					new PropertyChangedCallback(OnVariantSizeChanged)
				)
			);

			KeyTipService.CustomKeyTipPlacementCallbackProperty.OverrideMetadata(
				typeof(RibbonGallery),
				new FrameworkPropertyMetadata(new CustomKeyTipPlacementCallback(OnKeyTipPopupOriginRequested))
			);

			KeyTipService.IsKeyTipScopeProperty.OverrideMetadata(typeof(RibbonGallery), new FrameworkPropertyMetadata(true));

			// Register class handlers
			EventManager.RegisterClassHandler(typeof(RibbonGallery), PopupControlService.PopupClosedEvent, new RoutedEventHandler(OnPopupClosedEvent));
			EventManager.RegisterClassHandler(typeof(RibbonGallery), PopupControlService.PopupOpenedEvent, new RoutedEventHandler(OnPopupOpenedEvent));
			EventManager.RegisterClassHandler(typeof(RibbonGallery), PopupControlService.PopupOpeningEvent, new EventHandler<CancelRoutedEventArgs>(OnPopupOpeningEvent));

			// Register class bindings
			CommandManager.RegisterClassCommandBinding(
				typeof(RibbonGallery),
				new CommandBinding(ScrollBar.LineUpCommand, OnGalleryRowUpExecute, OnGalleryRowUpCanExecute)
			);

			CommandManager.RegisterClassCommandBinding(
				typeof(RibbonGallery),
				new CommandBinding(ScrollBar.LineDownCommand, OnGalleryRowDownExecute, OnGalleryRowDownCanExecute)
			);

			CommandManager.RegisterClassInputBinding(
				typeof(RibbonGallery),
				new InputBinding(ScrollBar.LineUpCommand, new KeyGesture(Key.Up))
			);

			CommandManager.RegisterClassInputBinding(
				typeof(RibbonGallery),
				new InputBinding(ScrollBar.LineDownCommand, new KeyGesture(Key.Down))
			);

		}

		/// <summary>
		/// Gets whether the gallery can auto-size.
		/// </summary>
		internal bool CanAutoSize {
			get {
				switch (this.VariantBehavior) {
					case RibbonGalleryVariantBehavior.Default:
					case RibbonGalleryVariantBehavior.NoCollapse:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Gets whether the gallery can collapse.
		/// </summary>
		internal bool CanCollapse {
			get {
				switch (this.VariantBehavior) {
					case RibbonGalleryVariantBehavior.Default:
					case RibbonGalleryVariantBehavior.NoAutoSize:
						return true;
					case RibbonGalleryVariantBehavior.NoCollapse:
						return false;
				}
				return false;
			}
		}

		/// <summary>
		/// Coerces the value of the <see cref="ColumnCount"/> property.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The value.</param>
		/// <returns>The coerced value.</returns>
		private static object OnCoerceColumnCount(DependencyObject element, object value) {
			RibbonGallery gallery = (RibbonGallery)element;
			return Math.Min(gallery.Items.Count, (int)value);
		}

		/// <summary>
		/// Gets the <see cref="RibbonGalleryPanel"/> contained within the <see cref="RibbonGallery"/>.
		/// </summary>
		private RibbonGalleryPanel InRibbonPanel {
			get {
				ItemsPresenter host = this.ItemsHost;
				if (host != null) {
					if (VisualTreeHelper.GetChildrenCount(host) > 0)
						return VisualTreeHelper.GetChild(host, 0) as RibbonGalleryPanel;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the origin point to use when positioning a popup.
		/// </summary>
		/// <param name="popupDesiredSize">The popup's desired size.</param>
		/// <param name="element">The UIElement with which to align the popup.</param>
		/// <param name="requestedOrigin">A default origin point that was requested.</param>
		/// <returns>The adjusted origin point to use when positioning a popup.</returns>
		private static Point OnKeyTipPopupOriginRequested(Size popupDesiredSize, UIElement element, Point requestedOrigin) {
			RibbonGallery gallery = (RibbonGallery)element;
			if (gallery.IsCollapsed)
				return requestedOrigin;

			Point result = requestedOrigin;
			result.X = Math.Round(gallery.RenderSize.Width - (popupDesiredSize.Width / 2));
			return result;
		}
		
		/// <summary>
		/// Gets the ItemsHost element.
		/// </summary>
		private ItemsPresenter ItemsHost {
			get { return (ItemsPresenter)this.GetTemplateChild(ItemsHostPartName); }
		}

		/// <summary>
		/// Called when a dependency property changes.
		/// </summary>
		/// <param name="element">The element where the property exists.</param>
		/// <param name="e">Event data.</param>
		private static void OnColumnCountChanged(DependencyObject element, DependencyPropertyChangedEventArgs e) {
			RibbonGallery gallery = (RibbonGallery)element;
			RibbonGalleryPanel panel = gallery.InRibbonPanel;
			if (panel != null)
				panel.InvalidateMeasure();
		}

		/// <summary>
		/// Called when the command handler is tested for CanExecute.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data.</param>
		private static void OnGalleryRowDownCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			RibbonGallery gallery = (RibbonGallery)sender;
			RibbonGalleryPanel galleryPanel = gallery.InRibbonPanel;
			e.CanExecute = (galleryPanel != null ? galleryPanel.CanScrollLineDown : false);
			e.Handled = true;
		}

		/// <summary>
		/// Called when the command has been invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data.</param>
		private static void OnGalleryRowDownExecute(object sender, ExecutedRoutedEventArgs e) {
			RibbonGallery gallery = (RibbonGallery)sender;
			RibbonGalleryPanel galleryPanel = gallery.InRibbonPanel;
			if (galleryPanel != null)
				galleryPanel.OnRowDownCommandExecuted();
			e.Handled = true;
		}

		/// <summary>
		/// Called when the command handler is tested for CanExecute.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data.</param>
		private static void OnGalleryRowUpCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			RibbonGallery gallery = (RibbonGallery)sender;
			RibbonGalleryPanel galleryPanel = gallery.InRibbonPanel;
			e.CanExecute = (galleryPanel != null ? galleryPanel.CanScrollLineUp : false);
			e.Handled = true;
		}

		/// <summary>
		/// Called when the command has been invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data.</param>
		private static void OnGalleryRowUpExecute(object sender, ExecutedRoutedEventArgs e) {
			RibbonGallery gallery = (RibbonGallery)sender;
			RibbonGalleryPanel galleryPanel = gallery.InRibbonPanel;
			if (galleryPanel != null)
				galleryPanel.OnRowUpCommandExecuted();
			e.Handled = true;
		}

		/// <summary>
		/// Called when a routed event is raised.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Event data.</param>
		private static void OnPopupClosedEvent(object sender, RoutedEventArgs e) {
			RibbonGallery element = sender as RibbonGallery;
			PopupButtonBase button = e.OriginalSource as PopupButtonBase;

			if ((element != null) && (button != null))
				if (element.PopupButton == button)
					element.OnPopupClosed();
		}

		/// <summary>
		/// Called when a routed event is raised.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Event data.</param>
		private static void OnPopupOpenedEvent(object sender, RoutedEventArgs e) {
			RibbonGallery element = sender as RibbonGallery;
			PopupButtonBase button = e.OriginalSource as PopupButtonBase;

			if ((element != null) && (button != null))
				if (element.PopupButton == button)
					element.OnPopupOpened();
		}

		/// <summary>
		/// Called when a routed event is raised.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Event data.</param>
		private static void OnPopupOpeningEvent(object sender, CancelRoutedEventArgs e) {
			RibbonGallery element = sender as RibbonGallery;
			PopupButtonBase button = e.OriginalSource as PopupButtonBase;

			if ((element != null) && (button != null))
				if (element.PopupButton == button)
					e.Cancel = !element.OnPopupOpening();
		}

		/// <summary>
		/// Called when the value of the <see cref="ItemsControlBase.VariantSizeProperty"/> changes.
		/// </summary>
		/// <param name="element">The element where the event occurred.</param>
		/// <param name="e">Event data.</param>
		private static void OnVariantSizeChanged(DependencyObject element, DependencyPropertyChangedEventArgs e) {
			RibbonGallery gallery = (RibbonGallery)element;
			VariantSize newVariantSize = (VariantSize)e.NewValue;

			switch (newVariantSize) {
				case VariantSize.Collapsed:
				case VariantSize.Small:
					gallery.IsCollapsed = (gallery.VariantBehavior == RibbonGalleryVariantBehavior.Default || gallery.VariantBehavior == RibbonGalleryVariantBehavior.NoAutoSize);
					break;
				default:
					gallery.IsCollapsed = false;
					break;
			}
		}

		/// <summary>
		/// Gets the PopupButton element.
		/// </summary>
		internal PopupButton PopupButton {
			get { return (PopupButton)this.GetTemplateChild(PopupButtonPartName); }
		}

		// Properties

		/// <summary>
		/// Gets the number of columns in the gallery.
		/// </summary>
		public int ColumnCount {
			get { return (int)this.GetValue(RibbonGallery.ColumnCountProperty); }
			internal set { this.SetValue(RibbonGallery.columnCountPropertyKey, value); }
		}

		/// <summary>
		/// Gets whether the gallery is collapsed.
		/// </summary>
		public bool IsCollapsed {
			get { return (bool)this.GetValue(RibbonGallery.IsCollapsedProperty); }
			private set { this.SetValue(RibbonGallery.isCollapsedPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets whether the popup menu is open.
		/// </summary>
		public bool IsPopupOpen {
			get { return (bool)this.GetValue(RibbonGallery.IsPopupOpenProperty); }
			set { this.SetValue(RibbonGallery.IsPopupOpenProperty, value); }
		}

		/// <summary>
		/// Gets or sets the number of columns in the gallery when the <see cref="ItemsControlBase.VariantSize"/> is <see cref="VariantSize.Large"/>.
		/// </summary>
		public int LargeVariantColumnCount {
			get { return (int)this.GetValue(RibbonGallery.LargeVariantColumnCountProperty); }
			set { this.SetValue(RibbonGallery.LargeVariantColumnCountProperty, value); }
		}

		/// <summary>
		/// Gets or sets the number of columns in the gallery when the <see cref="ItemsControlBase.VariantSize"/> is <see cref="VariantSize.Medium"/>.
		/// </summary>
		public int MediumVariantColumnCount {
			get { return (int)this.GetValue(RibbonGallery.MediumVariantColumnCountProperty); }
			set { this.SetValue(RibbonGallery.MediumVariantColumnCountProperty, value); }
		}

		/// <summary>
		/// Invoked to measure the control.
		/// </summary>
		/// <param name="constraint">A size value to constrain the measurement if necessary.</param>
		/// <returns>The measured size.</returns>
		protected override Size MeasureOverride(Size constraint) {
			if (!this.IsCollapsed) {
				Size itemSize = (!this.ItemSize.IsEmpty ? this.ItemSize : new Size());
				Size desiredSize = base.MeasureOverride(constraint);

				RibbonGalleryPanel galleryPanel = this.InRibbonPanel;
				desiredSize.Width = Math.Max(0d, desiredSize.Width - (itemSize.Width * (galleryPanel != null ? galleryPanel.ColumnCount : 0)));

				return new Size(desiredSize.Width + (itemSize.Width * this.ColumnCount), desiredSize.Height);
			}

			return base.MeasureOverride(constraint);
		}

		/// <summary>
		/// Occurs when the contents of the <see cref="ItemsControl.Items"/> collection has changed.
		/// </summary>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);

			// Coerce the column count
			this.CoerceValue(ColumnCountProperty);
		}

		/// <summary>
		/// Process KeyTip access to this element.
		/// </summary>
		/// <param name="keyTipAccessText">The accessed KeyTip text.</param>
		/// <returns>
		/// <c>true</c> if the method should be invoked; otherwise, <c>false</c>.
		/// </returns>
		protected override bool OnKeyTipAccessed(string keyTipAccessText) {
			this.Focus();
			this.IsPopupOpen = true;
			return false;
		}

		/// <summary>
		/// Called when the popup of the <see cref="RibbonGallery"/> is closed.
		/// </summary>
		protected virtual void OnPopupClosed() {
			this.RaiseEvent(new RoutedEventArgs(RibbonGallery.PopupClosedEvent, this));
		}

		/// <summary>
		/// Called when the popup of the <see cref="RibbonGallery"/> is opened.
		/// </summary>
		protected virtual void OnPopupOpened() {
			this.RaiseEvent(new RoutedEventArgs(RibbonGallery.PopupOpenedEvent, this));
		}

		/// <summary>
		/// Called before the popup of the <see cref="RibbonGallery"/> is opened.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the popup is allowed to open; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool OnPopupOpening() {
			CancelRoutedEventArgs e = new CancelRoutedEventArgs(RibbonGallery.PopupOpeningEvent, this);
			this.RaiseEvent(e);
			return !e.Cancel;
		}

		/// <summary>
		/// Gets or sets the content to display within the popup.
		/// </summary>
		public object PopupContent {
			get { return this.GetValue(RibbonGallery.PopupContentProperty); }
			set { this.SetValue(RibbonGallery.PopupContentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the content template to use when displaying content within the popup.
		/// </summary>
		public DataTemplate PopupContentTemplate {
			get { return (DataTemplate)this.GetValue(RibbonGallery.PopupContentTemplateProperty); }
			set { this.SetValue(RibbonGallery.PopupContentTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the content template selector to use when displaying content within the popup.
		/// </summary>
		public DataTemplateSelector PopupContentTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(RibbonGallery.PopupContentTemplateSelectorProperty); }
			set { this.SetValue(RibbonGallery.PopupContentTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the possible ways to resize the popup.
		/// </summary>
		public ControlResizeMode PopupResizeMode {
			get { return (ControlResizeMode)this.GetValue(RibbonGallery.PopupResizeModeProperty); }
			set { this.SetValue(RibbonGallery.PopupResizeModeProperty, value); }
		}

		/// <summary>
		/// Prepares the specified element to display the specified item.
		/// </summary>
		/// <param name="element">The element used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			base.PrepareContainerForItemOverride(element, item);

			GalleryItem container = element as GalleryItem;
			if (container != null) {
				container.Focusable = false;
				container.IsTabStop = false;
			}
		}

		/// <summary>
		/// Gets or sets the variant behavior.
		/// </summary>
		public RibbonGalleryVariantBehavior VariantBehavior {
			get { return (RibbonGalleryVariantBehavior)this.GetValue(RibbonGallery.VariantBehaviorProperty); }
			set { this.SetValue(RibbonGallery.VariantBehaviorProperty, value); }
		}

		/// <summary>
		/// Validates a column count value.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if the value is valid for the property.</returns>
		private static bool OnValidateColumnCount(object value) {
			return ValidationHelper.ValidateDoubleIsGreaterThanOrEqual(value, 1);
		}
	}
}
