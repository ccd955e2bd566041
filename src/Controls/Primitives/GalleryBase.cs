using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {

	/// <summary>
	/// Represents a base-class for a control that hosts a collection of <see cref="GalleryItem"/> objects.
	/// </summary>
	public abstract class GalleryBase : ItemsControlBase {

		#region Events

		/// <summary>
		/// Identifies the <see cref="ActiveItemChanged"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ActiveItemChangedEvent = RibbonControlService.ActiveItemChangedEvent.AddOwner(typeof(GalleryBase));

		/// <summary>
		/// Identifies the <see cref="ItemClick"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ItemClickEvent = RibbonControlService.ItemClickEvent.AddOwner(typeof(GalleryBase));

		/// <summary>
		/// Identifies the <see cref="SelectedItemChanged"/> routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedItemChangedEvent = EventManager.RegisterRoutedEvent("SelectedItemChanged", RoutingStrategy.Bubble, typeof(EventHandler<ObjectPropertyChangedRoutedEventArgs>), typeof(GalleryBase));

		#endregion

		// Define the backing properties
		private static readonly DependencyPropertyKey itemSizePropertyKey = DependencyProperty.RegisterReadOnly("ItemSize", typeof(Size), typeof(GalleryBase), new FrameworkPropertyMetadata(Size.Empty));
		private static readonly DependencyPropertyKey activeItemPropertyKey = DependencyProperty.RegisterReadOnly("ActiveItem", typeof(object), typeof(GalleryBase), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnActiveItemPropertyChanged)));
		private object coercedCommandParameter;

		/// <summary>
		/// Identifies the <see cref="ActiveItem"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ActiveItemProperty = activeItemPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsPreviewEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsPreviewEnabledProperty = DependencyProperty.Register("IsPreviewEnabled", typeof(bool), typeof(GalleryBase), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="IsSelectionHighlightVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSelectionHighlightVisibleProperty = DependencyProperty.Register("IsSelectionHighlightVisible", typeof(bool), typeof(GalleryBase), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsSelectionHighlightVisiblePropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="ItemSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemSizeProperty = itemSizePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="SelectedItem"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(GalleryBase), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnSelectedItemPropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="ZoomedInItemTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ZoomedInItemTemplateProperty = DependencyProperty.Register("ZoomedInItemTemplate", typeof(DataTemplate), typeof(GalleryBase), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnZoomedInItemTemplatePropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="ZoomedInItemTemplateSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ZoomedInItemTemplateSelectorProperty = DependencyProperty.Register("ZoomedInItemTemplateSelector", typeof(DataTemplateSelector), typeof(GalleryBase), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnZoomedInItemTemplateSelectorPropertyChanged)));

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="GalleryBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static GalleryBase() {
			IsTabStopProperty.OverrideMetadata(typeof(GalleryBase), new FrameworkPropertyMetadata(false));
			FocusableProperty.OverrideMetadata(typeof(GalleryBase), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryBase"/> class.
		/// </summary>
		protected GalleryBase() {
			this.ItemContainerGenerator.StatusChanged += this.OnItemContainerGeneratorStatusChanged;
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the <see cref="ActiveItem"/> property is changed.
		/// </summary>
		[Description("Occurs when the ActiveItem property is changed.")]
		public event EventHandler<ObjectPropertyChangedRoutedEventArgs> ActiveItemChanged {
			add { this.AddHandler(ActiveItemChangedEvent, value); }
			remove { this.RemoveHandler(ActiveItemChangedEvent, value); }
		}

		/// <summary>
		/// Occurs after a click event occurs on an item in the control.
		/// </summary>
		[Description("Occurs after a click event occurs on an item in the control.")]
		public event EventHandler<ObjectItemRoutedEventArgs> ItemClick {
			add { this.AddHandler(ItemClickEvent, value); }
			remove { this.RemoveHandler(ItemClickEvent, value); }
		}

		/// <summary>
		/// Occurs when the <see cref="SelectedItem"/> property is changed.
		/// </summary>
		[Description("Occurs when the SelectedItem property is changed.")]
		public event EventHandler<ObjectPropertyChangedRoutedEventArgs> SelectedItemChanged {
			add { this.AddHandler(SelectedItemChangedEvent, value); }
			remove { this.RemoveHandler(SelectedItemChangedEvent, value); }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the active item.
		/// </summary>
		/// <value>The active item.</value>
		public object ActiveItem {
			get { return this.GetValue(GalleryBase.ActiveItemProperty); }
			private set { this.SetValue(GalleryBase.activeItemPropertyKey, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the item can be zoomed in.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the item can be zoomed in; otherwise,
		/// <see langword="false"/>.
		/// </value>
		internal bool CanZoomIn {
			get { return ((this.ZoomedInItemTemplate != null) || (this.ZoomedInItemTemplateSelector != null)); }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether preview is enabled in the gallery.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if preview is enabled in the gallery; otherwise, <see langword="false"/>.
		/// The default is <see langword="false"/>.
		/// </value>
		public bool IsPreviewEnabled {
			get { return (bool)this.GetValue(GalleryBase.IsPreviewEnabledProperty); }
			set { this.SetValue(GalleryBase.IsPreviewEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the selected <see cref="GalleryItem"/> in the
		/// <see cref="GalleryBase"/> is highlighted.
		/// </summary>
		public bool IsSelectionHighlightVisible {
			get { return (bool)this.GetValue(GalleryBase.IsSelectionHighlightVisibleProperty); }
			set { this.SetValue(GalleryBase.IsSelectionHighlightVisibleProperty, value); }
		}

		/// <summary>
		/// Gets the size of each <see cref="GalleryItem"/> in the
		/// <see cref="GalleryBase"/>.
		/// </summary>
		/// <value>The size of each <see cref="GalleryItem"/> in the 
		/// <see cref="GalleryBase"/>.</value>
		public Size ItemSize {
			get { return (Size)this.GetValue(GalleryBase.ItemSizeProperty); }
			internal set { this.SetValue(GalleryBase.itemSizePropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		/// <value>The selected item.</value>
		public object SelectedItem {
			get { return this.GetValue(GalleryBase.SelectedItemProperty); }
			set { this.SetValue(GalleryBase.SelectedItemProperty, value); }
		}

		/// <summary>
		/// Gets or sets the data template that is used when a <see cref="GalleryItem"/> in the
		/// gallery is zoomed in to a normal item size.
		/// </summary>
		/// <value>The data template that is used when a <see cref="GalleryItem"/> in the
		/// gallery is zoomed in to a normal item size.</value>
		public DataTemplate ZoomedInItemTemplate {
			get { return (DataTemplate)this.GetValue(GalleryBase.ZoomedInItemTemplateProperty); }
			set { this.SetValue(GalleryBase.ZoomedInItemTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector"/> that determines which template to use
		/// when a <see cref="GalleryItem"/> in the gallery is zoomed in to a normal item size.
		/// </summary>
		/// <value>The <see cref="DataTemplateSelector"/> that determines which template to use
		/// when a <see cref="GalleryItem"/> in the gallery is zoomed in to a normal item size.</value>
		public DataTemplateSelector ZoomedInItemTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(GalleryBase.ZoomedInItemTemplateSelectorProperty); }
			set { this.SetValue(GalleryBase.ZoomedInItemTemplateSelectorProperty, value); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called when the <see cref="ActiveItem"/> property is changed.
		/// </summary>
		/// <param name="oldActiveItem">The <see cref="System.Object"/> that is a data item in the control and is stored in the property before the property is set to a new value or <see langword="null"/>.</param>
		/// <param name="newActiveItem">The <see cref="System.Object"/> that is a data item in the control and is stored in the property after the property is set to a new value or <see langword="null"/>.</param>
		protected virtual void OnActiveItemChanged(object oldActiveItem, object newActiveItem) {
			ObjectPropertyChangedRoutedEventArgs args = new ObjectPropertyChangedRoutedEventArgs(GalleryBase.ActiveItemChangedEvent, oldActiveItem, newActiveItem);
			args.Source = this;
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Called when the gallery is clicked.
		/// </summary>
		/// <param name="e">
		/// An <see cref="ExecuteRoutedEventArgs"/> that contains the event data.
		/// </param>
		protected override void OnClick(ExecuteRoutedEventArgs e) {
			this.UpdateValueCommandParameterValue(ValueCommandParameterAction.Commit);

			base.OnClick(e);

			bool isKeyboardFocusWithin = IsKeyboardFocusWithin;
			if (!isKeyboardFocusWithin) {
				IPopupAnchor popupAnchor = PopupControlService.GetRibbonPopupAnchor(this);
				if ((popupAnchor != null) && (popupAnchor == Keyboard.FocusedElement as IPopupAnchor)) isKeyboardFocusWithin = true;
			}

			if (isKeyboardFocusWithin) Ribbon.ClearKeyboardFocus(this, false);
		}

		/// <summary>
		/// Called after a click event occurs on an item in the control.
		/// </summary>
		/// <param name="e">
		/// An <see cref="ObjectItemRoutedEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnItemClick(ObjectItemRoutedEventArgs e) {
			e.RoutedEvent = GalleryBase.ItemClickEvent;
			e.Source = this;
			this.RaiseEvent(e);
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="Mouse.MouseLeave"/> attached
		/// event reaches an element in its route that is derived from this
		/// class. Implement this method to add class handling for this
		/// event.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> that contains
		/// event data. This event data reports details about the mouse button
		/// that was pressed and the handled state.</param>
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			this.RevertToSelectedItem();
		}

		/// <summary>
		/// Called when the <see cref="SelectedItem" /> property is changed.
		/// </summary>
		/// <param name="oldSelectedItem">The old selected item.</param>
		/// <param name="newSelectedItem">The new selected item.</param>
		protected virtual void OnSelectedItemChanged(object oldSelectedItem, object newSelectedItem) {
			ObjectPropertyChangedRoutedEventArgs args = new ObjectPropertyChangedRoutedEventArgs(GalleryBase.SelectedItemChangedEvent, oldSelectedItem, newSelectedItem);
			args.Source = this;
			this.RaiseEvent(args);
		}

		/// <summary>
		/// Prepares the specified element to display the specified item.
		/// </summary>
		/// <param name="element">The container element used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			base.PrepareContainerForItemOverride(element, item);

			GalleryItem galleryItem = (element as GalleryItem);
			if (galleryItem != null) {
				galleryItem.CanZoomIn = this.CanZoomIn;

				if (element != item) {
					DependencyObject dependencyObject = (item as DependencyObject);
					if (dependencyObject != null) {
						ScreenTipService.SetScreenTipDescription(galleryItem, ScreenTipService.GetScreenTipDescription(dependencyObject));
						ScreenTipService.SetScreenTipFooter(galleryItem, ScreenTipService.GetScreenTipFooter(dependencyObject));
						ScreenTipService.SetScreenTipHeader(galleryItem, ScreenTipService.GetScreenTipHeader(dependencyObject));
						ScreenTipService.SetScreenTipHelpUri(galleryItem, ScreenTipService.GetScreenTipHelpUri(dependencyObject));
						ScreenTipService.SetScreenTipImageSource(galleryItem, ScreenTipService.GetScreenTipImageSource(dependencyObject));
						ScreenTipService.SetScreenTipIsEnabled(galleryItem, ScreenTipService.GetScreenTipIsEnabled(dependencyObject));
					}
				}
			}
		}

		/// <summary>
		/// Updates the effective state of the commanding target.
		/// </summary>
		protected override void UpdateCanExecute() {
			if (this.Command != null) this.IsEnabled = RibbonCommand.CanExecuteCommandSource(this);

			if (this.IsKeyboardFocusWithin) return;

			IValueCommandParameter valueCommandParameter = (this.CommandParameter as IValueCommandParameter);
			if ((valueCommandParameter == null) || (!valueCommandParameter.Handled)) return;

			// Sync the selected item
			if (valueCommandParameter.UpdatedValue == null) this.SelectedItem = null;
			else {
				foreach (object item in this.Items) {
					if (AreValuesEqual(this.ExtractDataItem(item), valueCommandParameter.UpdatedValue)) {
						this.SelectedItem = item;
						break;
					}
				}
			}

			// Reset the command parameter
			valueCommandParameter.Handled = false;
		}

		#region Event Handlers

		private object SyncVisualStateCallback(object arg) {
			this.SyncVisualState();
			return (null);
		}

		private void OnItemContainerGeneratorStatusChanged(object sender, EventArgs e) {
			if (this.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated) {
				if (this.GroupStyle == null) SyncVisualState();
				else this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new DispatcherOperationCallback(this.SyncVisualStateCallback), null);
			}
		}

		#endregion // Event Handlers

		#region Property Changed Event Handlers

		/// <summary>
		/// Called when the <see cref="GalleryBase.ActiveItemProperty"/> property value is changed.
		/// </summary>
		private static void OnActiveItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			GalleryBase gallery = (GalleryBase)d;
			gallery.OnActiveItemChanged(e.OldValue, e.NewValue);
		}

		/// <summary>
		/// Called when the <see cref="GalleryBase.IsSelectionHighlightVisibleProperty"/> property value is changed.
		/// </summary>
		private static void OnIsSelectionHighlightVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			GalleryBase gallery = (GalleryBase)d;

			if (gallery.SelectedItem != null) {
				GalleryItem container = (gallery.ItemContainerGenerator.ContainerFromItem(gallery.SelectedItem) as GalleryItem);
				if (container != null) {
					if (!((bool)e.NewValue)) container.IsSelected = false;
					else container.IsSelected = true;
				}
			}
		}

		/// <summary>
		/// Called when the <see cref="GalleryBase.SelectedItemProperty"/> property value is changed.
		/// </summary>
		private static void OnSelectedItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			GalleryBase gallery = (GalleryBase)d;

			if (gallery.IsSelectionHighlightVisible) {
				GalleryItem oldContainer = (e.OldValue != null ? gallery.ItemContainerGenerator.ContainerFromItem(e.OldValue) as GalleryItem : null);
				GalleryItem container = (e.NewValue != null ? gallery.ItemContainerGenerator.ContainerFromItem(e.NewValue) as GalleryItem : null);

				if (oldContainer != null) oldContainer.IsSelected = false;
				if (container != null) container.IsSelected = true;
			}

			gallery.OnSelectedItemChanged(e.OldValue, e.NewValue);
			gallery.ActiveItem = gallery.SelectedItem;
		}

		/// <summary>
		/// Called when the <see cref="GalleryBase.ZoomedInItemTemplateProperty"/> property value is changed.
		/// </summary>
		private static void OnZoomedInItemTemplatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			GalleryBase gallery = (GalleryBase)d;
			foreach (object item in gallery.Items) {
				GalleryItem containerItem = (item as GalleryItem);
				if (containerItem == null) containerItem = (gallery.ItemContainerGenerator.ContainerFromItem(item) as GalleryItem);
				if (containerItem != null) containerItem.CanZoomIn = gallery.CanZoomIn;
			}
		}

		/// <summary>
		/// Called when the <see cref="GalleryBase.ZoomedInItemTemplateSelectorProperty"/> property value is changed.
		/// </summary>
		private static void OnZoomedInItemTemplateSelectorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			GalleryBase gallery = (GalleryBase)d;
			foreach (object item in gallery.Items) {
				GalleryItem containerItem = (item as GalleryItem);
				if (containerItem == null) containerItem = (gallery.ItemContainerGenerator.ContainerFromItem(item) as GalleryItem);
				if (containerItem != null) containerItem.CanZoomIn = gallery.CanZoomIn;
			}
		}

		#endregion // Property Changed Event Handlers

		#region Private

		private static bool AreValuesEqual(object value1, object value2) {
			SolidColorBrush brush1 = (value1 as SolidColorBrush);
			SolidColorBrush brush2 = (value2 as SolidColorBrush);
			if ((brush1 != null) && (brush2 != null)) {
				if ((brush1.Color != brush2.Color)) return false;
				return (brush1.Opacity == brush2.Opacity);
			}

			return value1.Equals(value2);
		}

		/// <summary>
		/// Ensures the input/visual state is synchronized.
		/// </summary>
		private void SyncVisualState() {
			if ((this.SelectedItem != null) && (this.IsSelectionHighlightVisible)) {
				GalleryItem selectedContainer = (this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as GalleryItem);
				if (selectedContainer != null) selectedContainer.IsSelected = true;
			}
		}

		/// <summary>
		/// Executes the command from a user initiated action.
		/// </summary>
		/// <param name="action">The <see cref="ValueCommandParameterAction"/>that just occurred.</param>
		/// <param name="reason">The execute reason.</param>
		private void ExecuteFromUserAction(ValueCommandParameterAction action, ExecuteReason reason) {
			if (action != ValueCommandParameterAction.Preview) this.ActiveItem = this.SelectedItem;

			this.UpdateValueCommandParameterValue(action);

			if (action == ValueCommandParameterAction.Commit) {
				// Raise click event
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(reason));
			}
			else if (this.IsPreviewEnabled) {
				// Execute the command
				RibbonCommand.ExecuteCommandSource(this);
			}
		}

		/// <summary>
		/// Restores the <see cref="ActiveItem"/> back to the <see cref="SelectedItem"/>.
		/// </summary>
		internal void RevertToSelectedItem() {
			// Check if the active item has changed
			if (this.ActiveItem != null) {
				this.ExecuteFromUserAction(ValueCommandParameterAction.CancelPreview, ExecuteReason.Unknown);
			}
		}

		/// <summary>
		/// Sets the <see cref="SelectedItem"/> to the specified gallery item.
		/// </summary>
		/// <param name="galleryItem">The gallery item.</param>
		/// <param name="reason">The execute reason.</param>
		internal void SetSelectedItemFromGalleryItem(GalleryItem galleryItem, ExecuteReason reason) {
			this.SelectedItem = galleryItem.DataContext;
			this.ExecuteFromUserAction(ValueCommandParameterAction.Commit, reason);
			this.OnItemClick(new ObjectItemRoutedEventArgs(galleryItem.DataContext));
		}

		/// <summary>
		/// Syncs the active item with the specified gallery item.
		/// </summary>
		/// <param name="galleryItem">The gallery item with context.</param>
		internal void SyncActiveItemFromGalleryItem(GalleryItem galleryItem) {
			if (this.ActiveItem == galleryItem.DataContext) return;

			this.ActiveItem = galleryItem.DataContext;
			this.ExecuteFromUserAction(ValueCommandParameterAction.Preview, ExecuteReason.Mouse);
		}

		/// <summary>
		/// Attempts to extract the data item from the item container.
		/// </summary>
		/// <param name="itemContainer">The item container.</param>
		/// <returns>The data item extracted from the item container or the container itself if the data item couldn't be extracted.</returns>
		protected virtual object ExtractDataItem(object itemContainer) {
			GalleryItem galleryItem = (itemContainer as GalleryItem);
			if (galleryItem != null) {
				// If there is item content defined, return its content -
				// otherwise, the selected item was set to an item output
				// through databinding
				if (galleryItem.Content != null) return galleryItem.Content;
			}

			return itemContainer;
		}

		/// <summary>
		/// Handles the control's application <see cref="CommandParameter"/> property being changed.
		/// </summary>
		/// <param name="obj">The object; always a <see cref="GalleryBase"/> instance.</param>
		/// <param name="value">The value coming into the <see cref="GalleryBase"/> command parameter.</param>
		/// <returns>The value that should actually be returned through the <see cref="CommandParameter"/> property.</returns>
		protected override object CoerceCommandParameter(DependencyObject obj, object value) {
			// If the raw parameter is specified or there is no Command specified, return the raw parameter and don't perform any caching or substitutions
			if ((value != null) || (this.Command == null)) return value;

			// Perform substitution with our own command parameter
			if (this.coercedCommandParameter == null) this.coercedCommandParameter = new ObjectValueCommandParameter();
			return this.coercedCommandParameter;
		}

		/// <summary>
		/// Creates or identifies the element that is used to display the given item.
		/// </summary>
		/// <returns>The element that is used to display the given item.</returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new GalleryItem();
		}

		/// <summary>
		/// Determines if the specified item is (or is eligible to be) its own item container.
		/// </summary>
		/// <param name="item">The item to check.</param>
		/// <returns>
		/// <see langword="true"/> if the item is (or is eligible to be) its own container; otherwise, <see langword="false"/>.
		/// </returns>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is GalleryItem);
		}

		/// <summary>
		/// Updates the value at runtime.
		/// </summary>
		/// <param name="action">The <see cref="ValueCommandParameterAction"/>that just occurred.</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void UpdateValueCommandParameterValue(ValueCommandParameterAction action) {
			IValueCommandParameter valueCommandParameter = (this.CommandParameter as IValueCommandParameter);
			if (valueCommandParameter == null) return;

			valueCommandParameter.Action = action;
			valueCommandParameter.PreviewValue = this.ExtractDataItem(this.ActiveItem);
			try {
				valueCommandParameter.ConversionException = null;
				valueCommandParameter.Value = this.ExtractDataItem(this.SelectedItem);
			}
			catch (Exception e) {
				// Check for a conversion exception
				valueCommandParameter.ConversionException = e;
				valueCommandParameter.Value = this.ExtractDataItem(this.SelectedItem);
			}
			valueCommandParameter.UpdatedValue = valueCommandParameter.Value;
		}

		#endregion // Private

		#endregion

	}
}
