// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for a cancelable routed event.
	/// </summary>
	public class CancelRoutedEventArgs : RoutedEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance.</param>
		/// <param name="source">The source of the event.</param>
		public CancelRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) {}

		/// <summary>
		/// Gets or sets whether the event should be canceled.
		/// </summary>
		/// <value><see langword="true"/> if the event should be canceled; otherwise, <see langword="false"/>.</value>
		public bool Cancel { get; set; }

	}
}
