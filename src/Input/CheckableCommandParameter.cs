using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {

	/// <summary>
	/// Represents a generic <see cref="ICheckableCommandParameter"/>.
	/// </summary>
	public class CheckableCommandParameter : DependencyObject, ICheckableCommandParameter {
		
		/// <summary>
		/// Identifies the <see cref="Handled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HandledProperty = DependencyProperty.Register(
			"Handled",
			typeof(bool),
			typeof(CheckableCommandParameter),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="IsChecked"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
			"IsChecked",
			typeof(bool?),
			typeof(CheckableCommandParameter),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="Tag"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TagProperty = DependencyProperty.Register(
			"Tag",
			typeof(object),
			typeof(CheckableCommandParameter),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Gets or sets a value indicating whether the command has already been handled.
		/// </summary>
		/// <value><c>true</c> if the command has already been handled; otherwise, <c>false</c>.</value>
		public bool Handled {
			get { return (bool)GetValue(HandledProperty); }
			set { SetValue(HandledProperty, value); }
		}

		/// <summary>
		/// Gets or sets a nullable value that indicates whether the command is checked.
		/// </summary>
		/// <value>
		/// A nullable <see cref="Boolean"/> value that indicates whether the command is checked.
		/// </value>
		public bool? IsChecked {
			get { return (bool?)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}

		/// <summary>
		/// Gets or sets a context value for the <see cref="CheckableCommandParameter"/>.
		/// </summary>
		/// <value>A context value for the <see cref="CheckableCommandParameter"/>.</value>
		public object Tag {
			get { return GetValue(TagProperty); }
			set { SetValue(TagProperty, value); }
		}

	}
}
