namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {

	/// <summary>
	/// Defines a command parameter that carries a checked state.
	/// </summary>
	public interface ICheckableCommandParameter {

		/// <summary>
		/// Gets or sets a value indicating whether the parameter has been handled.
		/// </summary>
		bool Handled { get; set; }

		/// <summary>
		/// Gets or sets the checked state.
		/// </summary>
		bool? IsChecked { get; set; }

		/// <summary>
		/// Gets or sets custom data.
		/// </summary>
		object Tag { get; set; }
	}
}
