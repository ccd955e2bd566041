/*
 * A filter button inside a popup gallery's template. Each time its popup opens, it rebuilds a menu
 * with one command item per filter category from the gallery, and checks the item for the
 * gallery's current filter. A class-level preview-click handler focuses the button and closes its
 * popup. The button is also kept off the quick access toolbar by overriding the toolbar-clone
 * default to false.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Products.Ribbon;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using System.Windows.Automation.Peers;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Represents a button in the <see cref="PopupGallery"/> that opens a popup with filtering options.
	/// </summary>
	public class PopupGalleryFilterButton : PopupButton {

		/// <summary>
		/// Initializes class-level information for the <see cref="PopupGalleryFilterButton"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PopupGalleryFilterButton() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupGalleryFilterButton), new FrameworkPropertyMetadata(typeof(PopupGalleryFilterButton)));
			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(PopupGalleryFilterButton), new FrameworkPropertyMetadata(false));
			EventManager.RegisterClassHandler(typeof(PopupGalleryFilterButton), ControlBase.PreviewClickEvent, new RoutedEventHandler(OnChildControlPreviewClick));
		}

		/// <summary>
		/// The sender is the button instance, because the handler is registered as a class handler
		/// for this type.
		/// </summary>
		private static void OnChildControlPreviewClick(object sender, RoutedEventArgs e) {
			PopupGalleryFilterButton control = (PopupGalleryFilterButton)sender;
			// Focus moves to the button before the popup closes, so it does not stay on an item
			// inside the closing popup.
			control.Focus();
			control.IsPopupOpen = false;
		}

		/// <summary>
		/// Raises the <see cref="PopupOpening"/> event.
		/// </summary>
		/// <returns><c>true</c> if the event was actually handled; otherwise, <c>false</c>.</returns>
		protected override bool OnPopupOpening() {
			bool retVal = base.OnPopupOpening();
			// If the base declines to open the popup, no menu is built.
			if (!retVal) return retVal;

			// Outside a PopupGallery template, the existing PopupContent is left unchanged.
			PopupGallery gallery = this.TemplatedParent as PopupGallery;
			if (gallery != null) {
				string[] filterCategories = gallery.GetFilterCategories();
				Menu filterCategoriesMenu = new Menu();
				foreach (string filterCategory in filterCategories) {
					Button item = new Button(RibbonCommands.ApplyFilter);
					item.CommandParameter = filterCategory;
					// A null category matches a null FilterCategory, so the "all" item is checked
					// when no filter is set.
					item.IsChecked = gallery.FilterCategory == filterCategory;
					string categoryText = filterCategory;
					// A null category stands for "all" and shows localized text, while its
					// CommandParameter stays null.
					if (categoryText == null) categoryText = SR.GetString(SRName.UIPopupGalleryFilterAllText);
					item.Label = categoryText;
					item.StaysOpenOnClick = true;
					filterCategoriesMenu.Items.Add(item);
				}
				// The menu is replaced on every opening, so the check marks always reflect the
				// gallery's current FilterCategory.
				this.PopupContent = filterCategoriesMenu;
			}

			return retVal;
		}

	}
}
