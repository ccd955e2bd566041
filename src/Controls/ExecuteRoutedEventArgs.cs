using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>Represents a routed event if it was triggered by the <see cref="ICommand.Execute"/> method of the associated command.</summary>
	public class ExecuteRoutedEventArgs : RoutedEventArgs {
		private ExecuteReason reason;

		/// <summary>Initializes a new instance of the <see cref="ExecuteRoutedEventArgs"/> class.</summary>
		/// <param name="reason">The <see cref="ExecuteReason"/>.</param>
		public ExecuteRoutedEventArgs(ExecuteReason reason) {
			this.reason = reason;
		}

		/// <summary>Gets or sets the <see cref="ExecuteReason"/>.</summary>
		public ExecuteReason Reason {
			get { return this.reason; }
			set { this.reason = value; }
		}

	}
}
