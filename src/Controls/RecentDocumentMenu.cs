using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Products.Ribbon;
using QuaneniaSoftware.Products;
using QuaneniaSoftware.Windows.DocumentManagement;
using System.Windows.Markup;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a menu for listing and interacting with recent documents.
	/// </summary>
	[ContentProperty("Manager")]
	public class RecentDocumentMenu : Menu {
		
		/// <summary>
		/// Identifies the <see cref="RecentDocumentMenu.Label"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(PropertyNames.Label, typeof(string), typeof(RecentDocumentMenu), new FrameworkPropertyMetadata(SR.GetString(SRName.UIRecentDocumentListHeaderText)));

		/// <summary>
		/// Identifies the <see cref="RecentDocumentMenu.Manager"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ManagerProperty = DependencyProperty.Register(PropertyNames.Manager, typeof(RecentDocumentManager), typeof(RecentDocumentMenu), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(RecentDocumentMenu.OnManagerChanged)));

		/// <summary>
		/// Initializes static members of the <see cref="RecentDocumentMenu"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static RecentDocumentMenu() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RecentDocumentMenu), new FrameworkPropertyMetadata(typeof(RecentDocumentMenu)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(RecentDocumentMenu), new FrameworkPropertyMetadata(true));

			CommandManager.RegisterClassCommandBinding(typeof(RecentDocumentMenu), new CommandBinding(RibbonCommands.TogglePin, OnTogglePinExecute));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RecentDocumentMenu"/> class.
		/// </summary>
		public RecentDocumentMenu() {
			this.Manager = new RecentDocumentManager();
		}

		/// <summary>
		/// Attempts to open a document by number entered.
		/// </summary>
		/// <param name="inputValue">The input value processed from the keyboard.</param>
		/// <returns>
		/// <see langword="true"/> if the document was opened; otherwise, <see langword="false"/>.
		/// </returns>
		internal bool AttemptOpenDocumentByNumberInput(string inputValue) {
			if (String.IsNullOrEmpty(inputValue)) return false;

			if (inputValue.Length == 1) {
				char character = inputValue[0];
				if ((character >= '1') && (character <= '9')) {
					int documentIndexToOpen;
					if (int.TryParse(inputValue, out documentIndexToOpen)) {
						documentIndexToOpen--;
						RecentDocumentManager manager = this.Manager;
						if ((manager != null) && (documentIndexToOpen < manager.FilteredDocuments.Count)) {
							IDocumentReference document = manager.FilteredDocuments[documentIndexToOpen];
							if (document != null) {
								// Find the ApplicationMenu, close it if it has keyboard focus, and execute the Open command
								ApplicationMenu menu = VisualTreeHelperExtended.GetAncestor(this, typeof(ApplicationMenu)) as ApplicationMenu;
								if ((menu != null) && (menu.IsKeyboardFocusWithin))
									Ribbon.ClearKeyboardFocus(this, false);
								ApplicationCommands.Open.Execute(document, null);
							}
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Called when the <see cref="RecentDocumentMenu.Manager"/> property value has changed.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject"/> on which the property has changed value.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RecentDocumentMenu menu = (RecentDocumentMenu)d;
			if (menu.Manager == null) 
				menu.ItemsSource = null;
			else 
				menu.ItemsSource = menu.Manager.FilteredDocuments;
		}

		/// <summary>
		/// Occurs when the <see cref="RibbonCommands.TogglePin"/> command has executed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="ExecutedRoutedEventArgs"/> that contains the event data.</param>
		private static void OnTogglePinExecute(object sender, ExecutedRoutedEventArgs e) {
			RecentDocumentMenu menu = (RecentDocumentMenu)sender;
			IDocumentReference reference = e.Parameter as IDocumentReference;
			if (reference != null) {
				e.Handled = true;
				reference.IsPinnedRecentDocument = !reference.IsPinnedRecentDocument;
				if (menu.Manager != null) {
					menu.Focus();
					menu.Manager.RebindFilteredDocuments();
				}
			}
		}
		
		/// <summary>
		/// Gets the label text.
		/// </summary>
		/// <value>The label text.</value>
		[Localizability(LocalizationCategory.Title)]
		public string Label {
			get { return (string)this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="RecentDocumentManager"/> object.
		/// </summary>
		/// <value>The <see cref="RecentDocumentManager"/> object.</value>
		public RecentDocumentManager Manager {
			get { return (RecentDocumentManager)this.GetValue(ManagerProperty); }
			set { this.SetValue(ManagerProperty, value); }
		}

		/// <summary>
		/// Provides class handling for the <see cref="E:System.Windows.UIElement.KeyDown"/> event that occurs when a key is pressed while the control has focus.
		/// </summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (!e.Handled) {
				Key key = e.Key;
				UIElement currentSelection = this.CurrentSelection;
				if (currentSelection != null) {
					int currentIndex = this.ItemContainerGenerator.IndexFromContainer(currentSelection);
					if ((currentIndex > -1)) {
						switch (key) {
							case Key.Down:
								if (currentIndex < (this.Items.Count - 1)) {
									UIElement newSelection = this.ItemContainerGenerator.ContainerFromIndex(currentIndex + 1) as UIElement;
									if (newSelection != null) {
										e.Handled = true;
										newSelection.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
									}
								}
								break;
							case Key.Up:
								if (currentIndex > 0) {
									UIElement newSelection = this.ItemContainerGenerator.ContainerFromIndex(currentIndex - 1) as UIElement;
									if (newSelection != null) {
										e.Handled = true;
										newSelection.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
									}
								}
								break;
						}
					}
				}
			}
			base.OnKeyDown(e);
		}

	}

}
