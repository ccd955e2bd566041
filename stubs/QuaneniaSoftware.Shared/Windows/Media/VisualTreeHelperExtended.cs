// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace QuaneniaSoftware.Windows.Media {
	/// <summary>
	/// Provides methods that search the element trees.
	/// </summary>
	/// <remarks>
	/// Ancestors are searched up the visual tree, through the logical parent only from an element that is not a visual; the
	/// search ends at the root of a visual tree, as the root of a popup. Descendants are searched down the visual tree.
	/// </remarks>
	public static class VisualTreeHelperExtended {

		/// <summary>
		/// Returns the nearest ancestor of an element that is of a type.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <param name="ancestorType">The type of the ancestor, or a base type of it.</param>
		/// <returns>The ancestor, or <see langword="null"/> if there is none.</returns>
		public static DependencyObject GetAncestor(DependencyObject obj, Type ancestorType) {
			return GetCurrentOrAncestor(GetParent(obj), ancestorType);
		}

		/// <summary>
		/// Returns an element if it is of a type, otherwise its nearest ancestor that is.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <param name="ancestorType">The type of the element or ancestor, or a base type of it.</param>
		/// <returns>The element or ancestor, or <see langword="null"/> if there is none.</returns>
		public static DependencyObject GetCurrentOrAncestor(DependencyObject obj, Type ancestorType) {
			while ((obj != null) && (!ancestorType.IsInstanceOfType(obj)))
				obj = GetParent(obj);
			return obj;
		}

		/// <summary>
		/// Returns the first descendant of an element, in depth-first order, that is of a type.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <param name="descendantType">The type of the descendant, or a base type of it.</param>
		/// <returns>The descendant, or <see langword="null"/> if there is none.</returns>
		public static DependencyObject GetFirstDescendant(DependencyObject obj, Type descendantType) {
			int count = (IsVisual(obj) ? VisualTreeHelper.GetChildrenCount(obj) : 0);
			for (int index = 0; index < count; index++) {
				DependencyObject child = VisualTreeHelper.GetChild(obj, index);
				if (descendantType.IsInstanceOfType(child)) return child;
				DependencyObject descendant = GetFirstDescendant(child, descendantType);
				if (descendant != null) return descendant;
			}
			return null;
		}

		/// <summary>
		/// Returns the first descendant of an element, in depth-first order, that can take the keyboard focus.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <returns>The descendant, or <see langword="null"/> if there is none.</returns>
		public static UIElement GetFirstFocusableDescendant(DependencyObject obj) {
			int count = (IsVisual(obj) ? VisualTreeHelper.GetChildrenCount(obj) : 0);
			for (int index = 0; index < count; index++) {
				DependencyObject child = VisualTreeHelper.GetChild(obj, index);
				UIElement element = child as UIElement;
				if ((element != null) && (element.Focusable) && (element.IsEnabled) && (element.IsVisible)) return element;
				UIElement descendant = GetFirstFocusableDescendant(child);
				if (descendant != null) return descendant;
			}
			return null;
		}

		/// <summary>
		/// Returns the root of the visual tree that holds an element.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <returns>The root visual, or <see langword="null"/> if the element is not a visual.</returns>
		public static DependencyObject GetRoot(DependencyObject obj) {
			DependencyObject root = null;
			while (IsVisual(obj)) {
				root = obj;
				obj = VisualTreeHelper.GetParent(obj);
			}
			return root;
		}

		/// <summary>
		/// Returns whether the mouse of a mouse event is within the bounds of an element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="e">The mouse event data.</param>
		/// <returns><see langword="true"/> if the mouse is within the bounds of the element; otherwise, <see langword="false"/>.</returns>
		public static bool IsMouseOver(UIElement element, MouseEventArgs e) {
			return new Rect(element.RenderSize).Contains(e.GetPosition(element));
		}

		/// <summary>
		/// Returns whether an object is a <see cref="Visual"/> or a <see cref="Visual3D"/>.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns><see langword="true"/> if the object is a visual; otherwise, <see langword="false"/>.</returns>
		public static bool IsVisual(DependencyObject obj) {
			return (obj is Visual) || (obj is Visual3D);
		}

		/// <summary>
		/// Returns the visual parent of an element, or its logical parent if it is not a visual.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <returns>The parent, or <see langword="null"/> if there is none.</returns>
		private static DependencyObject GetParent(DependencyObject obj) {
			return (IsVisual(obj) ? VisualTreeHelper.GetParent(obj) : LogicalTreeHelper.GetParent(obj));
		}

	}
}
