using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using QuaneniaSoftware;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	// Represents a radio button that can perform an action when clicked and is supported by the Ribbon framework.
	public class RadioButton : Primitives.ButtonBase {

		private object checkableCommandParameter;
		
		/// <summary>
		/// Identifies the IsThreeState dependency property.
		/// </summary>
		public static readonly DependencyProperty IsThreeStateProperty = DependencyProperty.Register("IsThreeState", typeof(bool), typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RadioButton), new FrameworkPropertyMetadata(false));

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static RadioButton() {

			// Override the default style key property
			DefaultStyleKeyProperty.OverrideMetadata(typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RadioButton), new FrameworkPropertyMetadata(typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RadioButton)));
			
			// Override CanCloneToQuickAccessToolBar
			UI.CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RadioButton), new FrameworkPropertyMetadata(true));

			// Disable KeyboardNavigation.AcceptsReturn
			KeyboardNavigation.AcceptsReturnProperty.OverrideMetadata(typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RadioButton), new FrameworkPropertyMetadata(false));

		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RadioButton"/> class.
		/// </summary>
		public RadioButton() {}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="RadioButton"/> class with the specified <see cref="ICommand"/>.
		/// </summary>
		/// <param name="command">An <see cref="ICommand"/> to execute when clicked.</param>
		public RadioButton(ICommand command) : this() { this.Command = command; }
		
		/// <summary>
		/// Updates the style.
		/// </summary>
		private void UpdateStyle() {
			// Styles are only applied at design-time
			if (!DesignerProperties.GetIsInDesignMode(this))
				return;

			switch (Context) {
				case ControlContext.MenuItem:
					// Bind style to size
					Ribbon.BindToAncestorUIElement(this, FrameworkElement.StyleProperty, this.FindResource(new ComponentResourceKey(typeof(Ribbon), 
						(this.VariantSize == VariantSize.Large ? "PopupMenuItemButtonStyle" : "PopupMenuItemButtonStyle"))));
					break;
				default:
					// Clear the binding
					BindingOperations.ClearBinding(this, FrameworkElement.StyleProperty);
					break;
			}
		}
		
		/// <summary>
		/// When overridden, coerces the specified command parameter into a value that is valid for the <see cref="ICommand"/>.
		/// </summary>
		/// <param name="obj">The object on which the property resides.</param>
		/// <param name="value">The value to coerce.</param>
		protected override object CoerceCommandParameter(DependencyObject obj, object value) {
			if ((value == null) && (this.Command != null)) {
				if (checkableCommandParameter == null)
					checkableCommandParameter = new CheckableCommandParameter();
				return checkableCommandParameter;
			}
			return value;
		}
		
		/// <summary>
		/// Gets whether the control is in a third, indeterminate state.
		/// </summary>
		public bool IsThreeState {
			get { return (bool)this.GetValue(IsThreeStateProperty); }
			set { this.SetValue(IsThreeStateProperty, value); }
		}

		/// <summary>
		/// Handles the click event.
		/// </summary>
		/// <param name="e">An <see cref="ExecuteRoutedEventArgs"/> that contains the event data.</param>
		protected override void OnClick(ExecuteRoutedEventArgs e) {
			this.OnToggle();
			base.OnClick(e);
		}

		/// <summary>
		/// Occurs when the control context changes.
		/// </summary>
		/// <param name="oldContext">The control's associated <see cref="ControlContext"/> prior to the change.</param>
		/// <param name="newContext">The control's associated <see cref="ControlContext"/> following the change.</param>
		protected override void OnContextChanged(ControlContext oldContext, ControlContext newContext) {
			base.OnContextChanged(oldContext, newContext);
			this.UpdateStyle();
		}

		/// <summary>
		/// Handles when the object is accessed by a key tip.
		/// </summary>
		/// <param name="keyTipAccessText">The key tip access text.</param>
		/// <returns>
		/// A <see cref="Boolean"/> value indicating whether the metadata has been updated and the focus should be returned
		/// within an existing key tip access context.
		/// </returns>
		protected override bool OnKeyTipAccessed(string keyTipAccessText) {
			this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.KeyTip));
			return true;
		}

		/// <summary>
		/// Handles the check event.
		/// </summary>
		protected internal virtual void OnToggle() {
			
			// Update IsChecked: a checked radio button stays checked
			if (!this.IsChecked.GetValueOrDefault())
				this.IsChecked = this.IsChecked.HasValue;
		}

		/// <summary>
		/// Occurs when the variant size changes.
		/// </summary>
		/// <param name="oldVariantSize">The control's associated <see cref="VariantSize"/> prior to the change.</param>
		/// <param name="newVariantSize">The control's associated <see cref="VariantSize"/> following the change.</param>
		protected override void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {
			base.OnVariantSizeChanged(oldVariantSize, newVariantSize);
			this.UpdateStyle();
		}
		
	}

}
