using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers {
	/// <summary>
	/// Exposes <see cref="UIElement"/> types to UI Automation with custom automation behavior for Ribbon controls.
	/// </summary>
	public class RibbonControlAutomationPeer : FrameworkElementAutomationPeer, System.Windows.Automation.Provider.IExpandCollapseProvider, System.Windows.Automation.Provider.IInvokeProvider, System.Windows.Automation.Provider.IToggleProvider {

		private System.Windows.Automation.Peers.AutomationControlType controlType;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonControlAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="FrameworkElement"/> that is associated with this <see cref="RibbonControlAutomationPeer"/>.</param>
		public RibbonControlAutomationPeer(FrameworkElement owner)
			: this(owner, System.Windows.Automation.Peers.AutomationControlType.Custom) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonControlAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="FrameworkElement"/> that is associated with this <see cref="RibbonControlAutomationPeer"/>.</param>
		/// <param name="controlType">The type of control.</param>
		internal RibbonControlAutomationPeer(FrameworkElement owner, System.Windows.Automation.Peers.AutomationControlType controlType)
			: base(owner) {
			this.controlType = controlType;
		}

		/// <summary>
		/// Converts a nullable checked value to a toggle state.
		/// </summary>
		private static System.Windows.Automation.ToggleState GetState(bool? value) {
			if (value.GetValueOrDefault()) return System.Windows.Automation.ToggleState.On;
			if (value.HasValue) return System.Windows.Automation.ToggleState.Off;
			return System.Windows.Automation.ToggleState.Indeterminate;
		}

		/// <summary>
		/// Hides all nodes, controls, and content that are descendants of the control, as appropriate.
		/// </summary>
		public void Collapse() {
			if (!this.IsEnabled()) throw new System.Windows.Automation.ElementNotEnabledException();

			PopupButton popupButton = this.Owner as PopupButton;
			if (popupButton != null) {
				popupButton.IsPopupOpen = false;
				return;
			}

			SplitButton splitButton = this.Owner as SplitButton;
			if (splitButton != null) {
				if (!splitButton.IsPopupButtonEnabled) throw new System.Windows.Automation.ElementNotEnabledException();
				splitButton.IsPopupOpen = false;
				return;
			}
		}

		/// <summary>
		/// Displays all child nodes, controls, or content of the control.
		/// </summary>
		public void Expand() {
			if (!this.IsEnabled()) throw new System.Windows.Automation.ElementNotEnabledException();

			PopupButton popupButton = this.Owner as PopupButton;
			if (popupButton != null) {
				popupButton.IsPopupOpen = true;
				return;
			}

			SplitButton splitButton = this.Owner as SplitButton;
			if (splitButton != null) {
				if (!splitButton.IsPopupButtonEnabled) throw new System.Windows.Automation.ElementNotEnabledException();
				splitButton.IsPopupOpen = true;
				return;
			}
		}

		/// <summary>
		/// Gets the current UI Automation expand-collapse state of an element.
		/// </summary>
		/// <returns>The expand-collapse state of the element.</returns>
		public ExpandCollapseState ExpandCollapseState {
			get {
				PopupButton popupButton = this.Owner as PopupButton;
				if (popupButton != null) return popupButton.IsPopupOpen ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;

				SplitButton splitButton = this.Owner as SplitButton;
				if (splitButton != null) return splitButton.IsPopupOpen ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;

				return ExpandCollapseState.Collapsed;
			}
		}

		/// <summary>
		/// Invokes the control.
		/// </summary>
		public void Invoke() {
			if (!this.IsEnabled()) throw new System.Windows.Automation.ElementNotEnabledException();

			QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ControlBase controlBase = this.Owner as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ControlBase;
			if (controlBase == null) return;
			controlBase.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Keyboard));
		}

		/// <summary>
		/// Cycles through the toggle states of a control.
		/// </summary>
		public void Toggle() {
			if (!this.IsEnabled()) throw new System.Windows.Automation.ElementNotEnabledException();

			QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase buttonBase = this.Owner as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase;
			if (buttonBase == null) return;
			buttonBase.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Keyboard));
		}

		/// <summary>
		/// Gets the toggle state of a control.
		/// </summary>
		public ToggleState ToggleState {
			get {
				QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase button = this.Owner as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase;
				if (button != null) {

					bool? isChecked = button.IsChecked;

					CheckBox checkBox = this.Owner as CheckBox;
					if (checkBox != null) {
						return GetState(isChecked);
					}

					RadioButton radioButton = this.Owner as RadioButton;
					if (radioButton != null) {
						return GetState(isChecked);
					}

					if (button.CommandParameter is ICheckableCommandParameter) {
						return GetState(isChecked);
					}
				}

				return ToggleState.Indeterminate;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseExpandCollapseChange(bool oldState, bool newState) {
			if (oldState != newState) {
				this.RaisePropertyChangedEvent(ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty, oldState ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed, newState ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseToggleChange(bool? oldState, bool? newState) {
			if ((oldState.GetValueOrDefault() != newState.GetValueOrDefault()) || (oldState.HasValue != newState.HasValue)) {
				this.RaisePropertyChangedEvent(TogglePatternIdentifiers.ToggleStateProperty, GetState(oldState), GetState(newState));
			}
		}

		/// <summary>
		/// Gets the control type for the element that is associated with the automation peer.
		/// </summary>
		/// <returns>The control type.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return this.controlType;
		}

		/// <summary>
		/// Gets the control's automation ID.
		/// </summary>
		/// <returns>The control's automation ID.</returns>
		protected override string GetAutomationIdCore() {
			// Try AutomationId, then Command name
			string result = base.GetAutomationIdCore();
			if ((!string.IsNullOrEmpty(result)) && (result != string.Empty)) return result;

			if (this.Owner is ICommandSource) {
				RoutedCommand command = ((ICommandSource)this.Owner).Command as RoutedCommand;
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
			if (this.Owner is ICommandSource) {
				RoutedUICommand command = ((ICommandSource)this.Owner).Command as RoutedUICommand;
				if (command != null) {
					string commandText = command.Text;
					if (!string.IsNullOrEmpty(commandText)) result = commandText;
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the control pattern for the specified pattern interface.
		/// </summary>
		/// <returns>The object that supports the specified pattern, or null, if unsupported.</returns>
		/// <param name="patternInterface">Specifies the pattern.</param>
		public override object GetPattern(PatternInterface patternInterface) {
			// Invoke
			if (patternInterface == PatternInterface.Invoke) return this;

			// Expand
			if (patternInterface == PatternInterface.ExpandCollapse) {

				// PopupButton
				if (this.Owner is QuaneniaSoftware.Windows.Controls.Ribbon.Controls.PopupButton) return this;

				// SplitButton
				if (this.Owner is QuaneniaSoftware.Windows.Controls.Ribbon.Controls.SplitButton) return this;
			}

			// Toggle
			if (patternInterface == PatternInterface.Toggle) {

				// CheckBox
				if (this.Owner is CheckBox) return this;

				// RadioButton
				if (this.Owner is RadioButton) return this;

				// ICheckableCommandParameter
				QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase button = this.Owner as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase;
				if ((button != null) && (button.CommandParameter is ICheckableCommandParameter)) return this;
			}

			// Default
			return base.GetPattern(patternInterface);
		}

	}

}
