namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {
	using System;
	using System.ComponentModel;
	using System.Windows.Media;

	/// <summary>
	/// Defines the user interface information that a command provides to ribbon controls.
	/// </summary>
	public interface IRibbonCommandUIProvider : INotifyPropertyChanged {

		/// <summary>
		/// Gets the image shown at the large variant size.
		/// </summary>
		ImageSource ImageSourceLarge { get; }

		/// <summary>
		/// Gets the image shown at the small variant size.
		/// </summary>
		ImageSource ImageSourceSmall { get; }

		/// <summary>
		/// Gets the key tip access text.
		/// </summary>
		string KeyTipAccessText { get; }

		/// <summary>
		/// Gets the label.
		/// </summary>
		string Label { get; }

		/// <summary>
		/// Gets the screen tip description.
		/// </summary>
		object ScreenTipDescription { get; }

		/// <summary>
		/// Gets the screen tip footer.
		/// </summary>
		object ScreenTipFooter { get; }

		/// <summary>
		/// Gets the screen tip header.
		/// </summary>
		object ScreenTipHeader { get; }

		/// <summary>
		/// Gets or sets a <see cref="Uri"/> to use with the F1 key.
		/// </summary>
		Uri ScreenTipHelpUri { get; set; }

		/// <summary>
		/// Gets the screen tip image.
		/// </summary>
		ImageSource ScreenTipImageSource { get; }
	}
}
