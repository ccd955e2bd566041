namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {

	/// <summary>
	/// Represents an action for a value command parameter.
	/// </summary>
	public enum ValueCommandParameterAction {
		
		/// <summary>
		/// The value should be commited (for example, the value of a spinner should be finalized and incremented).
		/// </summary>
		Commit,

		/// <summary>
		/// The provided value should be temporarily previewed (for example, the hex value of a color).
		/// </summary>
		Preview,

		/// <summary>
		/// Any preview will be cancelled and the value will be restored.
		/// </summary>
		CancelPreview,
	}
}
