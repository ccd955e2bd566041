namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {
	using System;

	/// <summary>
	/// Defines a command parameter that carries a value.
	/// </summary>
	public interface IValueCommandParameter {

		/// <summary>
		/// Gets or sets the action to perform with the value.
		/// </summary>
		ValueCommandParameterAction Action { get; set; }

		/// <summary>
		/// Gets or sets the exception raised while converting the value.
		/// </summary>
		Exception ConversionException { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the parameter has been handled.
		/// </summary>
		bool Handled { get; set; }

		/// <summary>
		/// Gets or sets the preview value.
		/// </summary>
		object PreviewValue { get; set; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Gets or sets the updated value.
		/// </summary>
		object UpdatedValue { get; set; }
	}
}
