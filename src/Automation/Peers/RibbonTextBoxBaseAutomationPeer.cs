using System;
using System.Windows;
using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers {

	/// <summary>
	/// Exposes <see cref="TextBoxBase"/> types to UI Automation.
	/// </summary>
	public class RibbonTextBoxBaseAutomationPeer : TextBoxAutomationPeer, System.Windows.Automation.Provider.IValueProvider {

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonTextBoxBaseAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="TextBoxBase"/> that is associated with this <see cref="RibbonTextBoxBaseAutomationPeer"/>.</param>
		public RibbonTextBoxBaseAutomationPeer(TextBoxBase owner)
			: base(owner) {
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void System.Windows.Automation.Provider.IValueProvider.SetValue(string value) {
			if (!this.IsEnabled()) throw new System.Windows.Automation.ElementNotEnabledException();

			TextBoxBase owner = (TextBoxBase)this.Owner;
			if (owner.IsReadOnly) throw new System.Windows.Automation.ElementNotEnabledException();

			if (value == null) throw new ArgumentNullException("value");

			owner.SetText(value);
		}

		/// <summary>
		/// Gets the control's automation ID.
		/// </summary>
		/// <returns>The control's automation ID.</returns>
		protected override string GetAutomationIdCore() {
			// Try AutomationId, then Command name
			string result = base.GetAutomationIdCore();
			if ((!string.IsNullOrEmpty(result)) && (result != string.Empty)) return result;

			if (this.Owner is System.Windows.Input.ICommandSource) {
				System.Windows.Input.RoutedCommand command = ((System.Windows.Input.ICommandSource)this.Owner).Command as System.Windows.Input.RoutedCommand;
				if (command != null) {
					string commandName = command.Name;
					if (!string.IsNullOrEmpty(commandName)) return commandName;
				}
			}

			return result ?? string.Empty;
		}

		/// <summary>
		/// Gets the control's class name.
		/// </summary>
		/// <returns>The control's class name.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

		/// <summary>
		/// Gets the control's name.
		/// </summary>
		/// <returns>The control's name.</returns>
		protected override string GetNameCore() {
			string result = base.GetNameCore();
			IRibbonControl ribbonControl = this.Owner as IRibbonControl;

			// If there is no name, try Label
			if ((string.IsNullOrEmpty(result)) && (ribbonControl != null)) {
				if (ribbonControl.Label != null) return ribbonControl.Label;
			}

			// Command value takes priority over the base name
			if (this.Owner is System.Windows.Input.ICommandSource) {
				System.Windows.Input.RoutedUICommand command = ((System.Windows.Input.ICommandSource)this.Owner).Command as System.Windows.Input.RoutedUICommand;
				if (command != null) {
					string commandText = command.Text;
					if (!string.IsNullOrEmpty(commandText)) result = commandText;
				}
			}

			return result;
		}

	}

}
