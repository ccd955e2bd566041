namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Represents different control types common to most ribbons.
	/// </summary>
	public enum CommonControlType {
		Other,
		Button,
		CheckBox,
		ComboBox,
		Group,
		PopupButton,
		RadioButton,
		SplitButton,
		TextBox,
	}
}
