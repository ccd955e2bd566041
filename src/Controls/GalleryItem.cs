using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using ButtonBase = System.Windows.Controls.Primitives.ButtonBase;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	
	/// <summary>
	/// Represents an item in a gallery within the ribbon control.
	/// </summary>
	public class GalleryItem : System.Windows.Controls.Button {

		/// <summary>Identifies the <see cref="ScreenTipClosing"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipClosingEvent = ScreenTipService.ScreenTipClosingEvent.AddOwner(typeof(GalleryItem));

		/// <summary>Identifies the ScreenTipOpening routed event.</summary>
		public static readonly RoutedEvent ScreenTipOpeningEvent = ScreenTipService.ScreenTipOpeningEvent.AddOwner(typeof(GalleryItem));
		
		// Identifies the CanZoomInProperty dependency property
		private static readonly DependencyPropertyKey CanZoomInPropertyKey = DependencyProperty.RegisterReadOnly("CanZoomIn", typeof(bool), typeof(GalleryItem), new FrameworkPropertyMetadata(false));
		
		// Identifies the IsMouseOverBoundsProperty dependency property
		private static readonly DependencyPropertyKey IsMouseOverBoundsPropertyKey = DependencyProperty.RegisterReadOnly("IsMouseOverBounds", typeof(bool), typeof(GalleryItem), new FrameworkPropertyMetadata(false));
	
		// Identifies the IsSelectedProperty dependency property
		private static readonly DependencyPropertyKey IsSelectedPropertyKey = DependencyProperty.RegisterReadOnly("IsSelected", typeof(bool), typeof(GalleryItem), new FrameworkPropertyMetadata(false));
	
		/// <summary>Identifies the <see cref="CanZoomIn"/> dependency property.</summary>
		public static readonly DependencyProperty CanZoomInProperty = CanZoomInPropertyKey.DependencyProperty;
	
		/// <summary>Identifies the <see cref="IsMouseOverBounds"/> dependency property.</summary>
		public static readonly DependencyProperty IsMouseOverBoundsProperty = IsMouseOverBoundsPropertyKey.DependencyProperty;
	
		/// <summary>Identifies the <see cref="IsSelected"/> dependency property.</summary>
		public static readonly DependencyProperty IsSelectedProperty = IsSelectedPropertyKey.DependencyProperty;
	
		/// <summary>Identifies the <see cref="ScreenTipDescription"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipDescriptionProperty = ScreenTipService.ScreenTipDescriptionProperty.AddOwner(typeof(GalleryItem));
		
		/// <summary>Identifies the <see cref="ScreenTipFooter"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipFooterProperty = ScreenTipService.ScreenTipFooterProperty.AddOwner(typeof(GalleryItem));
		
		/// <summary>Identifies the <see cref="ScreenTipHeader"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHeaderProperty = ScreenTipService.ScreenTipHeaderProperty.AddOwner(typeof(GalleryItem));
		
		/// <summary>Identifies the <see cref="ScreenTipHelpUri"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHelpUriProperty = ScreenTipService.ScreenTipHelpUriProperty.AddOwner(typeof(GalleryItem));
		
		/// <summary>Identifies the <see cref="ScreenTipImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipImageSourceProperty = ScreenTipService.ScreenTipImageSourceProperty.AddOwner(typeof(GalleryItem));
		
	
		/// <summary>
		/// Initializes the <see cref="GalleryItem"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static GalleryItem() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(GalleryItem), new FrameworkPropertyMetadata(typeof(GalleryItem)));	// Required to inherit the Button style
			
			EventManager.RegisterClassHandler(typeof(GalleryItem), ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
			EventManager.RegisterClassHandler(typeof(GalleryItem), ScreenTipClosingEvent, new RoutedEventHandler(OnScreenTipClosingEvent));
			EventManager.RegisterClassHandler(typeof(GalleryItem), ScreenTipOpeningEvent, new RoutedEventHandler(OnScreenTipOpeningEvent));
		}
		
		/// <summary>
		/// Occurs before any screen tip on the control is closed.
		/// </summary>
		[Description("Occurs before any screen tip on the control is closed.")]
		public event RoutedEventHandler ScreenTipClosing {
			add { this.AddHandler(ScreenTipClosingEvent, value); }
			remove { this.RemoveHandler(ScreenTipClosingEvent, value); }
		}
		
		/// <summary>
		/// Occurs before any screen tip on the control is opened.
		/// </summary>
		[Description("Occurs before any screen tip on the control is opened.")]
		public event RoutedEventHandler ScreenTipOpening {
			add { this.AddHandler(ScreenTipOpeningEvent, value); }
			remove { this.RemoveHandler(ScreenTipOpeningEvent, value); }
		}

		/// <summary>
		/// Gets the <see cref="GalleryBase"/> associated with the gallery item.
		/// </summary>
		/// <value>The <see cref="GalleryBase"/> associated with the item.</value>
		internal GalleryBase Gallery {
			get { return (GalleryBase)QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(this, typeof(GalleryBase)); }
		}

		/// <summary>
		/// Handles when the button is clicked.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private static void OnButtonClick(object sender, RoutedEventArgs e) {
			
			// Get a reference to the source
			GalleryItem galleryItem = (GalleryItem)sender;

			if (e.OriginalSource == galleryItem) {
				// Execute the gallery
				GalleryBase gallery = galleryItem.Gallery;
				if (gallery != null) {
					gallery.SetSelectedItemFromGalleryItem(galleryItem, ExecuteReason.Unknown);
		
					// Don't allow the event to execute against parents
					e.Handled = true;
				}
			}
		}
		
		/// <summary>
		/// Handles the ScreenTipClosing event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private static void OnScreenTipClosingEvent(object sender, RoutedEventArgs e) {
			((GalleryItem)sender).OnScreenTipClosing(e);
		}

		/// <summary>
		/// Handles the ScreenTipOpening event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private static void OnScreenTipOpeningEvent(object sender, RoutedEventArgs e) {
			((GalleryItem)sender).OnScreenTipOpening(e);
		}
		
		/// <summary>
		/// Gets a value indicating if the item can be zoomed in to.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the item can be zoomed in to;
		/// otherwise, <see langword="false"/>.
		/// </value>
		/// <remarks>
		/// <para>As the Gallery's item size is adjusted to become larger within the maximum allotted space,
		/// <see cref="CanZoomIn"/> will become <see langword="true"/>.</para>
		/// <para>
		/// Each item can utilize the <see cref="CanZoomIn"/> value in the item template to show 
		/// more content in a larger format.  For example, see The Office 2007 style's 
		/// <c>GalleryItemStyle</c> template.
		/// </para>
		/// </remarks>
		public bool CanZoomIn {
			get { return (bool)this.GetValue(CanZoomInProperty); }
			internal set { this.SetValue(CanZoomInPropertyKey, value); }
		}

		/// <summary>
		/// Gets if the mouse is over the bounds of the item.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the mouse is over the bounds;
		/// otherwise, <see langword="false"/>.
		/// </value>
		/// <remarks>The mouse position is checked in the <see cref="FrameworkElement.MouseMove"/> event handler.</remarks>
		public bool IsMouseOverBounds {
			get { return (bool)this.GetValue(IsMouseOverBoundsProperty); }
			private set { this.SetValue(IsMouseOverBoundsPropertyKey, value); }
		}

		/// <summary>
		/// Gets a value indicating if the item is selected.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the item is selected;
		/// otherwise, <see langword="false"/>.
		/// </value>
		public bool IsSelected {
			get { return (bool)this.GetValue(IsSelectedProperty); }
			internal set { this.SetValue(IsSelectedPropertyKey, value); }
		}

		/// <summary>
		/// Handles when the mouse enters the bounds of the item.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseEnter(MouseEventArgs e) {
			base.OnMouseEnter(e);
			if (this.IsMouseOverBounds == false) this.IsMouseOverBounds = true;
		}

		/// <summary>
		/// Handles when the mouse leaves the bounds of the item.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			if (this.IsMouseOverBounds == true) this.IsMouseOverBounds = false;
		}

		/// <summary>
		/// Handles when the mouse moves within the bounds of the item.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);

			// Get the gallery
			GalleryBase gallery = this.Gallery;
			if (gallery != null) {
				// Process the expansion over logic
				gallery.SyncActiveItemFromGalleryItem(this);
			}
				
			// Check for mouse over states
			bool isMouseOverBounds = (new Rect(new Point(0, 0), this.RenderSize)).Contains(e.GetPosition(this));
			if (this.IsMouseOverBounds != isMouseOverBounds) this.IsMouseOverBounds = isMouseOverBounds;
		}

		/// <summary>
		/// Handles the screen tip closing event.
		/// </summary>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipClosing(RoutedEventArgs e) { }

		/// <summary>
		/// Handles the screen tip opening event.
		/// </summary>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipOpening(RoutedEventArgs e) { }
		
		/// <summary>
		/// Gets or sets the screen tip description.
		/// </summary>
		/// <value>
		/// A <see cref="Object"/> that contains the screen tip description.
		/// The default is a null reference.
		/// </value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipDescription {
			get { return this.GetValue(ScreenTipDescriptionProperty); }
			set { this.SetValue(ScreenTipDescriptionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the footer of the screen tip.
		/// </summary>
		/// <value>
		/// An <see cref="Object"/> that contains the footer of the screen tip.
		/// The default is a null reference.
		/// </value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipFooter {
			get { return this.GetValue(ScreenTipFooterProperty); }
			set { this.SetValue(ScreenTipFooterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header of the screen tip.
		/// </summary>
		/// <value>
		/// An <see cref="Object"/> that contains the header of the screen tip.
		/// The default is a null reference.
		/// </value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipHeader {
			get { return this.GetValue(ScreenTipHeaderProperty); }
			set { this.SetValue(ScreenTipHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets a uniform resource identifier (URI) that identifies a source of additional screen tip help.
		/// </summary>
		/// <value>
		/// A <see cref="Uri"/> that points to a source of additional screen tip help.
		/// The default is a null reference.
		/// </value>
		public Uri ScreenTipHelpUri {
			get { return (Uri)this.GetValue(ScreenTipHelpUriProperty); }
			set { this.SetValue(ScreenTipHelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets an image source that is selectively shown as part of the screen tip.
		/// </summary>
		/// <value>
		/// An <see cref="ImageSource"/> that contains the image source.
		/// The default is a null reference.
		/// </value>
		/// <remarks>A small 16x16 image should typically be used.  If an image source is not specified, the help image is removed from the screen tip.</remarks>
		public ImageSource ScreenTipImageSource {
			get { return (ImageSource)this.GetValue(ScreenTipImageSourceProperty); }
			set { this.SetValue(ScreenTipImageSourceProperty, value); }
		}
	}
}
