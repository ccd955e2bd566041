using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a menu of ribbon controls, which it shows in the <see cref="ControlContext.MenuItem"/> context and highlights under the mouse or keyboard focus.
	/// </summary>
	public class Menu : ItemsControl {

		/// <summary>Identifies the CanUnhighlightWhenFocused attached dependency property, which tells whether a menu item that has the keyboard focus loses its highlight when the mouse leaves it.</summary>
		public static readonly DependencyProperty CanUnhighlightWhenFocusedProperty = DependencyProperty.RegisterAttached("CanUnhighlightWhenFocused", typeof(bool), typeof(Menu), new FrameworkPropertyMetadata(true));

		/// <summary>Identifies the IsMenuItemInputGestureTextVisible attached dependency property, which tells the menu items within an element whether to show the input gesture text of their commands.</summary>
		public static readonly DependencyProperty IsMenuItemInputGestureTextVisibleProperty = DependencyProperty.RegisterAttached("IsMenuItemInputGestureTextVisible", typeof(bool), typeof(Menu), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

		private UIElement currentSelection;

		/// <summary>
		/// Initializes the <see cref="Menu"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static Menu() {
			// The items take the focus, not the menu
			UIElement.FocusableProperty.OverrideMetadata(typeof(Menu), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Gets the item container that is highlighted.
		/// </summary>
		internal UIElement CurrentSelection {
			get { return this.currentSelection; }
		}

		/// <summary>
		/// Gets the value of the CanUnhighlightWhenFocused attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="DependencyObject"/>.</param>
		/// <returns>Whether the item loses its highlight when the mouse leaves it while it has the keyboard focus.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static bool GetCanUnhighlightWhenFocused(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");
			return (bool)obj.GetValue(CanUnhighlightWhenFocusedProperty);
		}

		/// <summary>
		/// Gets the value of the IsMenuItemInputGestureTextVisible attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="DependencyObject"/>.</param>
		/// <returns>Whether menu items show the input gesture text of their commands.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static bool GetIsMenuItemInputGestureTextVisible(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");
			return (bool)obj.GetValue(IsMenuItemInputGestureTextVisibleProperty);
		}

		/// <summary>
		/// Sets the value of the IsMenuItemInputGestureTextVisible attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="DependencyObject"/>.</param>
		/// <param name="value">Whether menu items show the input gesture text of their commands.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetIsMenuItemInputGestureTextVisible(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");
			obj.SetValue(IsMenuItemInputGestureTextVisibleProperty, value);
		}

		/// <summary>
		/// Gets the item container that holds the specified element, if any.
		/// </summary>
		/// <param name="element">The element, usually the original source of an event.</param>
		private UIElement GetItemContainer(object element) {
			DependencyObject obj = element as DependencyObject;
			return (obj != null) ? this.ContainerFromElement(obj) as UIElement : null;
		}

		/// <summary>
		/// Highlights the specified item container and removes the highlight from the one highlighted before.
		/// </summary>
		/// <param name="item">The item container to highlight, or <see langword="null"/>.</param>
		private void Highlight(UIElement item) {
			UIElement oldItem = this.currentSelection;
			if (oldItem == item)
				return;

			this.currentSelection = item;
			if (oldItem != null)
				this.Unhighlight(oldItem);
			if (item != null)
				item.SetValue(RibbonControlService.IsHighlightedProperty, true);
		}

		/// <summary>
		/// Removes the highlight from the specified item container, unless it is highlighted or it keeps its highlight while it has the keyboard focus.
		/// </summary>
		/// <param name="item">The item container.</param>
		private void Unhighlight(UIElement item) {
			if ((item != this.currentSelection) && ((!item.IsKeyboardFocusWithin) || (GetCanUnhighlightWhenFocused(item))))
				item.SetValue(RibbonControlService.IsHighlightedProperty, false);
		}

		/// <summary>
		/// Highlights the item that receives the keyboard focus.
		/// </summary>
		/// <param name="e">A <see cref="KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);
			UIElement item = this.GetItemContainer(e.OriginalSource);
			if (item != null)
				this.Highlight(item);
		}

		/// <summary>
		/// Removes the highlight from the item that loses the keyboard focus, unless the mouse is over it.
		/// </summary>
		/// <param name="e">A <see cref="KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnLostKeyboardFocus(e);
			UIElement item = this.GetItemContainer(e.OriginalSource);
			if (item != null)
				this.Unhighlight(item);
		}

		/// <summary>
		/// Moves the highlight back to the item that has the keyboard focus, if any, when the mouse leaves the menu.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			this.Highlight(this.GetItemContainer(Keyboard.FocusedElement));
		}

		/// <summary>
		/// Highlights the item under the mouse.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			UIElement item = this.GetItemContainer(e.OriginalSource);
			if (item != null)
				this.Highlight(item);
		}

		/// <summary>
		/// Prepares the specified element to display the specified item, in the <see cref="ControlContext.MenuItem"/> context.
		/// </summary>
		/// <param name="element">The element used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			base.PrepareContainerForItemOverride(element, item);

			IVariantControl variantControl = element as IVariantControl;
			if (variantControl != null)
				variantControl.Context = ControlContext.MenuItem;
		}
	}
}
