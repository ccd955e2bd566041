namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	
	/// <summary>
	/// Represents the reason that a popup was closed.
	/// </summary>
	public enum PopupCloseReason {
		
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// The popup was closed because the control was clicked.
		/// </summary>
		ControlClick,

		/// <summary>
		/// The popup was closed because mouse input clicked through onto another control.
		/// </summary>
		ClickThrough,

		/// <summary>
		/// The popup was closed because the escape key was pressed.
		/// </summary>
		EscapeKeyPressed,

		/// <summary>
		/// The popup was closed because the <c>IsPopupOpen</c> property changed.
		/// </summary>
		IsPopupOpenChanged,

		/// <summary>
		/// The popup was closed because keyboard focus was lost.
		/// </summary>
		LostKeyboardFocusWithin,

		/// <summary>
		/// The popup was closed because mouse capture was lost.
		/// </summary>
		LostMouseCapture,

		/// <summary>
		/// The popup was closed because another popup was opened.
		/// </summary>
		OtherPopupOpened,

		/// <summary>
		/// The popup was closed because the system menu key was pressed.
		/// </summary>
		SystemMenuKeyPressed,
	}
}
