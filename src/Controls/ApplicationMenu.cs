using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Collections;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
	
namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents the Application Button menu/pane.
	/// </summary>
	[TemplatePart(Name = "PART_AdditionalContent", Type = typeof(ContentPresenter))]
	[TemplatePart(Name = "PART_ApplicationButton", Type = typeof(Rectangle))]
	public class ApplicationMenu : ItemsControlBase, ILogicalParent {
		
		// Template part name constants
		private const string PART_AdditionalContent = "PART_AdditionalContent";
		private const string PART_ApplicationButton = "PART_ApplicationButton";

		// Fields
		private RibbonControlCollection<UIElement> footerButtons;
		private WeakReference applicationButton;
		
		/// <summary>Identifies the <see cref="AdditionalContent"/> dependency property.</summary>
		public static readonly DependencyProperty AdditionalContentProperty = DependencyProperty.Register("AdditionalContent", typeof(object), typeof(ApplicationMenu), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CornerRadius"/> dependency property.</summary>
		public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(double), typeof(ApplicationMenu), new FrameworkPropertyMetadata(2.0));

		/// <summary>
		/// Initializes the <see cref="ApplicationMenu"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ApplicationMenu() {
			IsTabStopProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(typeof(ApplicationMenu)));	// Required to inherit the ItemsControl style

			// Cannot define KeyTipAccessText metadata because we need the KeyStringProxy (which causes cache corruption errors if defined at the DependencyProperty declaration level)
			KeyTipAccessTextProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(UIConstants.KeyTipAccessMenu, null, new CoerceValueCallback(KeyTipService.CoerceKeyTipAccessText)));
			KeyTipService.IsKeyTipScopeProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(true));
			
			FocusableProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationMenu"/> class.
		/// </summary>
		public ApplicationMenu() {
			// Use a zero corner radius for applets because the application window will have a border so a transparent application area will always be displayed 
			if (BrowserInteropHelper.IsBrowserHosted) this.CornerRadius = 0;
		}

		/// <summary>
		/// Adds the specified object to the collection as a logical child.
		/// </summary>
		/// <param name="child">The object to add as a logical child.</param>
		void ILogicalParent.AddLogicalChild(object child) {
			this.AddLogicalChild(child);
		}

		/// <summary>
		/// Removes the specified object from the collection.
		/// </summary>
		/// <param name="child">The object to remove as a logical child.</param>
		void ILogicalParent.RemoveLogicalChild(object child) {
			this.RemoveLogicalChild(child);
		}

		/// <summary>
		/// Gets the content presenter for the additional content.
		/// </summary>
		/// <value>The content presenter for the additional content.</value>
		internal ContentPresenter AdditionalContentControl {
			get { return this.GetTemplateChild(PART_AdditionalContent) as ContentPresenter; }
		}

		/// <summary>
		/// Gets the rectangle in the template that presents the application button.
		/// </summary>
		/// <value>The rectangle in the template that presents the application button.</value>
		private Rectangle ApplicationButtonRectangle {
			get { return this.GetTemplateChild(PART_ApplicationButton) as Rectangle; }
		}

		/// <summary>
		/// Gets the bounds of the visible portion of the additional content presenter, relative to the specified visual.
		/// </summary>
		/// <param name="visual">The visual to determine the position of visible additional content relative to.</param>
		/// <returns>The bounds of the additional content presenter, relative to the specified visual.</returns>
		internal Rect GetAdditionalContentBounds(UIElement visual) {
			Rect result = Rect.Empty;
			ContentPresenter presenter = this.AdditionalContentControl;
			if (presenter != null) {
				
				// Get the bounds of the additional content control
				result = new Rect(new Point(), presenter.RenderSize);
				
				// Adjust for alignment
				result = new Rect(result.Left - 1, result.Top + 1, result.Width + 1, Math.Max(0, result.Height - 1));

				// Get a new rect relative to the specified visual element
				GeneralTransform transform = presenter.TransformToVisual(visual);
				result = transform.TransformBounds(result);
			}
			return result;
		}

		/// <summary>
		/// Presents the specified application button using a translating visual brush.
		/// </summary>
		/// <param name="applicationButton">The application button to present.</param>
		internal void ProcessApplicationButton(ApplicationButton applicationButton) {
			this.ApplyTemplate();
			if (this.ApplicationButtonRectangle != null) {
				this.ApplicationButtonRectangle.Fill = new VisualBrush(applicationButton);
				this.applicationButton = new WeakReference(applicationButton);

				// Get the coordinates of the placement items and adjust the location of the rectangle accordingly (NOTE: Since transforms aren't used for positioning the application button, the original position must be known in order to be accurate when maximized and DPI changed)
				Point applicationButtonScreenLocation = new Point();
				Point rectangleScreenLocation = new Point();
				if (!BrowserInteropHelper.IsBrowserHosted) {
					try {
						applicationButtonScreenLocation = applicationButton.PointToScreen(new Point());
						rectangleScreenLocation = this.PointToScreen(new Point(0, -26));
					}
					catch (InvalidOperationException) {
					}
				}
				
				this.ApplicationButtonRectangle.Visibility = (applicationButtonScreenLocation.Y == rectangleScreenLocation.Y ? Visibility.Visible : Visibility.Collapsed);
				if (this.ApplicationButtonRectangle.Visibility == Visibility.Visible)
					this.ApplicationButtonRectangle.RenderTransform = new TranslateTransform(applicationButtonScreenLocation.X - rectangleScreenLocation.X, -26);
			}
		}

		/// <summary>
		/// Gets or sets additional content for the application menu.
		/// </summary>
		/// <value>
		/// An <see cref="Object"/> that contains additional content for the application menu.
		/// The default value is a null reference.
		/// </value>
		public object AdditionalContent {
			get { return this.GetValue(AdditionalContentProperty); }
			set { this.SetValue(AdditionalContentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the radius of the menu's corners.
		/// </summary>
		/// <value>The radius of the menu's corners.</value>
		public double CornerRadius {
			get { return (double)this.GetValue(CornerRadiusProperty); }
			set { this.SetValue(CornerRadiusProperty, value); }
		}

		/// <summary>
		/// Gets the collection of footer buttons.
		/// </summary>
		/// <value>The collection of footer buttons.</value>
		public RibbonControlCollection<UIElement> FooterButtons {
			get {
				if (this.footerButtons == null) this.footerButtons = new RibbonControlCollection<UIElement>(this, ControlContext.ApplicationMenuFooterButton, VariantSize.Medium);
				return this.footerButtons;
			}
		}

		/// <summary>
		/// Gets an enumerator for the logical child elements of this element.
		/// </summary>
		/// <value />
		/// <returns>An enumerator for the logical child elements of the <see cref="ApplicationMenu"/>.</returns>
		protected override IEnumerator LogicalChildren {
			get {
				ArrayList list = new ArrayList();

				IEnumerator baseChildren = base.LogicalChildren;
				if (baseChildren != null) {
					baseChildren.Reset();
					while (baseChildren.MoveNext())
						list.Add(baseChildren.Current);
				}
				list.AddRange(this.FooterButtons);

				if (list.Count > 0) return list.GetEnumerator();
				else return null;
			}
		}

		/// <summary>
		/// Handles when text is input.
		/// </summary>
		/// <param name="e">A <see cref="TextCompositionEventArgs"/> that contains the event data.</param>
		/// <remarks>This event is useful for implementing simple keyboard shortcuts for common tasks.</remarks>
		protected override void OnTextInput(TextCompositionEventArgs e) {
			base.OnTextInput(e);
			if (!e.Handled) {
				if (!(PopupControlService.Current.TopmostPopupAnchor is ApplicationButton)) return;

				// Check for a recent document menu
				RecentDocumentMenu recentDocumentMenu = this.AdditionalContent as RecentDocumentMenu;
				if (recentDocumentMenu != null)
					e.Handled = recentDocumentMenu.AttemptOpenDocumentByNumberInput(e.Text);
			}
		}
		
		/// <summary>
		/// Handles the OnMouseLeftButtonDown event.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);

			if (ApplicationButtonRectangle != null) {
				if (ApplicationButtonRectangle.Visibility == Visibility.Visible) {
					if (ApplicationButtonRectangle.IsMouseOver) {
						if (this.applicationButton != null) {
							if (this.applicationButton.IsAlive) ((ApplicationButton)this.applicationButton.Target).ProcessMouseDown(e, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates a list of items that will be added to the <see cref="ItemsControl"/>.
		/// </summary>
		/// <param name="items">The items to validate.</param>
		/// <exception cref="ArgumentException"><paramref name="items"/> contains an invalid item.</exception>
		protected override void OnValidateItems(IList items) {
			Type[] invalidItemTypes = new Type[]{
				typeof(ApplicationMenu),
				typeof(ButtonGroup),
				typeof(ContextualTabGroup),
				typeof(Group),
				typeof(Menu),
				typeof(Ribbon),
				typeof(RowPanel),
				typeof(StackPanel),
				typeof(Tab),
			};
			foreach (object item in items) {
				if (Array.IndexOf(invalidItemTypes, item.GetType()) != -1) throw new ArgumentException(ExceptionStrings.InvalidApplicationMenuItems);
			}
		}

	}
}
