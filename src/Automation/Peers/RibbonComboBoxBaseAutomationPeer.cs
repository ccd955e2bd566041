using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using CoreControls = System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers
{

	/// <summary>
	/// Represents a base user interface (UI) item that is part of the UI Automation tree and exposes appropriate control type and control pattern information to UI Automation clients.
	/// </summary>
	public class RibbonComboBoxBaseAutomationPeer : ComboBoxAutomationPeer, IValueProvider
	{

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonComboBoxBaseAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The owner.</param>
		public RibbonComboBoxBaseAutomationPeer(ComboBoxBase owner)
			: base(owner)
		{
		}
		#endregion

		#region IValueProvider Interface Implementation

		/// <summary>
		/// Sets the value of a control.
		/// </summary>
		/// <param name="value">The value to set. The provider is responsible for converting the value to the appropriate data type.</param>
		/// <exception cref="ElementNotEnabledException">Occurs if the control is disabled.</exception>
		/// <exception cref="ArgumentNullException">Occurs if the value is null.</exception>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IValueProvider.SetValue(string value)
		{
			var comboBox = (ComboBoxBase)Owner;
			if (!IsEnabled())
				throw new ElementNotEnabledException();
			else if (comboBox.IsReadOnly)
				throw new ElementNotEnabledException();
			else if (value == null)
				throw new ArgumentNullException("value");
			else
				comboBox.SetText(value);
		}
		#endregion

		#region Member Overrides

		/// <summary>
		/// Gets the automation identifier for the element associated with this <see cref="RibbonComboBoxBaseAutomationPeer"/>.
		/// </summary>
		/// <returns>The automation identifier for the element associated with this <see cref="RibbonComboBoxBaseAutomationPeer"/>, or String.Empty if there is no automation identifier.</returns>
		protected override string GetAutomationIdCore()
		{
			var automationId = base.GetAutomationIdCore();
			if (!String.IsNullOrEmpty(automationId))
				return automationId;

			var command = (Owner as ICommandSource) != null ? ((ICommandSource)Owner).Command as RoutedCommand : null;
			if (command != null)
			{
				var commandName = command.Name;
				if (!String.IsNullOrEmpty(commandName))
					return commandName;
			}

			return automationId ?? String.Empty;
		}

		/// <summary>
		/// Gets the class name for this <see cref="RibbonComboBoxBaseAutomationPeer"/>.
		/// </summary>
		/// <returns>A string that contains the control type.</returns>
		protected override string GetClassNameCore()
		{
			return Owner.GetType().Name;
		}

		/// <summary>
		/// Gets the control name for this <see cref="RibbonComboBoxBaseAutomationPeer"/>.
		/// </summary>
		/// <returns>The control name for this <see cref="RibbonComboBoxBaseAutomationPeer"/>.</returns>
		protected override string GetNameCore()
		{
			var automationName = base.GetNameCore();
			var ribbonControl = Owner as IRibbonControl;
			if (String.IsNullOrEmpty(automationName))
			{
				if (ribbonControl != null)
				{
					if (ribbonControl.Label != null)
						return ribbonControl.Label;
				}
			}

			// Override the UI Automation Name with the Command text if set
			var command = (Owner as ICommandSource) != null ? ((ICommandSource)Owner).Command as RoutedUICommand : null;
			if (command != null)
			{
				var commandText = command.Text;
				if (!String.IsNullOrEmpty(commandText))
					return commandText;
			}

			return automationName;
		}
		#endregion

	} //class RibbonComboBoxBaseAutomationPeer

}
