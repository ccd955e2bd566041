using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a ribbon button that opens its <see cref="PopupButtonBase.PopupContent"/> in a popup when clicked.
	/// </summary>
	public class PopupButton : PopupButtonBase {

		/// <summary>
		/// Initializes the <see cref="PopupButton"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PopupButton() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(typeof(PopupButton)));

			// The popup opens on the press, and opening it keeps the containing menus open
			ClickModeProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(ClickMode.Press));
			StaysOpenOnClickProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(true));

			// Override CanCloneToQuickAccessToolBar; the ribbon's own popup buttons (application, filter and QAT buttons) turn it off again
			UI.CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(PopupButton), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.PreviewClick"/> event, and then opens the popup if it was closed or closes it if it was open.
		/// </summary>
		/// <param name="e">An <see cref="ExecuteRoutedEventArgs"/> that contains the event data.</param>
		protected override void OnPreviewClick(ExecuteRoutedEventArgs e) {
			// Decided before the event, whose handlers may close the popup
			bool openPopup = !this.IsPopupOpen;
			base.OnPreviewClick(e);
			((IPopupAnchor)this).PopupOpenedWithMouse = (e.Reason == ExecuteReason.Mouse);
			this.IsPopupOpen = openPopup;
		}

		/// <summary>
		/// Opens the popup when the key tip of the button is accessed.
		/// </summary>
		/// <param name="keyTipAccessText">The key tip access text.</param>
		/// <returns><c>false</c>, so that the key tips of the popup content are shown.</returns>
		protected override bool OnKeyTipAccessed(string keyTipAccessText) {
			this.Focus();
			((IPopupAnchor)this).PopupOpenedWithMouse = false;
			this.IsPopupOpen = true;
			return false;
		}
	}
}
