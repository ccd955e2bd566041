namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	
	/// <summary>
	/// Represents the reason an <see cref="Primitives.IRibbonControl"/> execution is occurring.
	/// </summary>
	public enum ExecuteReason {
		
		/// <summary>
		/// Executed through mouse input.
		/// </summary>
		Mouse,

		/// <summary>
		/// Executed through keyboard input.
		/// </summary>
		Keyboard,

		/// <summary>
		/// Executed through a KeyTip.
		/// </summary>
		KeyTip,

		/// <summary>
		/// Executed because the control lost keyboard focus.
		/// </summary>
		LostKeyboardFocus,

		/// <summary>
		/// Executed for an unknown reason.
		/// </summary>
		Unknown,
	}
}
