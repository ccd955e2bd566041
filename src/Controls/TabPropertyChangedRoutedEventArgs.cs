using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Provides data about a dependency property changed event on a <see cref="Tab"/>.
	/// </summary>
	public class TabPropertyChangedRoutedEventArgs : RoutedEventArgs {

		private Tab oldValue;
		private Tab newValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="TabPropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The event associated with this instance.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public TabPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, Tab oldValue, Tab newValue) : base(routedEvent) {
			this.oldValue = oldValue;
			this.newValue = newValue;
		}

		/// <summary>
		/// Gets the old value.
		/// </summary>
		/// <value>The old value.</value>
		public Tab OldValue {
			get { return this.oldValue; }
		}

		/// <summary>
		/// Gets the new value.
		/// </summary>
		/// <value>The new value.</value>
		public Tab NewValue {
			get { return this.newValue; }
		}

	}

}
