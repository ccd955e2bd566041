/*
 * Shows and drives ribbon key tips, the small access-text labels drawn over controls while
 * keyboard access mode is on. ToggleKeyTipMode and ActivateKeyTipMode pick a ribbon and a scope
 * element. SetScope walks that scope's visual tree to collect the elements that carry access text,
 * then places an adorner on each. ProcessKeyDown feeds typed letters and digits into ProcessKey,
 * which narrows the visible tips, runs the matched control or enters its nested scope. Escape
 * climbs to the parent scope through ExitScope. All of this state lives on the one shared instance
 * returned by Current.
 */
namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI {
    using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
    using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
    using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
    using QuaneniaSoftware.Windows.Media;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Media;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;

	/// <summary>
	/// Represents a key tip service.
	/// </summary>
	public class KeyTipService {

		/// <summary>
		/// The ribbon in key tip mode; it is non-null exactly while the mode is active, and
		/// IsKeyTipModeActive reads it.
		/// </summary>
		private Ribbon ribbon;
		/// <summary>
		/// Candidate elements gathered for the current scope; ProcessKey matches typed text only
		/// against this list.
		/// </summary>
		private IList<UIElement> keyTipScopeTargetElements;
		private UIElement scopeElement;
		/// <summary>
		/// Keys typed so far within the current scope, for example "F" and then "FA"; null when
		/// nothing has been typed.
		/// </summary>
		private string accessText;
		
		// Singleton
		private static KeyTipService current;
		/// <summary>
		/// Created on first access and then shared, so every caller sees the same mode, scope and
		/// typed text.
		/// </summary>
		internal static KeyTipService Current { get { if (current == null) current = new KeyTipService(); return current; } }

		/// <summary>
		/// Identifies the CustomKeyTipPlacementCallback attached dependency property.
		/// </summary>
		public static readonly DependencyProperty CustomKeyTipPlacementCallbackProperty = DependencyProperty.RegisterAttached("CustomKeyTipPlacementCallback", typeof(CustomKeyTipPlacementCallback), typeof(KeyTipService), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the IsKeyTipModeActive attached dependency property.
		/// </summary>
		public static readonly DependencyProperty IsKeyTipModeActiveProperty = DependencyProperty.RegisterAttached("IsKeyTipModeActive", typeof(bool), typeof(KeyTipService), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the IsKeyTipScope attached dependency property.
		/// </summary>
		public static readonly DependencyProperty IsKeyTipScopeProperty = DependencyProperty.RegisterAttached("IsKeyTipScope", typeof(bool), typeof(KeyTipService), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Private attached property holding the adorner made for an element, so a later AddKeyTip
		/// reuses it and RemoveKeyTip can find it.
		/// </summary>
		private static readonly DependencyProperty KeyTipProperty = DependencyProperty.RegisterAttached("_KeyTip", typeof(KeyTip), typeof(KeyTipService), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the KeyTipAccessText attached dependency property.
		/// </summary>
		public static readonly DependencyProperty KeyTipAccessTextProperty = DependencyProperty.RegisterAttached("KeyTipAccessText", typeof(string), typeof(KeyTipService), new FrameworkPropertyMetadata(null, null, CoerceKeyTipAccessText));


		/// <summary>
		/// Adds a key tip.
		/// </summary>
		private void AddKeyTip(UIElement element) {
			string accessText = GetAccessText(ribbon, element);
			if (accessText != null) {
				// Without an adorner layer above the element there is nowhere to draw, so no tip
				// is made.
				AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
				if (layer == null)
					return;
				KeyTip keyTip = GetKeyTip(element);
				if (keyTip != null) keyTip.AccessText = accessText;
				else {
					keyTip = new KeyTip(element, accessText);
					SetKeyTip(element, keyTip);
				}
				// Measuring with unbounded space gives the tip's natural size, which the placement
				// code needs before it can centre or align it.
				keyTip.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
				keyTip.Location = GetKeyTipPlacementOffset(keyTip.DesiredSize, element);
				layer.Add(keyTip);
			}
		}

		/// <summary>
		/// Returns a value indicating if the key is a valid key tip access key.
		/// </summary>
		private static bool AreKeyTipsValidKey(Key key) {
			switch (key) {
				// Only the top-row digit keys count; numeric keypad keys fall to default and are
				// rejected.
				case Key.D0: case Key.D1: case Key.D2: case Key.D3: case Key.D4:
				case Key.D5: case Key.D6: case Key.D7: case Key.D8: case Key.D9:
				case Key.A: case Key.B: case Key.C: case Key.D: case Key.E:
				case Key.F: case Key.G: case Key.H: case Key.I: case Key.J:
				case Key.K: case Key.L: case Key.M: case Key.N: case Key.O:
				case Key.P: case Key.Q: case Key.R: case Key.S: case Key.T:
				case Key.U: case Key.V: case Key.W: case Key.X: case Key.Y:
				case Key.Z:
					return true;
				default:
					return false;
			}
		}

		private void ClearAccessText() {
			this.accessText = null;
		}

		/// <summary>
		/// Coercion uses the element's command when no text is set directly, so commands can supply
		/// key tips. The result is upper-cased and trimmed, so " fa " becomes "FA". Null or empty
		/// input gives null; whitespace-only input ends as an empty string after trimming.
		/// </summary>
		internal static object CoerceKeyTipAccessText(DependencyObject d, object baseValue) {
			IRibbonControl ribbonControl = d as IRibbonControl;
			string accessText = baseValue as string;
			if ((accessText == null) && (ribbonControl != null) && (ribbonControl.Command != null)) {
				IRibbonCommandUIProvider provider = RibbonCommandUIManager.GetCommandUIProviderInternal(ribbonControl.Command);
				if (provider != null)
					accessText = provider.KeyTipAccessText;
			}
			if (!String.IsNullOrEmpty(accessText))
				return accessText.ToUpper(CultureInfo.InvariantCulture).Trim();
			return null;
		}

		/// <summary>
		/// Returns the index in the key tip sequence for the specified zero-based index.
		/// </summary>
		private static string GetAccessNameForIndex(int index) {
			// Indexes 0 to 8 give "1" to "9". Later indexes get a two-character name: the prefix
			// is a block of 35, and the suffix runs 9 down to 1, then A to Z. Example: index 9
			// becomes 0, giving "09"; index 17 gives "01"; index 18 gives "0A"; index 43 gives
			// "0Z"; index 44 starts the next block as "19".
			if (index < 9) return (index + 1).ToString(CultureInfo.InvariantCulture);
			else {
				index -= 9;
				int prefixDigit = index / 35;
				int suffixIndex = index % 35;
				if (suffixIndex < 9) return prefixDigit.ToString(CultureInfo.InvariantCulture) + (9 - suffixIndex);
				return prefixDigit.ToString(CultureInfo.InvariantCulture) + (char)('A' + (suffixIndex - 9));
			}
		}

		/// <summary>
		/// Returns the access text for the specified ribbon element.
		/// </summary>
		internal static string GetAccessText(Ribbon ribbon, UIElement element) {
			string accessText = null;
			IVariantControl variantControl = element as IVariantControl;
			Group group = element as Group;

			// Quick access toolbar items are named by their position in the toolbar. When the item
			// is not in that list, the attached access text is used instead.
			if ((variantControl != null) && (variantControl.Context == ControlContext.QuickAccessToolBarItem)) {
				int index = ribbon.QuickAccessToolBarItems.IndexOf(element);
				if (index != -1) accessText = GetAccessNameForIndex(index);
			}
			else if ((group != null) && (group.VariantSize != VariantSize.Collapsed))
				return null;

			if (accessText == null)
				accessText = GetKeyTipAccessText(element);

			return accessText;
		}

		/// <summary>
		/// Returns the list of elements to draw key tips for.
		/// </summary>
		private void GetElementsForKeyTips(UIElement currentParent, IList<UIElement> elements) {
			RibbonGallery gallery = currentParent as RibbonGallery;

			// A gallery is searched through its popup button, not its own children; with no
			// button, nothing under the gallery is collected.
			if (gallery != null) {
				// Special handling for a gallery that has a popped out group container
				currentParent = gallery.PopupButton;

				if (currentParent == null) return;
			}

			IPopupAnchor popupAnchor = currentParent as IPopupAnchor;

			// An open popup's content is not a visual child of its anchor, so the search jumps
			// into the popup child. The ribbon is excluded so that its own popup is not entered
			// here.
			if ((popupAnchor != null) && !(popupAnchor is Ribbon) && popupAnchor.IsPopupOpen) {
				// Look inside the open popup
				if (popupAnchor.Popup == null) return;

				currentParent = popupAnchor.Popup.Child;

				if (currentParent == null) return;
			}

			// Get visual children and populate elements
			int count = VisualTreeHelper.GetChildrenCount(currentParent);
			Tab tab = currentParent as Tab;

			// A tab is searched through its Items collection instead of its visual children, which
			// can include items not yet in the tree.
			if (tab != null)
				count = tab.Items.Count;

			for (int i = 0; i < count; i++) {
				UIElement currentElement;

				if (tab != null)
					currentElement = tab.Items[i];
				else
					currentElement = VisualTreeHelper.GetChild(currentParent, i) as UIElement;

				// Invisible elements are skipped together with all their descendants.
				if ((currentElement == null) || !currentElement.IsVisible)
					continue;

				// Groups are skipped while the ribbon itself is the scope
				if ((scopeElement is Ribbon) && (currentElement is Group))
					continue;

				string accessText = GetKeyTipAccessText(currentElement);
				IVariantControl variantControl = currentElement as IVariantControl;

				// Elements are collected if they have access text, or if they sit on the quick
				// access toolbar, whose names come from position. Recursion still continues into
				// collected elements.
				if (!String.IsNullOrEmpty(accessText) ||
					((variantControl != null) && 
					 (variantControl.Context == ControlContext.QuickAccessToolBarItem))) {
					elements.Add(currentElement);
				} 

				// Descendants of a key tip scope get their own set of key tips
				if (!GetIsKeyTipScope(currentElement))
					GetElementsForKeyTips(currentElement, elements);
			}
		}

		/// <summary>
		/// Processes the key.
		/// </summary>
		private bool ProcessKey(Key key) {
			// Non-key-tip keys leave the typed text unchanged but still run the matching below.
			// Key names are reduced to one character, so D5 becomes "5" while letters stay as they
			// are.
			if (AreKeyTipsValidKey(key)) {
				string keyName = key.ToString();

				// Digit keys are named D0 to D9
				if (keyName.Length > 1)
					keyName = keyName.Substring(1);

				if (this.accessText == null)
					this.accessText = keyName;
				else
					this.accessText += keyName;
			}

			// This returns false when nothing has been typed or no scope has been set up, so the
			// key is not marked handled.
			if ((this.accessText == null) || (keyTipScopeTargetElements == null))
				return false;

			bool hasPartialMatch = false;
			List<UIElement> nonMatchingElements = new List<UIElement>();

			foreach (UIElement currentElement in keyTipScopeTargetElements) {
				string elementAccessText = KeyTipService.GetAccessText(ribbon, currentElement);

				if (elementAccessText == null)
					continue;

				// An exact match runs the control. A disabled match is skipped without counting as
				// partial or non-matching, so if nothing else matches the key is dropped with a
				// beep.
				if (elementAccessText == this.accessText) {
					if (!currentElement.IsEnabled)
						continue;

					// Elements that are neither ribbon controls nor buttons templated by one leave
					// the mode as soon as they are matched.
					bool exitKeyTipMode = true;
					IRibbonControl ribbonControl = currentElement as IRibbonControl;

					if (ribbonControl != null)
						exitKeyTipMode = ribbonControl.OnKeyTipAccessed(elementAccessText);
					else {
						System.Windows.Controls.Primitives.ButtonBase button = currentElement as System.Windows.Controls.Primitives.ButtonBase;

						if (button != null) {
							IRibbonControl templatedParentControl = button.TemplatedParent as IRibbonControl;

							if (templatedParentControl != null)
								exitKeyTipMode = templatedParentControl.OnKeyTipAccessed(elementAccessText);
						}
					}

					// True from OnKeyTipAccessed ends the mode and clears focus. False enters the
					// element as a new scope when it is one; otherwise the mode ends and focus
					// stays where the control put it.
					if (exitKeyTipMode)
						this.DeactivateKeyTipMode(true);
					else if (KeyTipService.GetIsKeyTipScope(currentElement))
						this.SetScope(currentElement);
					else
						this.DeactivateKeyTipMode(false);

					return true;
				}

				if (elementAccessText.StartsWith(this.accessText, StringComparison.OrdinalIgnoreCase))
					hasPartialMatch = true;
				else
					nonMatchingElements.Add(currentElement);
			}

			// When some tip still starts with the typed text, for example tips "FA" and "FB" after
			// typing "F", the other tips are hidden and the key is left unhandled.
			if (hasPartialMatch) {
				// Hide the key tips that can no longer match
				foreach (UIElement currentElement in nonMatchingElements)
					RemoveKeyTip(currentElement);

				return false;
			}

			// Bad key, drop it from the access text
			if (this.accessText.Length <= 1)
				this.accessText = null;
			else
				this.accessText = this.accessText.Substring(0, this.accessText.Length - 1);

			SystemSounds.Beep.Play();
			return false;
		}

		internal bool IsKeyTipModeActive {
			get { return this.ribbon != null; }
		}

		private static KeyTip GetKeyTip(DependencyObject d) {
			if (d == null) throw new ArgumentNullException("d");
			return (KeyTip)d.GetValue(KeyTipProperty);
		}
		private static void SetKeyTip(DependencyObject d, KeyTip value) { 
			if (d == null) throw new ArgumentNullException("d");
			d.SetValue(KeyTipProperty, value);
		}

		/// <summary>
		/// Removes the specified key tip.
		/// </summary>
		private static void RemoveKeyTip(UIElement element) {
			KeyTip keyTip = GetKeyTip(element);

			if (keyTip == null) return;

			AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);

			if (layer != null) layer.Remove(keyTip);

			element.ClearValue(KeyTipProperty);
		}

		/// <summary>
		/// Returns the key tip placement offset.
		/// </summary>
		internal static Point GetKeyTipPlacementOffset(Size keyTipSize, UIElement element) {
			// Layout is forced first so that RenderSize and the group transforms below reflect the
			// current arrangement.
			element.UpdateLayout();

			Point returnValue = GetKeyTipPlacementOffsetCore(keyTipSize, element);

			// A custom callback receives the computed default and may return any point in its
			// place.
			CustomKeyTipPlacementCallback callback = GetCustomKeyTipPlacementCallback(element);
			if (callback != null)
				returnValue = callback(keyTipSize, element, returnValue);

			return returnValue;
		}

		/// <summary>
		/// Returns the key tip placement offset.
		/// </summary>
		private static Point GetKeyTipPlacementOffsetCore(Size keyTipSize, UIElement element) {
			// The default centres the tip on the element. Math.Round rounds halves to even, so a
			// 40-wide element with a 15-wide tip gives x = 12.
			double x = Math.Round((element.RenderSize.Width - keyTipSize.Width) / 2);
			double y = Math.Round((element.RenderSize.Height - keyTipSize.Height) / 2);
			IVariantControl variantControl = element as IVariantControl;

			if (variantControl == null)
				return new Point(x, y);

			switch (variantControl.Context) {
				case ControlContext.RibbonTabGroup:
				case ControlContext.RibbonTabGroupItem:
				case ControlContext.RibbonTabGroupStackPanelItem:
				case ControlContext.RibbonTabGroupRowPanelItem: {
					// Group controls are aligned to fixed rows within their group. The group is
					// found as an ancestor, or through the popup anchor when the element sits in a
					// popup.
					Group group = VisualTreeHelperExtended.GetCurrentOrAncestor(element, typeof(Group)) as Group;

					if (group == null)
						group = PopupControlService.GetRibbonPopupAnchor(element) as Group;

					if (group == null)
						break;

					// Measure against the group, or against the popup of a collapsed group
					GeneralTransform transform = null;

					// For an expanded group, or the group itself, the group's bounds are measured.
					// A collapsed group's items live in its popup, so the popup child is measured
					// instead.
					if ((group == element) || (group.VariantSize != VariantSize.Collapsed))
						transform = group.TransformToDescendant(element);
					else {
						System.Windows.Controls.Primitives.Popup popup = ((IPopupAnchor)group).Popup;

						if ((popup != null) && (popup.Child != null))
							transform = popup.Child.TransformToDescendant(element);
					}

					if (transform == null)
						break;

					// The group's bounds are expressed in the element's coordinates, so
					// targetRect.Top is the group top relative to the element.
					Rect targetRect = transform.TransformBounds(new Rect(0, 0, group.ActualWidth, group.ActualHeight));
					char row = '\0';

					switch (variantControl.Context) {
						case ControlContext.RibbonTabGroup:
							row = 'D';
							break;
						case ControlContext.RibbonTabGroupItem:
							row = 'C';
							break;
						case ControlContext.RibbonTabGroupStackPanelItem: {
							// For stack panel items, large items use the bottom row. With one
							// small item, top alignment gives the top row and other alignments the
							// middle row. With two, the first takes the top row and the second the
							// middle or bottom row. With three or more, positions 0 to 2 take rows
							// A to C; later items keep the centred y.
							StackPanel stackPanel = LogicalTreeHelper.GetParent(element) as StackPanel;

							if (stackPanel != null) {
								if (stackPanel.ItemVariantSize == VariantSize.Large)
									row = 'C';
								else {
									switch (stackPanel.Children.Count) {
										case 1:
											row = (stackPanel.RowAlignment == StackPanelRowAlignment.Top) ? 'A' : 'B';
											break;
										case 2:
											if (stackPanel.RowAlignment == StackPanelRowAlignment.Top)
												row = (stackPanel.Children.IndexOf(element) == 0) ? 'A' : 'B';
											else
												row = (stackPanel.Children.IndexOf(element) == 0) ? 'A' : 'C';
											break;
										default:
											switch (stackPanel.Children.IndexOf(element)) {
												case 0:
													row = 'A';
													break;
												case 1:
													row = 'B';
													break;
												case 2:
													row = 'C';
													break;
											}
											break;
									}
								}
							}
							break;
						}
						case ControlContext.RibbonTabGroupRowPanelItem: {
							// The row index is read from the element, or from its wrapping
							// container when that container is the row panel's child. A panel with
							// RowCount zero maps row 0 to the top and any other index to the
							// bottom.
							int rowIndex = RowPanel.GetRowIndex(element);
							RowPanel rowPanel = LogicalTreeHelper.GetParent(element) as RowPanel;

							if (rowPanel == null) {
								// The item may be wrapped in a container that sits in the row panel
								UIElement parent = LogicalTreeHelper.GetParent(element) as UIElement;

								if (parent != null) {
									rowIndex = RowPanel.GetRowIndex(parent);
									rowPanel = LogicalTreeHelper.GetParent(parent) as RowPanel;
								}
							}

							if (rowPanel != null) {
								if (rowPanel.RowCount == 0)
									row = (rowIndex == 0) ? 'A' : 'C';
								else {
									switch (rowIndex) {
										case 0:
											row = 'A';
											break;
										case 1:
											row = 'B';
											break;
										case 2:
											row = 'C';
											break;
									}
								}
							}
							break;
						}
					}

					// Items shown inside a collapsed group's popup use the minimized placement. In
					// a browser-hosted application the group's own flag is also consulted.
					bool isOnMinimizedRibbonPopup = (element != group) && (group.VariantSize == VariantSize.Collapsed);

					if (!isOnMinimizedRibbonPopup && BrowserInteropHelper.IsBrowserHosted)
						isOnMinimizedRibbonPopup = group.IsOnMinimizedRibbonPopup;

					// When no row was chosen, the vertical centring computed above is kept.
					if (row != '\0')
						y = GetKeyTipTopOffsetForRow(targetRect, keyTipSize, isOnMinimizedRibbonPopup, row);
					break;
				}
				case ControlContext.RibbonTabPanelItem:
					// Tabs and quick access items put the tip two thirds down the element; a
					// height of 30 gives y = 20.
					y = Math.Round(element.RenderSize.Height * 0.66);
					break;
				case ControlContext.QuickAccessToolBarItem:
					y = Math.Round(element.RenderSize.Height * 0.66);
					break;
				case ControlContext.ApplicationMenuFooterButton:
					// Application menu footer buttons align the tip to the bottom, hanging 3 units
					// past it.
					y = Math.Round(element.RenderSize.Height - keyTipSize.Height + 3);
					break;
				case ControlContext.MenuItem:
					// Menu items use a fixed left inset of 20 when large or 13 when small, with
					// the tip near the bottom edge.
					if (variantControl.VariantSize == VariantSize.Large) {
						x = 20;
						y = Math.Round(element.RenderSize.Height - keyTipSize.Height - 6);
					}
					else {
						x = 13;
						y = Math.Round(element.RenderSize.Height - keyTipSize.Height);
					}
					break;
			}

			return new Point(x, y);
		}

		/// <summary>
		/// Returns the top offset of a key tip for the specified row ('A' top, 'B' middle, 'C' bottom, 'D' group).
		/// </summary>
		internal static double GetKeyTipTopOffsetForRow(Rect targetRect, Size keyTipSize, bool isOnMinimizedRibbonPopup, char row) {
			// Rows A to D are offsets from the group top, less half the tip height, so each tip is
			// centred on its row line. In a minimized popup, row A sits flush at the top and row D
			// flush at the bottom. Any other character gives 0.
			switch (row) {
				case 'A':
					if (isOnMinimizedRibbonPopup)
						return targetRect.Top;
					return targetRect.Top + RibbonMeasurements.GroupControlKeyTipRowAOffset - Math.Round(keyTipSize.Height / 2);
				case 'B':
					return targetRect.Top + RibbonMeasurements.GroupControlKeyTipRowBOffset - Math.Round(keyTipSize.Height / 2);
				case 'C':
					return targetRect.Top + RibbonMeasurements.GroupControlKeyTipRowCOffset - Math.Round(keyTipSize.Height / 2);
				case 'D':
					if (isOnMinimizedRibbonPopup)
						return targetRect.Bottom - Math.Round(keyTipSize.Height);
					return targetRect.Top + RibbonMeasurements.GroupControlKeyTipRowDOffset - Math.Round(keyTipSize.Height / 2);
			}

			return 0;
		}

		/// <summary>
		/// Moves key tips to the parent key tip scope, or leaves key tip mode when there is none.
		/// </summary>
		private void ExitScope() {
			UIElement parentScope = null;

			// The walk climbs the visual tree to the nearest ancestor marked as a key tip scope.
			// Presenters that are not logical parents are replaced along the way: a group
			// presenter by the selected tab, the application menu by the application button, and a
			// popup content presenter by its templated parent.
			if (VisualTreeHelperExtended.IsVisual(scopeElement)) {
				DependencyObject currentElement = VisualTreeHelper.GetParent(scopeElement);

				while (VisualTreeHelperExtended.IsVisual(currentElement) && !GetIsKeyTipScope(currentElement)) {
					currentElement = VisualTreeHelper.GetParent(currentElement);

					if (currentElement is GroupPresenter)
						currentElement = ribbon.SelectedTab;
					else if (currentElement is ApplicationMenu)
						currentElement = ribbon.ApplicationButton;
					else {
						PopupContentPresenter presenter = currentElement as PopupContentPresenter;

						if (presenter != null)
							currentElement = presenter.TemplatedParent;
						else if ((currentElement != null) && (currentElement.GetType().Name == ""))
							currentElement = ((FrameworkElement)currentElement).Parent as System.Windows.Controls.Primitives.Popup;
					}
				}

				parentScope = currentElement as UIElement;
			}

			// With no enclosing scope the whole mode ends and focus is cleared.
			if (parentScope == null) {
				this.DeactivateKeyTipMode(true);
				return;
			}

			UIElement previousScope = scopeElement;
			this.SetScope(parentScope);

			// Returning to the ribbon level closes the popup of the scope just left and gives it
			// focus.
			if ((scopeElement is Ribbon) && (previousScope != null)) {
				if (PopupControlService.GetIsPopupOpen(previousScope))
					PopupControlService.SetIsPopupOpen(previousScope, false);

				previousScope.Focus();
			}
		}

		/// <summary>
		/// Processes a key press while the ribbon has key tip input.
		/// </summary>
		internal void ProcessKeyDown(KeyEventArgs e) {
			if (this.IsKeyTipModeActive) {
				// Alt combinations arrive as Key.System with the real key in SystemKey, so both
				// forms reach ProcessKey.
				if (AreKeyTipsValidKey(e.Key)) {
					e.Handled = this.ProcessKey(e.Key);
					return;
				}

				if ((e.Key == Key.System) && AreKeyTipsValidKey(e.SystemKey)) {
					e.Handled = this.ProcessKey(e.SystemKey);
					return;
				}

				// Escape climbs one scope. Tab, Enter, Space and the arrow keys end the mode but
				// keep focus, leaving the key to normal navigation.
				switch (e.Key) {
					case Key.Escape:
						this.ExitScope();
						break;
					case Key.Tab:
					case Key.Return:
					case Key.Space:
					case Key.Left:
					case Key.Up:
					case Key.Right:
					case Key.Down:
						this.DeactivateKeyTipMode(false);
						break;
				}
			}
			else if (e.Key == Key.System)
				e.Handled = this.ProcessKey(e.SystemKey);
		}

		/// <summary>
		/// Switches key tip mode on or off when F10 or Alt is pressed.
		/// </summary>
		internal void ToggleKeyTipMode(Ribbon ribbon, KeyEventArgs e) {
			// Alt or F10 is always marked handled. When active, it ends the mode; when focus is
			// inside the ribbon, it only clears focus; otherwise it starts the mode and focuses
			// the selected tab.
			switch (e.SystemKey) {
				case Key.F10:
				case Key.LeftAlt:
				case Key.RightAlt:
					e.Handled = true;

					if (this.IsKeyTipModeActive)
						this.DeactivateKeyTipMode(true);
					else if (ribbon.IsKeyboardFocusWithin)
						Keyboard.Focus(null);
					else {
						this.ActivateKeyTipMode(ribbon);

						if (ribbon.SelectedTab != null)
							ribbon.SelectedTab.Focus();
					}
					break;
			}
		}

		/// <summary>
		/// Deactivates key tip mode.
		/// </summary>
		internal void DeactivateKeyTipMode() {
			this.DeactivateKeyTipMode(false);
		}

		/// <summary>
		/// Deactivates key tip mode and clears the keyboard focus.
		/// </summary>
		internal void DeactivateKeyTipModeAndClearFocus() {
			this.DeactivateKeyTipMode(true);
		}

		/// <summary>
		/// Activates key tip mode.
		/// </summary>
		private void ActivateKeyTipMode(Ribbon ribbon) {
			this.ActivateKeyTipMode(ribbon, ribbon);
		}

		/// <summary>
		/// Activates key tip mode.
		/// </summary>
		internal void ActivateKeyTipMode(Ribbon ribbon, UIElement scope) {
			// Any earlier session is ended first. The ribbon must be assigned before SetScope,
			// because collecting and naming tips reads it.
			if (this.IsKeyTipModeActive)
				this.DeactivateKeyTipMode(false);
			this.ribbon = ribbon;
			this.ribbon.IsKeyTipModeActive = true;
			this.SetScope(scope);
		}

		/// <summary>
		/// Deactivates key tip mode.
		/// </summary>
		internal void DeactivateKeyTipMode(bool clearFocus) {
			if (!this.IsKeyTipModeActive)
				return;
			// The ribbon is released before SetScope(null). This is valid because a null scope
			// only removes tips, which needs no ribbon.
			this.ribbon.IsKeyTipModeActive = false;
			this.ribbon = null;
			this.SetScope(null);
			if (clearFocus)
				Keyboard.Focus(null);
		}

		/// <summary>
		/// Gets a value indicating if KeyTips should be displayed.
		/// </summary>
		public static bool GetIsKeyTipModeActive(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (bool)obj.GetValue(IsKeyTipModeActiveProperty);
		}
		/// <summary>
		/// Sets a value indicating if KeyTips should be displayed.
		/// </summary>
		public static void SetIsKeyTipModeActive(DependencyObject obj, bool value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(IsKeyTipModeActiveProperty, value);
		}

		public static CustomKeyTipPlacementCallback GetCustomKeyTipPlacementCallback(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (CustomKeyTipPlacementCallback)obj.GetValue(CustomKeyTipPlacementCallbackProperty);
		}

		public static void SetCustomKeyTipPlacementCallback(DependencyObject obj, CustomKeyTipPlacementCallback value) {
			if (obj == null) throw new System.ArgumentNullException("obj");
			obj.SetValue(CustomKeyTipPlacementCallbackProperty, value);
		}

		/// <summary>
		/// Gets a value indicating if KeyTips for descendant elements should have their own set of access text.
		/// </summary>
		public static bool GetIsKeyTipScope(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (bool)obj.GetValue(IsKeyTipScopeProperty);
		}
		/// <summary>
		/// Sets a value indicating if KeyTips for descendant elements should have their own set of access text.
		/// </summary>
		public static void SetIsKeyTipScope(DependencyObject obj, bool value) {
			if (obj == null) throw new System.ArgumentNullException("obj");
			obj.SetValue(IsKeyTipScopeProperty, value);
		}

		/// <summary>
		/// Gets the access text for an element.
		/// </summary>
		public static string GetKeyTipAccessText(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (string)obj.GetValue(KeyTipAccessTextProperty);
		}
		/// <summary>
		/// Sets the access text for an element.
		/// </summary>
		public static void SetKeyTipAccessText(DependencyObject obj, string value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(KeyTipAccessTextProperty, value);
		}

		/// <summary>
		/// Sets the scope to use for key tips.
		/// </summary>
		private void SetScope(UIElement scopeElement) {
			// Typed text is reset on every scope change, so keys typed in a parent scope never
			// carry into a child.
			this.ClearAccessText();

			// Tips of the previous scope are removed only when the scope actually changes; a null
			// scope stops after that removal.
			if (this.scopeElement != scopeElement) {
				if (this.scopeElement != null) {
					// Remove the key tips of the previous scope
					if (this.keyTipScopeTargetElements != null) {
						foreach (UIElement element in this.keyTipScopeTargetElements)
							RemoveKeyTip(element);
					}

					this.keyTipScopeTargetElements = null;
				}

				this.scopeElement = scopeElement;
			}

			if (scopeElement == null)
				return;

			UIElement targetParent = scopeElement;

			// The application button's tips come from the application menu it opens, which is
			// reached through the ribbon.
			if (scopeElement is ApplicationButton)
				targetParent = ribbon.ApplicationMenu;

			// Get all candidate KeyTip elements
			this.keyTipScopeTargetElements = new List<UIElement>();
			// The list is built in full before any tip is shown, so later matching sees the same
			// elements that received adorners.
			this.GetElementsForKeyTips(targetParent, this.keyTipScopeTargetElements);
			
			foreach (UIElement element in this.keyTipScopeTargetElements)
				this.AddKeyTip(element);
		}
	}
}
