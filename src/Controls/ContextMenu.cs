namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
	using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

	/// <summary>
	/// Represents a context menu for tools.
	/// </summary>
	public class ContextMenu : System.Windows.Controls.ContextMenu {

		private static readonly DependencyPropertyKey additionalContentPropertyKey = DependencyProperty.RegisterReadOnly("AdditionalContent", typeof(object), typeof(ContextMenu), new FrameworkPropertyMetadata(null));
		private static readonly DependencyPropertyKey isAdditionalContentBelowPropertyKey = DependencyProperty.RegisterReadOnly("IsAdditionalContentBelow", typeof(bool), typeof(ContextMenu), new FrameworkPropertyMetadata(false));
		/// <summary>Identifies the <see cref="AdditionalContent"/> read-only dependency property.</summary>
		public static readonly DependencyProperty AdditionalContentProperty = additionalContentPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="IsAdditionalContentBelow"/> read-only dependency property.</summary>
		public static readonly DependencyProperty IsAdditionalContentBelowProperty = isAdditionalContentBelowPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="MiniToolBar"/> dependency property.</summary>
		public static readonly DependencyProperty MiniToolBarProperty = DependencyProperty.Register("MiniToolBar", typeof(MiniToolBar), typeof(ContextMenu), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Initializes static members of the <see cref="ContextMenu"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Reviewed. Suppression is OK here.")]
		static ContextMenu() {
			// Override the metadata of dependency properties
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ContextMenu), new FrameworkPropertyMetadata(typeof(ContextMenu)));

			// Register for events
			EventManager.RegisterClassHandler(typeof(ContextMenu), ControlBase.PreviewClickEvent, new RoutedEventHandler(OnChildControlPreviewClick));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenu"/> class.
		/// </summary>
		public ContextMenu() {
			this.MinHeight = 16d;
			this.MinWidth = 16d;

			// Show gesture text
			Menu.SetIsMenuItemInputGestureTextVisible(this, true);

			// Use the system font
			this.FontFamily = (Ribbon.SystemHasSegoeUIFont ? new FontFamily("Segoe UI") : SystemFonts.MenuFontFamily);
			this.FontSize = RibbonMeasurements.UIFontSize;
		}

		/// <summary>
		/// Called when a child control of this <see cref="ContextMenu"/> has raised the <see cref="ControlBase.PreviewClickEvent"/> routed event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> associated with the event.</param>
		private static void OnChildControlPreviewClick(object sender, RoutedEventArgs e) {
			ContextMenu contextMenu = (ContextMenu)sender;
			ButtonBase button = e.OriginalSource as ButtonBase;
			if ((button != null) && (button.StaysOpenOnClick))
				return;
			contextMenu.IsOpen = false;
		}

		/// <summary>
		/// Gets the additional content.
		/// </summary>
		/// <value>The additional content.</value>
		public object AdditionalContent {
			get { return this.GetValue(AdditionalContentProperty); }
			internal set { this.SetValue(additionalContentPropertyKey, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the additional content is displayed below the items of the context menu.
		/// </summary>
		/// <value><c>true</c> if the additional content is displayed below the items of the context menu; otherwise, <c>false</c>.</value>
		public bool IsAdditionalContentBelow {
			get { return (bool)this.GetValue(IsAdditionalContentBelowProperty); }
			internal set { this.SetValue(isAdditionalContentBelowPropertyKey, value); }
		}

        /// <summary>
        /// Determines if the specified item is (or is eligible to be) its own container.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>True if the item is (or is eligible to be) its own container; otherwise, false.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item) {
            return true;
        }

        /// <summary>
        /// Raises the <see cref="System.Windows.Controls.ContextMenu.Opened"/> routed event.
        /// </summary>
        /// <param name="e">The <see cref="RoutedEventArgs"/> associated with the event.</param>
        protected override void OnOpened(RoutedEventArgs e) {
            base.OnOpened(e);

            // Handle the mini-toolbar
            MiniToolBarService.AddMiniToolBarToContextMenu(this);
        }

		/// <summary>
		/// Gets a value representing the mini-toolbar control displayed with this context menu.
		/// </summary>
		/// <value>The mini-toolbar control.</value>
		public MiniToolBar MiniToolBar {
			get { return (MiniToolBar)this.GetValue(MiniToolBarProperty); }
			set { this.SetValue(MiniToolBarProperty, value); }
		}

	}
}
