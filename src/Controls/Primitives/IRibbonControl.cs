namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
	using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

	/// <summary>
	/// Defines the methods that allow several Ribbon controls to work together.
	/// </summary>
	internal interface IRibbonControl : ICommandSource {
		/// <summary>
		/// Gets a value indicating whether the command state may be updated while the control is hidden.
		/// </summary>
		bool CanUpdateCanExecuteWhenHidden { get; }

		/// <summary>
		/// Coerces a value used by dependency properties.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> instance.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>
		/// The coerced value.
		/// </returns>
		/// <remarks>
		/// Inheritors should call the base class method with the value to ensure proper coercion.
		/// </remarks>
		object CoerceCommandParameter(DependencyObject obj, object value);

		/// <summary>
		/// Causes a new coercion of base value sources for a specified dependency property. 
		/// </summary>
		/// <param name="property">The <see cref="DependencyProperty"/> that should be coerced.</param>
		void CoerceValue(DependencyProperty property);

		/// <summary>
		/// Gets or sets the <see cref="ICommand"/> method to be called when
		/// the event CanExecuteChanged is raised
		/// </summary>
		EventHandler CommandCanExecuteHandler { get; set; }

		/// <summary>
		/// Gets the flag manager for the control.
		/// </summary>
		QuaneniaSoftware.Windows.Controls.Ribbon.UI.RibbonControlService.RibbonControlFlagManager Flags {
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control has image.
		/// </summary>
		bool HasImage { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the control has content.
		/// </summary>
		bool HasLabel { get; set; }

		/// <summary>
		/// Gets or sets an <see cref="ImageSource"/> representative for the control at the large variant size.
		/// </summary>
		ImageSource ImageSourceLarge { get; set; }

		/// <summary>
		/// Gets or sets an <see cref="ImageSource"/> representative for the control at the small variant size.
		/// </summary>
		ImageSource ImageSourceSmall { get; set; }

		/// <summary>
		/// Gets a value indicating whether the <see cref="T:System.Windows.UIElement"/> is rendered.
		/// </summary>
		/// <value>
		/// <c>true</c> if the control is rendered; otherwise, <c>false</c>.
		/// </value>
		bool IsVisible { get; }

		/// <summary>
		/// Gets or sets the content label.
		/// </summary>
		string Label { get; set; }

		/// <summary>
		/// Called when the command raises its CanExecuteChanged event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		void OnCommandCanExecuteChanged(object sender, EventArgs e);

		/// <summary>
		/// Called when the command has changed.
		/// </summary>
		/// <param name="oldCommand">The old command.</param>
		/// <param name="newCommand">The new command.</param>
		void OnCommandChanged(ICommand oldCommand, ICommand newCommand);

		/// <summary>
		/// Called when a key tip of the control is accessed.
		/// </summary>
		/// <param name="keyTipAccessText">The key tip access text.</param>
		/// <returns><c>true</c> if key tip mode is to be left; otherwise, <c>false</c>.</returns>
		bool OnKeyTipAccessed(string keyTipAccessText);

		/// <summary>
		/// Called when a property of the providing source has changed.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event data.</param>
		void OnProvidingSourcePropertyChanged(object sender, PropertyChangedEventArgs e);

		/// <summary>
		/// Gets or sets the description to be displayed in the area reserved for the description in the screen tip.
		/// </summary>
		object ScreenTipDescription { get; set; }

		/// <summary>
		/// Gets or sets the content to be displayed in the footer area of the screen tip.
		/// </summary>
		object ScreenTipFooter { get; set; }

		/// <summary>
		/// Gets or sets the content to be displayed in the area reserved for the header in the screen tip.
		/// </summary>
		object ScreenTipHeader { get; set; }

		/// <summary>
		/// Gets or sets a <see cref="Uri"/> to use with the F1 key.
		/// </summary>
		Uri ScreenTipHelpUri { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="T:ImageSource"/> to be displayed in the area reserved for the image in the screen tip.
		/// </summary>
		ImageSource ScreenTipImageSource { get; set; }

		/// <summary>
		/// Updates the command states.
		/// </summary>
		void UpdateCanExecute();
	}
}
