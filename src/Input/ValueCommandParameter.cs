using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {

	/// <summary>
	/// Represents a generic <see cref="IValueCommandParameter"/>.
	/// </summary>
	public class ValueCommandParameter<T> : DependencyObject, IValueCommandParameter {
		
		/// <summary>
		/// Identifies the <see cref="Action"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly DependencyProperty ActionProperty = DependencyProperty.Register(
			"Action",
			typeof(ValueCommandParameterAction),
			typeof(ValueCommandParameter<T>),
			new FrameworkPropertyMetadata(ValueCommandParameterAction.Commit));
		
		/// <summary>
		/// Identifies the <see cref="ConversionException"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly DependencyProperty ConversionExceptionProperty = DependencyProperty.Register(
			"ConversionException",
			typeof(Exception),
			typeof(ValueCommandParameter<T>),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="Handled"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly DependencyProperty HandledProperty = DependencyProperty.Register(
			"Handled",
			typeof(bool),
			typeof(ValueCommandParameter<T>),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="PreviewValue"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly DependencyProperty PreviewValueProperty = DependencyProperty.Register(
			"PreviewValue",
			typeof(T),
			typeof(ValueCommandParameter<T>),
			new FrameworkPropertyMetadata(default(T)));

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value",
			typeof(T),
			typeof(ValueCommandParameter<T>),
			new FrameworkPropertyMetadata(default(T)));
									   
		/// <summary>
		/// Identifies the <see cref="UpdatedValue"/> dependency property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static readonly DependencyProperty UpdatedValueProperty = DependencyProperty.Register(
			"UpdatedValue",
			typeof(T),
			typeof(ValueCommandParameter<T>),
			new FrameworkPropertyMetadata(default(T)));
		
		/// <summary>
		/// Gets or sets the <see cref="ValueCommandParameterAction"/>.
		/// </summary>
		/// <value>The <see cref="ValueCommandParameterAction"/>.</value>
		public ValueCommandParameterAction Action {
			get { return (ValueCommandParameterAction)GetValue(ActionProperty); }
			set { SetValue(ActionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the conversion <see cref="Exception"/> that occurred or <c>null</c> if no exception has occurred.
		/// </summary>
		/// <value>
		/// The conversion <see cref="Exception"/> that occurred or <c>null</c> if no exception has occurred.
		/// </value>
		/// <remarks>Generally, the <see cref="ConversionException"/> is related to binding conversion but may also be related to direct parameter conversion.</remarks>
		public Exception ConversionException {
			get { return (Exception)GetValue(ConversionExceptionProperty); }
			set { SetValue(ConversionExceptionProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the command has already been handled.
		/// </summary>
		/// <value><c>true</c> if the command has already been handled; otherwise, <c>false</c>.</value>
		public bool Handled {
			get { return (bool)GetValue(HandledProperty); }
			set { SetValue(HandledProperty, value); }
		}

		/// <summary>
		/// Gets or sets the preview value.
		/// </summary>
		/// <value>The preview value.</value>
		public T PreviewValue {
			get { return (T)GetValue(PreviewValueProperty); }
			set { SetValue(PreviewValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public T Value {
			get { return (T)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the updated value.
		/// </summary>
		/// <value>The updated value.</value>
		public T UpdatedValue {
			get { return (T)GetValue(UpdatedValueProperty); }
			set { SetValue(UpdatedValueProperty, value); }
		}

		#region IValueCommandParameter Implementations
		
		/// <summary>
		/// Gets or sets the preview value.
		/// </summary>
		/// <value>The preview value.</value>
		/// <remarks>This member is a non-generic wrapper for its generic equivalent.</remarks>
		object IValueCommandParameter.PreviewValue {
			get { return this.PreviewValue; }
			set { this.PreviewValue = (T)value; }
		}
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		/// <remarks>This member is a non-generic wrapper for its generic equivalent.</remarks>
		object IValueCommandParameter.Value {
			get { return this.Value; }
			set { this.Value = (T)value; }
		}

		/// <summary>
		/// Gets or sets the updated value.
		/// </summary>
		/// <value>The updated value.</value>
		/// <remarks>This member is a non-generic wrapper for its generic equivalent.</remarks>
		object IValueCommandParameter.UpdatedValue {
			get { return this.UpdatedValue; }
			set { this.UpdatedValue = (T)value; }
		}

		#endregion

	}
	
	/// <summary>
	/// Represents an <see cref="IValueCommandParameter"/> that stores <see cref="Brush"/> values.
	/// </summary>
	public class BrushValueCommandParameter : ValueCommandParameter<Brush> {}
	
	/// <summary>
	/// Represents an <see cref="IValueCommandParameter"/> that stores string values.
	/// </summary>
	public class StringValueCommandParameter : ValueCommandParameter<string> {}

	/// <summary>
	/// Represents an <see cref="IValueCommandParameter"/> that stores <see cref="Double"/> values.
	/// </summary>
	public class DoubleValueCommandParameter : ValueCommandParameter<double> {}

	/// <summary>
	/// Represents an <see cref="IValueCommandParameter"/> that stores <see cref="FontFamily"/> values.
	/// </summary>
	public class FontFamilyValueCommandParameter : ValueCommandParameter<FontFamily> {}

	/// <summary>
	/// Represents an <see cref="IValueCommandParameter"/> that stores <see cref="Object"/> values.
	/// </summary>
	public class ObjectValueCommandParameter : ValueCommandParameter<object> {}

}
