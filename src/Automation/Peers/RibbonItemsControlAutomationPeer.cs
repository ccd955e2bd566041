using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using CoreControls = System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers
{
	/// <summary>
	/// Provides <see cref="ItemAutomationPeer"/> implementations for the <see cref="Ribbon"/>.
	/// </summary>
	public class RibbonItemsControlAutomationPeer : ItemsControlAutomationPeer
	{

		private AutomationControlType controlType;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonItemsControlAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The owning element that is associated with this <see cref="ItemsControlAutomationPeer"/>.</param>
		public RibbonItemsControlAutomationPeer(ItemsControl owner)
			: this(owner, AutomationControlType.Custom)
		{
		}
		internal RibbonItemsControlAutomationPeer(ItemsControl owner, AutomationControlType controlType)
			: base(owner)
		{
			this.controlType = controlType;
		}

		/// <summary>
		/// Creates an <see cref="ItemAutomationPeer"/> by using the specified data item.
		/// </summary>
		/// <param name="item">The data item to create the <see cref="ItemAutomationPeer "/> for.</param>
		/// <returns>Returns an <see cref="ItemAutomationPeer"/>.</returns>
		protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
		{
			return new RibbonItemAutomationPeer(item, this);
		}

		/// <summary>
		/// Gets the control type that has been set for this <see cref="RibbonItemsControlAutomationPeer"/>.
		/// </summary>
		/// <returns>The control type.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore()
		{
			return controlType;
		}

		/// <summary>
		/// Gets the automation identifier for the element associated with this <see cref="RibbonItemsControlAutomationPeer"/>.
		/// </summary>
		/// <returns>The automation identifier for the element associated with this <see cref="RibbonItemsControlAutomationPeer"/>, or String.Empty if there is no automation identifier.</returns>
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
		/// Gets the class name for this <see cref="RibbonItemsControlAutomationPeer"/>.
		/// </summary>
		/// <returns>A string that contains the class name of the owner.</returns>
		protected override string GetClassNameCore()
		{
			return Owner.GetType().Name;
		}

		/// <summary>
		/// Gets the control name for this <see cref="RibbonItemsControlAutomationPeer"/>.
		/// </summary>
		/// <returns>The control name for this <see cref="RibbonItemsControlAutomationPeer"/>.</returns>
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

	} //class RibbonItemsControlAutomationPeer

}
