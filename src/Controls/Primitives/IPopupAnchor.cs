using System.Windows;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Defines the members of an element whose popup is opened and closed by the <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.UI.PopupControlService"/>.
	/// </summary>
	internal interface IPopupAnchor : IInputElement {
		/// <summary>
		/// Gets or sets whether the next release of the left mouse button outside the popup is ignored.
		/// </summary>
		bool IgnoreNextLeftRelease { get; set; }

		/// <summary>
		/// Gets or sets whether the next release of the right mouse button outside the popup is ignored.
		/// </summary>
		bool IgnoreNextRightRelease { get; set; }

		/// <summary>
		/// Gets or sets whether the popup is open.
		/// </summary>
		bool IsPopupOpen { get; set; }

		/// <summary>
		/// Gets or sets why the popup was last closed.
		/// </summary>
		PopupCloseReason LastCloseReason { get; set; }

		/// <summary>
		/// Called after the popup has closed.
		/// </summary>
		void OnPopupClosed();

		/// <summary>
		/// Called after the popup has opened.
		/// </summary>
		void OnPopupOpened();

		/// <summary>
		/// Called before the popup opens.
		/// </summary>
		/// <returns><c>true</c> if the popup may open; otherwise, <c>false</c>.</returns>
		bool OnPopupOpening();

		/// <summary>
		/// Gets the <see cref="System.Windows.Controls.Primitives.Popup"/>.
		/// </summary>
		Popup Popup { get; }

		/// <summary>
		/// Gets or sets whether the popup was opened with the mouse.
		/// </summary>
		bool PopupOpenedWithMouse { get; set; }

		/// <summary>
		/// Gets the <see cref="Thumb"/> that resizes the popup, if any.
		/// </summary>
		Thumb ResizeGrip { get; }
	}
}
