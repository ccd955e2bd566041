using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {

	/// <summary>
	/// Represents a list of commands that users can configure and use to quickly access a document or control.
	/// </summary>
	[TemplatePart(Name = "PART_OverflowItemsControl", Type = typeof(ItemsControl))]
	[TemplatePart(Name = "PART_VisibleItemsControl", Type = typeof(ItemsControl))]
	[ContentProperty("ItemsSource")]
	public class QuickAccessToolBar : Control, IOverflowableItemsControl {

		internal const int CollapsedItemCountMargin = -8;
		private const string OverflowItemsControlTemplatePartName = "PART_OverflowItemsControl";
		private const string VisibleItemsControlTemplatePartName = "PART_VisibleItemsControl";
		private double extraWidth, idealWidth, totalWidth;
		
		private DeferrableObservableCollection<UIElement> overflowedItems = new DeferrableObservableCollection<UIElement>();
		private DeferrableObservableCollection<UIElement> visibleItems = new DeferrableObservableCollection<UIElement>();

		private static readonly DependencyPropertyKey HasItemsPropertyKey;
		private static readonly DependencyPropertyKey IsOverflowedPropertyKey;

		public static readonly DependencyProperty HasItemsProperty;
		public static readonly DependencyProperty IsApplicationButtonVisibleProperty;
		public static readonly DependencyProperty IsBelowRibbonProperty;
		public static readonly DependencyProperty IsCustomizeButtonVisibleProperty;
		public static readonly DependencyProperty IsOverflowedProperty;
		public static readonly DependencyProperty ItemsSourceProperty;

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static QuickAccessToolBar() {
			HasItemsPropertyKey = DependencyProperty.RegisterReadOnly("HasItems", typeof(bool), typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(false));
			IsOverflowedPropertyKey = DependencyProperty.RegisterReadOnly("IsOverflowed", typeof(bool), typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(false));
			HasItemsProperty = HasItemsPropertyKey.DependencyProperty;
			IsApplicationButtonVisibleProperty = DependencyProperty.Register("IsApplicationButtonVisible", typeof(bool), typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(true));
			IsBelowRibbonProperty = DependencyProperty.Register("IsBelowRibbon", typeof(bool), typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(true));
			IsCustomizeButtonVisibleProperty = DependencyProperty.Register("IsCustomizeButtonVisible", typeof(bool), typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(true));
			IsOverflowedProperty = IsOverflowedPropertyKey.DependencyProperty;
			ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IList), typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(null, OnItemsSourcePropertyChanged));

			AutomationProperties.NameProperty.OverrideMetadata(typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(AutomationText.QuickAccessToolBarName));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(typeof(QuickAccessToolBar)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(QuickAccessToolBar), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Gets the collection of items that are overflowed by the control.
		/// </summary>
		/// <value>The collection of items that are overflowed by the control.</value>
		INotifyCollectionChanged IOverflowableItemsControl.OverflowedItems {
			get {
				return this.OverflowedItems;
			}
		}

		/// <summary>
		/// Gets the collection of items that are made visible by the control.
		/// </summary>
		/// <value>The collection of items that are made visible by the control.</value>
		INotifyCollectionChanged IOverflowableItemsControl.VisibleItems {
			get {
				return this.VisibleItems;
			}
		}

		/// <summary>
		/// Updates the visible/overflowed state for all items, returning the size used by the visible items.
		/// </summary>
		/// <param name="availableWidth">The available width.</param>
		/// <returns>The size used by all visible items.</returns>
		private Size AssignItemVisibility(double availableWidth) {
			int index, visibleCount;
			bool insertItems = false;
			UIElement item;

			// Cache the ideal width
			this.idealWidth = extraWidth + 2;

			// Size used by the visible items
			Size usedSize = new Size(this.idealWidth, this.DesiredSize.Height);

			visibleCount = 0;
			if (this.ItemsSource != null) {
				index = 0;
				while (index < this.ItemsSource.Count) {
					item = this.ItemsSource[index] as UIElement;
					if (item != null) {
						// Update the ideal width
						this.idealWidth += item.DesiredSize.Width;
					}

					if (!insertItems) {
						if (item != null) {
							// Check if the layout is overflowed
							if ((availableWidth > 0) && (usedSize.Width + item.DesiredSize.Width > availableWidth))
								insertItems = true;
							else
								usedSize.Width += item.DesiredSize.Width;
						}

						if (!insertItems)
							visibleCount++;
					}

					index++;
				}
			}
		
			this.VisibleItems.BeginUpdate();
			try {
				this.OverflowedItems.BeginUpdate();
				try {
					this.VisibleItems.Clear();
					this.OverflowedItems.Clear();
					if (this.ItemsSource != null) {
						index = 0;
						while (index < this.ItemsSource.Count) {
							item = this.ItemsSource[index] as UIElement;
							if (null != item) {
								if (index < visibleCount) {
									this.VisibleItems.Add(item);
								}
								else {
									this.OverflowedItems.Add(item);
								}
							}
							index++;
						}
					}
				}
				finally {
					this.OverflowedItems.EndUpdate();
				}
			}
			finally {
				this.VisibleItems.EndUpdate();
			}

			this.HasItems = (this.VisibleItems.Count + this.OverflowedItems.Count) > 0;
			this.IsOverflowed = this.OverflowedItems.Count > 0;

			return usedSize;
		}

		/// <summary>
		/// Gets the ideal width.
		/// </summary>
		internal double IdealWidth {
			get {
				return this.idealWidth;
			}
		}

		/// <summary>
		/// Handles the event when the collection changed.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The data associated with the event.</param>
		private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.AssignItemVisibility(this.ActualWidth);
		}

		/// <summary>
		/// Raised when the value of the ItemsSource dependency property has changed.
		/// </summary>
		/// <param name="d">The object whose value was changed.</param>
		/// <param name="e">The data associated with the event.</param>
		private static void OnItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			QuickAccessToolBar quickAccessToolBar = (QuickAccessToolBar)d;

			INotifyCollectionChanged oldCollection = e.OldValue as INotifyCollectionChanged;
			INotifyCollectionChanged newCollection = e.NewValue as INotifyCollectionChanged;
			
			if (oldCollection != null)
				oldCollection.CollectionChanged -= new NotifyCollectionChangedEventHandler(quickAccessToolBar.OnItemsSourceCollectionChanged);
			if (newCollection != null)
				newCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(quickAccessToolBar.OnItemsSourceCollectionChanged);

			quickAccessToolBar.AssignItemVisibility(quickAccessToolBar.ActualWidth);
		}

		/// <summary>
		/// Updates the width that the control uses in addition to its visible items.
		/// </summary>
		private void UpdateExtraWidth() {
			ItemsControl itemsControl = this.VisibleItemsControl;
			if (itemsControl != null) {
				if (itemsControl.Items.Count > 0) {
					Size desiredSize = itemsControl.DesiredSize;
					if (desiredSize.Width > 0)
						this.extraWidth = Math.Max(0, this.totalWidth - desiredSize.Width);
				}
				else
					this.extraWidth = this.totalWidth;
			}
		}

		/// <summary>
		/// Gets the items control that displays the visible items.
		/// </summary>
		/// <value>A <see cref="ItemsControl"/> instance.</value>
		private ItemsControl VisibleItemsControl {
			get {
				return (ItemsControl)GetTemplateChild(VisibleItemsControlTemplatePartName);
			}
		}

		/// <summary>
		/// Arranges the content of the control.
		/// </summary>
		/// <param name="arrangeBounds">The computed size that is used to arrange the content.</param>
		/// <returns>The size that is actually used.</returns>
		protected override Size ArrangeOverride(Size arrangeBounds) {
			this.AssignItemVisibility(arrangeBounds.Width);
			return base.ArrangeOverride(arrangeBounds);
		}

		/// <summary>
		/// Gets/sets a flag indicating if items have been added.
		/// </summary>
		public bool HasItems {
			get {
				return (bool)GetValue(HasItemsProperty);
			}
			private set {
				SetValue(HasItemsPropertyKey, value);
			}
		}

		/// <summary>
		/// Gets/sets a value indicating if the application button is visible.
		/// </summary>
		/// <value><c>true</c> if the application button is visible; otherwise, <c>false</c>.</value>
		public bool IsApplicationButtonVisible {
			get {
				return (bool)GetValue(IsApplicationButtonVisibleProperty);
			}
			set {
				SetValue(IsApplicationButtonVisibleProperty, value);
			}
		}

		/// <summary>
		/// Gets/sets whether this <see cref="QuickAccessToolBar"/> is shown below the ribbon.
		/// </summary>
		/// <value><c>true</c> if the control is displayed below a <see cref="Ribbon"/> control; <c>false</c> if it is displayed above it.</value>
		public bool IsBelowRibbon {
			get {
				return (bool)GetValue(IsBelowRibbonProperty);
			}
			set {
				SetValue(IsBelowRibbonProperty, value);
			}
		}

		/// <summary>
		/// Gets/sets a value indicating if the customize button is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if the customize button is visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsCustomizeButtonVisible {
			get {
				return (bool)GetValue(IsCustomizeButtonVisibleProperty);
			}
			set {
				SetValue(IsCustomizeButtonVisibleProperty, value);
			}
		}

		/// <summary>
		/// Gets a flag indicating if the control is currently overflowed which means items are not visible to the end-users.
		/// </summary>
		public bool IsOverflowed {
			get {
				return (bool)GetValue(IsOverflowedProperty);
			}
			private set {
				SetValue(IsOverflowedPropertyKey, value);
			}
		}

		/// <summary>
		/// Gets/sets the source to use for the control's items.
		/// </summary>
		/// <value>The source to use for the control's items.</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public IList ItemsSource {
			get {
				return (IList)GetValue(ItemsSourceProperty);
			}
			set {
				SetValue(ItemsSourceProperty, value);
			}
		}

		/// <summary>
		/// Called to remeasure a control.
		/// </summary>
		/// <param name="availableSize">The maximum size that the method can return.</param>
		/// <returns>The size of the control, up to the maximum specified by availableSize.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			Size size = base.MeasureOverride(availableSize);

			// Update the total width with the desired size
			totalWidth = size.Width;
			this.UpdateExtraWidth();

			// Update the item visibility using the available width
			size.Width = (this.AssignItemVisibility(availableSize.Width)).Width;

			return size;
		}

		/// <summary>
		/// Gets the collection of items that are overflowed by the control.
		/// </summary>
		/// <value>The collection of items that are overflowed by the control.</value>
		public DeferrableObservableCollection<UIElement> OverflowedItems {
			get {
				return overflowedItems;
			}
		}

		/// <summary>
		/// Gets the collection of items that are made visible by the control.
		/// </summary>
		/// <value>The collection of items that are made visible by the control.</value>
		public DeferrableObservableCollection<UIElement> VisibleItems {
			get {
				return visibleItems;
			}
		}

	}
}
