using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents a gallery that is shown in a popup, lays its items out in columns within a resizable viewport,
	/// and can show its items in categories.
	/// </summary>
	[TemplatePart(Name = PopupGallery.ScrollViewerPartName, Type = typeof(ScrollViewer))]
	public class PopupGallery : GalleryBase {

		private const string ScrollViewerPartName = "PART_ScrollViewer";

		private static readonly DependencyPropertyKey isCategorizedPropertyKey = DependencyProperty.RegisterReadOnly("IsCategorized", typeof(bool), typeof(PopupGallery), new FrameworkPropertyMetadata(false));
		private static readonly GroupStyle categoryGroupStyle;
		private static readonly ItemsPanelTemplate singleColumnPanelTemplate;
		private static readonly ItemsPanelTemplate wrapPanelTemplate;

		/// <summary>
		/// Identifies the <c>Category</c> attached dependency property.
		/// </summary>
		public static readonly DependencyProperty CategoryProperty = DependencyProperty.RegisterAttached("Category", typeof(string), typeof(PopupGallery), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="CategorizedItemsSource"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CategorizedItemsSourceProperty = DependencyProperty.Register("CategorizedItemsSource", typeof(IEnumerable), typeof(PopupGallery), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCategorizedItemsSourcePropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="FilterCategory"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FilterCategoryProperty = DependencyProperty.Register("FilterCategory", typeof(string), typeof(PopupGallery), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnFilterCategoryPropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="InitialColumnCount"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InitialColumnCountProperty = DependencyProperty.Register("InitialColumnCount", typeof(int), typeof(PopupGallery), new FrameworkPropertyMetadata(5));

		/// <summary>
		/// Identifies the <see cref="IsCategorized"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCategorizedProperty = isCategorizedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="MaxViewportSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MaxViewportSizeProperty = DependencyProperty.Register("MaxViewportSize", typeof(Size), typeof(PopupGallery), new FrameworkPropertyMetadata(new Size(double.PositiveInfinity, double.PositiveInfinity), new PropertyChangedCallback(OnViewportSizePropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="MinViewportSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MinViewportSizeProperty = DependencyProperty.Register("MinViewportSize", typeof(Size), typeof(PopupGallery), new FrameworkPropertyMetadata(new Size(0, 0), new PropertyChangedCallback(OnViewportSizePropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="UseSingleColumn"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty UseSingleColumnProperty = DependencyProperty.Register("UseSingleColumn", typeof(bool), typeof(PopupGallery), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnUseSingleColumnPropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = ScrollViewer.VerticalScrollBarVisibilityProperty.AddOwner(typeof(PopupGallery), new FrameworkPropertyMetadata(ScrollBarVisibility.Visible));

		/// <summary>
		/// Identifies the <see cref="ViewportSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ViewportSizeProperty = DependencyProperty.Register("ViewportSize", typeof(Size), typeof(PopupGallery), new FrameworkPropertyMetadata(new Size(double.NaN, double.NaN), new PropertyChangedCallback(OnViewportSizePropertyChanged)));

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="PopupGallery"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PopupGallery() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupGallery), new FrameworkPropertyMetadata(typeof(PopupGallery)));

			// Items wrap into rows as wide as the viewport, or stack in a single column
			wrapPanelTemplate = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
			singleColumnPanelTemplate = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(System.Windows.Controls.StackPanel)));
			ItemsPanelProperty.OverrideMetadata(typeof(PopupGallery), new FrameworkPropertyMetadata(wrapPanelTemplate, null, new CoerceValueCallback(CoerceItemsPanel)));

			// Categorized items are grouped by their category, each group headed by the category name
			FrameworkElementFactory headerFactory = new FrameworkElementFactory(typeof(TextBlock));
			headerFactory.SetBinding(TextBlock.TextProperty, new Binding("Name"));
			categoryGroupStyle = new GroupStyle();
			categoryGroupStyle.HeaderTemplate = new DataTemplate();
			categoryGroupStyle.HeaderTemplate.VisualTree = headerFactory;

			// Each group shows its header above its items, which take the full viewport width without an indent
			FrameworkElementFactory containerFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.StackPanel));
			containerFactory.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
			containerFactory.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
			categoryGroupStyle.ContainerStyle = new Style(typeof(GroupItem));
			categoryGroupStyle.ContainerStyle.Setters.Add(new Setter(Control.TemplateProperty, new ControlTemplate(typeof(GroupItem)) { VisualTree = containerFactory }));

			CommandManager.RegisterClassCommandBinding(typeof(PopupGallery), new CommandBinding(RibbonCommands.ApplyFilter, OnApplyFilterExecute));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupGallery"/> class.
		/// </summary>
		public PopupGallery() {
			this.GroupStyle.Add(categoryGroupStyle);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the collection of items, each assigned to a category with the <c>Category</c> attached property,
		/// that the gallery shows grouped by category.
		/// </summary>
		/// <value>The collection of items that the gallery shows grouped by category. The default is <see langword="null"/>.</value>
		public IEnumerable CategorizedItemsSource {
			get { return (IEnumerable)this.GetValue(PopupGallery.CategorizedItemsSourceProperty); }
			set { this.SetValue(PopupGallery.CategorizedItemsSourceProperty, value); }
		}

		/// <summary>
		/// Gets or sets the category whose items are shown; <see langword="null"/> shows the items of all categories.
		/// </summary>
		/// <value>The category whose items are shown. The default is <see langword="null"/>.</value>
		public string FilterCategory {
			get { return (string)this.GetValue(PopupGallery.FilterCategoryProperty); }
			set { this.SetValue(PopupGallery.FilterCategoryProperty, value); }
		}

		/// <summary>
		/// Gets or sets the number of columns the viewport shows when the popup opens.
		/// </summary>
		/// <value>The number of columns the viewport shows when the popup opens.</value>
		public int InitialColumnCount {
			get { return (int)this.GetValue(PopupGallery.InitialColumnCountProperty); }
			set { this.SetValue(PopupGallery.InitialColumnCountProperty, value); }
		}

		/// <summary>
		/// Gets whether the items of the gallery come from the <see cref="CategorizedItemsSource"/>.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the items of the gallery come from the <see cref="CategorizedItemsSource"/>; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsCategorized {
			get { return (bool)this.GetValue(PopupGallery.IsCategorizedProperty); }
			private set { this.SetValue(PopupGallery.isCategorizedPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the largest size of the viewport.
		/// </summary>
		/// <value>The largest size of the viewport.</value>
		public Size MaxViewportSize {
			get { return (Size)this.GetValue(PopupGallery.MaxViewportSizeProperty); }
			set { this.SetValue(PopupGallery.MaxViewportSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the smallest size of the viewport.
		/// </summary>
		/// <value>The smallest size of the viewport.</value>
		public Size MinViewportSize {
			get { return (Size)this.GetValue(PopupGallery.MinViewportSizeProperty); }
			set { this.SetValue(PopupGallery.MinViewportSizeProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="System.Windows.Controls.ScrollViewer"/> that holds the items.
		/// </summary>
		internal ScrollViewer ScrollViewer {
			get { return this.GetTemplateChild(ScrollViewerPartName) as ScrollViewer; }
		}

		/// <summary>
		/// Gets or sets whether the items are shown in a single column.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the items are shown in a single column; otherwise, <see langword="false"/>.
		/// The default is <see langword="false"/>.
		/// </value>
		public bool UseSingleColumn {
			get { return (bool)this.GetValue(PopupGallery.UseSingleColumnProperty); }
			set { this.SetValue(PopupGallery.UseSingleColumnProperty, value); }
		}

		/// <summary>
		/// Gets or sets the visibility of the vertical scroll bar of the viewport.
		/// </summary>
		/// <value>The visibility of the vertical scroll bar of the viewport. The default is <see cref="ScrollBarVisibility.Visible"/>.</value>
		public ScrollBarVisibility VerticalScrollBarVisibility {
			get { return (ScrollBarVisibility)this.GetValue(PopupGallery.VerticalScrollBarVisibilityProperty); }
			set { this.SetValue(PopupGallery.VerticalScrollBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets the actual height of the viewport.
		/// </summary>
		/// <value>The actual height of the viewport.</value>
		public double ViewportActualHeight {
			get {
				ScrollViewer scrollViewer = this.ScrollViewer;
				return (scrollViewer != null ? scrollViewer.ActualHeight : 0);
			}
		}

		/// <summary>
		/// Gets or sets the size of the viewport: its width is the width available to the items, its height that of the scrolled area.
		/// A <see cref="double.NaN"/> dimension is sized to the items.
		/// </summary>
		/// <value>The size of the viewport.</value>
		public Size ViewportSize {
			get { return (Size)this.GetValue(PopupGallery.ViewportSizeProperty); }
			set { this.SetValue(PopupGallery.ViewportSizeProperty, value); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the value of the <c>Category</c> attached dependency property.
		/// </summary>
		/// <param name="obj">The object to which the dependency property is attached.</param>
		/// <returns>The value of the dependency property.</returns>
		public static string GetCategory(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (string)obj.GetValue(CategoryProperty);
		}

		/// <summary>
		/// Sets the value of the <c>Category</c> attached dependency property.
		/// </summary>
		/// <param name="obj">The object to which the dependency property is attached.</param>
		/// <param name="value">The value of the dependency property.</param>
		public static void SetCategory(DependencyObject obj, string value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(CategoryProperty, value);
		}

		/// <summary>
		/// When overridden in a derived class, returns the enumerable collection of items that will be categorized in the gallery.
		/// </summary>
		/// <returns>The collection of items that will be categorized in the gallery, or <see langword="null"/> if the gallery is not categorized.</returns>
		protected virtual IEnumerable GetCategorizedItemsSource() {
			return this.CategorizedItemsSource;
		}

		/// <summary>
		/// Gets the categories the items can be filtered by.
		/// </summary>
		/// <returns>
		/// The categories of the items in order of appearance, preceded by <see langword="null"/> that stands for all categories.
		/// </returns>
		public string[] GetFilterCategories() {
			List<string> filterCategories = new List<string>();
			filterCategories.Add(null);

			if (this.IsCategorized) {
				foreach (object item in this.ItemsSource) {
					DependencyObject dependencyObject = (item as DependencyObject);
					string category = (dependencyObject != null ? GetCategory(dependencyObject) : null);
					if ((category != null) && (!filterCategories.Contains(category))) filterCategories.Add(category);
				}
			}

			return filterCategories.ToArray();
		}

		/// <summary>
		/// Builds the visual tree for the <see cref="PopupGallery"/> when a new template is applied.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			ScrollViewer scrollViewer = this.ScrollViewer;
			if (scrollViewer != null) {
				Binding binding = new Binding();
				binding.Source = this;
				binding.Path = new PropertyPath(PopupGallery.VerticalScrollBarVisibilityProperty);
				scrollViewer.SetBinding(ScrollViewer.VerticalScrollBarVisibilityProperty, binding);
			}

			this.UpdateViewport();
		}

		#region Command Handlers

		/// <summary>
		/// Occurs when the <see cref="RibbonCommands.ApplyFilter"/> command has executed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="ExecutedRoutedEventArgs"/> that contains the event data.</param>
		private static void OnApplyFilterExecute(object sender, ExecutedRoutedEventArgs e) {
			PopupGallery gallery = (PopupGallery)sender;
			gallery.FilterCategory = (e.Parameter as string);
			e.Handled = true;
		}

		#endregion // Command Handlers

		#region Property Changed Event Handlers

		/// <summary>
		/// Coerces the value of the <see cref="ItemsControl.ItemsPanelProperty"/> property: the default panel is replaced with
		/// a single column when <see cref="UseSingleColumn"/> is set.
		/// </summary>
		private static object CoerceItemsPanel(DependencyObject d, object value) {
			PopupGallery gallery = (PopupGallery)d;
			if ((gallery.UseSingleColumn) && (value == wrapPanelTemplate)) return singleColumnPanelTemplate;
			return value;
		}

		/// <summary>
		/// Called when the <see cref="PopupGallery.CategorizedItemsSourceProperty"/> property value is changed.
		/// </summary>
		private static void OnCategorizedItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PopupGallery gallery = (PopupGallery)d;
			gallery.UpdateCategorizedItems();
		}

		/// <summary>
		/// Called when the <see cref="PopupGallery.FilterCategoryProperty"/> property value is changed.
		/// </summary>
		private static void OnFilterCategoryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PopupGallery gallery = (PopupGallery)d;
			if (gallery.IsCategorized) gallery.UpdateFilter();
		}

		/// <summary>
		/// Called when the <see cref="PopupGallery.UseSingleColumnProperty"/> property value is changed.
		/// </summary>
		private static void OnUseSingleColumnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			d.CoerceValue(ItemsPanelProperty);
		}

		/// <summary>
		/// Called when the <see cref="PopupGallery.ViewportSizeProperty"/>, <see cref="PopupGallery.MinViewportSizeProperty"/>
		/// or <see cref="PopupGallery.MaxViewportSizeProperty"/> property value is changed.
		/// </summary>
		private static void OnViewportSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PopupGallery gallery = (PopupGallery)d;
			gallery.UpdateViewport();
		}

		#endregion // Property Changed Event Handlers

		#region Private

		/// <summary>
		/// Shows the items returned by <see cref="GetCategorizedItemsSource"/>, grouped by category, or stops showing them.
		/// </summary>
		private void UpdateCategorizedItems() {
			IEnumerable categorizedItems = this.GetCategorizedItemsSource();
			bool wasCategorized = this.IsCategorized;
			this.IsCategorized = (categorizedItems != null);

			if (categorizedItems != null) {
				this.ItemsSource = categorizedItems;
				if (!wasCategorized) this.Items.GroupDescriptions.Add(new CategoryGroupDescription());
				this.UpdateFilter();
			}
			else if (wasCategorized) {
				this.Items.GroupDescriptions.Clear();
				this.Items.Filter = null;
				this.ClearValue(ItemsSourceProperty);
			}
		}

		/// <summary>
		/// Shows only the items of the <see cref="FilterCategory"/>, or all items when it is <see langword="null"/>.
		/// </summary>
		private void UpdateFilter() {
			string filterCategory = this.FilterCategory;
			if (filterCategory == null) this.Items.Filter = null;
			else {
				this.Items.Filter = delegate(object item) {
					DependencyObject dependencyObject = (item as DependencyObject);
					return ((dependencyObject != null) && (GetCategory(dependencyObject) == filterCategory));
				};
			}
		}

		/// <summary>
		/// Applies the viewport sizes to the <see cref="ScrollViewer"/>: the heights to the scroll viewer itself and the
		/// widths to its content, so that the vertical scroll bar comes in addition to the viewport width.
		/// </summary>
		private void UpdateViewport() {
			ScrollViewer scrollViewer = this.ScrollViewer;
			if (scrollViewer == null) return;

			scrollViewer.Height = this.ViewportSize.Height;
			scrollViewer.MinHeight = this.MinViewportSize.Height;
			scrollViewer.MaxHeight = this.MaxViewportSize.Height;

			FrameworkElement content = (scrollViewer.Content as FrameworkElement);
			if (content != null) {
				content.Width = this.ViewportSize.Width;
				content.MinWidth = this.MinViewportSize.Width;
				content.MaxWidth = this.MaxViewportSize.Width;
			}
		}

		#endregion // Private

		#endregion

		#region Nested Types

		/// <summary>
		/// Groups the items of a <see cref="PopupGallery"/> by the value of their <c>Category</c> attached property.
		/// </summary>
		private class CategoryGroupDescription : GroupDescription {

			/// <summary>
			/// Returns the category of the specified item.
			/// </summary>
			/// <param name="item">The item.</param>
			/// <param name="level">The level of grouping.</param>
			/// <param name="culture">The culture.</param>
			/// <returns>The category of the item, or <see langword="null"/> if it has none.</returns>
			public override object GroupNameFromItem(object item, int level, CultureInfo culture) {
				DependencyObject dependencyObject = (item as DependencyObject);
				return (dependencyObject != null ? GetCategory(dependencyObject) : null);
			}

		}

		#endregion

	}
}
