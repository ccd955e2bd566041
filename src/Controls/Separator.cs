namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
	using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

	/// <summary>
	/// Represents a label that is used as a separator within a <see cref="System.Windows.Controls.MenuItem"/> or <see cref="ItemsControl"/>.
	/// </summary>
	public class Separator : ControlBase {

		/// <summary>
		/// Initializes static members of the <see cref="Separator"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Reviewed. Suppression is OK here.")]
		static Separator() {
			// Override the metadata for the dependency properties
			Control.IsTabStopProperty.OverrideMetadata(typeof(Separator), new FrameworkPropertyMetadata(false));
			UIElement.FocusableProperty.OverrideMetadata(typeof(Separator), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Separator), new FrameworkPropertyMetadata(typeof(Separator)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Separator"/> class.
		/// </summary>
		public Separator() {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="Separator"/> class.
		/// </summary>
		/// <param name="label">The label of the separator.</param>
		public Separator(string label) : this() {
			this.Label = label;
		}

		/// <summary>
		/// Updates the style if applicable.
		/// </summary>
		private void SetStyleIfApplicable() {
			// Designer fails if the appropriate default style isn't found (no lookless style)
			if (!DesignerProperties.GetIsInDesignMode(this))
				return;

			// Set the style based on the context
			ControlContext context = this.Context;
			if (context == ControlContext.None)
				Ribbon.BindToAncestorUIElement(this, FrameworkElement.StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), (this.VariantSize == VariantSize.Large ? "InCoreSeparatorListItem_Large" : "InCoreSeparatorListItem_Small"))));
			else if (context == ControlContext.MenuItem)
				Ribbon.BindToAncestorUIElement(this, FrameworkElement.StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), (this.VariantSize == VariantSize.Large ? "InCoreSeparatorMenuItem_Large" : "InCoreSeparatorMenuItem_Small"))));
			else {
				// Don't force a style
				if (this.VariantSize == VariantSize.Large)
					Ribbon.BindToAncestorUIElement(this, FrameworkElement.StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), "InCoreSeparatorDefault_Large")));
				else
					BindingOperations.ClearBinding(this, FrameworkElement.StyleProperty);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="Separator"/> is the first item in its parent.
		/// </summary>
		/// <value>
		/// <c>true</c> if this <see cref="Separator"/> is the first item in its parent; otherwise, <c>false</c>.
		/// </value>
		public bool IsFirstItem {
			get {
				ItemsControl itemsControl = (this.Parent as ItemsControl);
				if ((itemsControl != null) && (itemsControl.Items.Count > 0)) {
					object item = itemsControl.ItemContainerGenerator.ItemFromContainer(this);
					if (item != null)
						return (itemsControl.Items[0] == this);
				}
				return false;
			}
		}

		/// <summary>
		/// Called when the <see cref="ControlBase.Context"/> property has changed.
		/// </summary>
		/// <param name="oldContext">The old context.</param>
		/// <param name="newContext">The new context.</param>
		protected override void OnContextChanged(ControlContext oldContext, ControlContext newContext) {
			// Call the base class
			base.OnContextChanged(oldContext, newContext);

			// Set the style if applicable
			this.SetStyleIfApplicable();
		}

		/// <summary>
		/// Creates and returns an instance of <see cref="AutomationPeer"/> appropriate to this <see cref="Separator"/>.
		/// </summary>
		/// <returns>An instance of <see cref="AutomationPeer"/> appropriate to this <see cref="Separator"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this, AutomationControlType.Separator);
		}

		/// <summary>
		/// Raises the <see cref="ScreenTipService.ScreenTipOpeningEvent"/> routed event.
		/// </summary>
		/// <param name="e">The <see cref="RoutedEventArgs"/> associated with the event.</param>
		protected override void OnScreenTipOpening(RoutedEventArgs e) {
			// Always handle to prevent the top container from raising the event
			e.Handled = true;
		}

		/// <summary>
		/// Called when the value of the <see cref="ControlBase.VariantSize"/> property changes.
		/// </summary>
		/// <param name="oldVariantSize">The old variant size.</param>
		/// <param name="newVariantSize">The new variant size.</param>
		protected override void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {
			// Call the base class
			base.OnVariantSizeChanged(oldVariantSize, newVariantSize);

			// Set the style if applicable
			this.SetStyleIfApplicable();
		}
	}
}
