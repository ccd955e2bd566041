using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.DocumentManagement;

namespace RibbonExample {
	/// <summary>
	/// A window with a ribbon; the ribbon's commands write into the status text below it.
	/// </summary>
	public partial class MainWindow : Window {

		/// <summary>The New command: start a new document.</summary>
		public static readonly RibbonCommand NewCommand = Create("New", "N", "Start a new document.");
		/// <summary>The Save command: save the document.</summary>
		public static readonly RibbonCommand SaveCommand = Create("Save", "S", "Save the document.");
		/// <summary>The Exit command: close the window.</summary>
		public static readonly RibbonCommand ExitCommand = Create("Exit", "X", "Close the window.");
		/// <summary>The Undo command: undo the last action.</summary>
		public static readonly RibbonCommand UndoCommand = Create("Undo", "Z", "Undo the last action.");
		/// <summary>The Paste command: paste from the clipboard.</summary>
		public static readonly RibbonCommand PasteCommand = Create("Paste", "V", "Paste from the clipboard.", new KeyGesture(Key.V, ModifierKeys.Control));
		/// <summary>The Cut command: cut the selection.</summary>
		public static readonly RibbonCommand CutCommand = Create("Cut", "X", "Cut the selection.");
		/// <summary>The Copy command: copy the selection.</summary>
		public static readonly RibbonCommand CopyCommand = Create("Copy", "C", "Copy the selection.");
		/// <summary>The Size command: set the font size.</summary>
		public static readonly RibbonCommand FontSizeCommand = Create("Size", "FS", "Set the font size.");
		/// <summary>The Font family command: pick or type a font.</summary>
		public static readonly RibbonCommand FontFamilyCommand = Create("Font family", "FF", "Pick or type a font.");
		/// <summary>The Points command: pick or type a font size.</summary>
		public static readonly RibbonCommand FontPointsCommand = Create("Points", "FP", "Pick or type a font size.");
		/// <summary>The Find command: type a word and press Enter.</summary>
		public static readonly RibbonCommand FindCommand = Create("Find", "FD", "Type a word and press Enter.");
		/// <summary>The Font command: show the font settings (the Font group's dialog launcher).</summary>
		public static readonly RibbonCommand FontDialogCommand = Create("Font", "ZF", "Show the font settings.");
		/// <summary>The Highlight command: highlight the text.</summary>
		public static readonly RibbonCommand HighlightCommand = Create("Highlight", "I", "Highlight the text.");
		/// <summary>The Styles command: pick a style.</summary>
		public static readonly RibbonCommand StyleCommand = Create("Styles", "L", "Pick a style.");
		/// <summary>The Picture tools command: show the Picture Tools tabs.</summary>
		public static readonly RibbonCommand PictureToolsCommand = Create("Picture tools", "P", "Show the Picture Tools tabs.");
		/// <summary>The Rotate command: rotate the picture.</summary>
		public static readonly RibbonCommand RotateCommand = Create("Rotate", "R", "Rotate the picture.");
		/// <summary>The Zoom in command: make the text larger.</summary>
		public static readonly RibbonCommand ZoomInCommand = Create("Zoom in", "ZI", "Make the text larger.");
		/// <summary>The Zoom out command: make the text smaller.</summary>
		public static readonly RibbonCommand ZoomOutCommand = Create("Zoom out", "ZO", "Make the text smaller.");

		/// <summary>
		/// Creates a command with a label, a key tip, a screen tip description and the key gestures that run it.
		/// </summary>
		private static RibbonCommand Create(string label, string keyTip, string screenTipDescription, params InputGesture[] inputGestures) {
			return new RibbonCommand(label.Replace(" ", ""), typeof(MainWindow), label, (ImageSource)null, null, screenTipDescription,
				new InputGestureCollection(inputGestures)) { KeyTipAccessText = keyTip };
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MainWindow"/> class.
		/// </summary>
		public MainWindow() {
			InitializeComponent();

			foreach (RibbonCommand command in new RibbonCommand[] { NewCommand, SaveCommand, UndoCommand, PasteCommand, CutCommand, CopyCommand,
				FontSizeCommand, FontFamilyCommand, FontPointsCommand, FindCommand, StyleCommand, RotateCommand, FontDialogCommand })
				CommandBindings.Add(new CommandBinding(command, OnCommand));
			CommandBindings.Add(new CommandBinding(HighlightCommand, OnHighlight));
			CommandBindings.Add(new CommandBinding(PictureToolsCommand, OnPictureTools, OnPictureToolsCanExecute));
			CommandBindings.Add(new CommandBinding(ZoomInCommand, (s, e) => Status.FontSize += 2));
			CommandBindings.Add(new CommandBinding(ZoomOutCommand, (s, e) => Status.FontSize = System.Math.Max(8, Status.FontSize - 2)));
			CommandBindings.Add(new CommandBinding(ExitCommand, (s, e) => Close()));
			// The recent document menu opens a document (a click, or keys 1-9 while the menu is open) through ApplicationCommands.Open
			CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, OnOpen));

			RecentDocuments.Manager.Add(new DocumentReference(@"C:\Documents\Budget.xlsx"));
			RecentDocuments.Manager.Add(new DocumentReference(@"C:\Documents\Letter.docx"));
			RecentDocuments.Manager.Add(new DocumentReference(@"C:\Documents\Report.docx"));

			// The highlight colours: the theme colours, which the gallery adds shades of, and the standard colours
			List<SolidColorBrush> colors = new List<SolidColorBrush>();
			foreach (Color color in ColorPickerGallery.DefaultThemeColors) colors.Add(CreateColor(color, "Theme Colors", ColorPickerGalleryItemLayoutBehavior.Shaded));
			foreach (Color color in ColorPickerGallery.StandardColors) colors.Add(CreateColor(color, "Standard Colors", ColorPickerGalleryItemLayoutBehavior.Default));
			HighlightColors.CategorizedItemsSource = colors;

			// The popup gallery groups and filters a list of its own: the in-ribbon gallery's view of the styles stays whole
			StylePopupGallery.CategorizedItemsSource = new List<StyleName>((StyleName[])FindResource("Styles"));
		}

		/// <summary>
		/// Creates a colour of the highlight gallery in a category.
		/// </summary>
		private static SolidColorBrush CreateColor(Color color, string category, ColorPickerGalleryItemLayoutBehavior layoutBehavior) {
			SolidColorBrush brush = new SolidColorBrush(color);
			PopupGallery.SetCategory(brush, category);
			ColorPickerGallery.SetLayoutBehavior(brush, layoutBehavior);
			return brush;
		}

		/// <summary>
		/// Shows the command's label, and the value that a combo box, text box or gallery passes with it.
		/// </summary>
		private void OnCommand(object sender, ExecutedRoutedEventArgs e) {
			IValueCommandParameter parameter = e.Parameter as IValueCommandParameter;
			Status.Text = ((RibbonCommand)e.Command).Label + (parameter != null ? ": " + parameter.Value : "");
		}

		/// <summary>
		/// Highlights the status line with the colour chosen in the gallery, or yellow.
		/// </summary>
		private void OnHighlight(object sender, ExecutedRoutedEventArgs e) {
			IValueCommandParameter parameter = e.Parameter as IValueCommandParameter;
			Status.Background = (parameter != null ? parameter.Value as Brush : null) ?? Brushes.Yellow;
		}

		/// <summary>
		/// Shows or hides the Picture Tools tabs.
		/// </summary>
		private void OnPictureTools(object sender, ExecutedRoutedEventArgs e) {
			PictureTools.IsActive = !PictureTools.IsActive;
		}

		/// <summary>
		/// Checks each check box of the Picture tools command, the quick access toolbar's copy too, while the Picture Tools tabs are shown.
		/// </summary>
		private void OnPictureToolsCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = true;
			ICheckableCommandParameter parameter = e.Parameter as ICheckableCommandParameter;
			if (parameter == null) return;
			parameter.Handled = true;
			parameter.IsChecked = PictureTools.IsActive;
		}

		private void OnOpen(object sender, ExecutedRoutedEventArgs e) {
			IDocumentReference document = e.Parameter as IDocumentReference;
			if (document != null) Status.Text = "Opened " + document.DisplayName;
		}

		/// <summary>
		/// Shows the mini toolbar where a selection of the status line was made with the mouse.
		/// </summary>
		private void OnStatusMouseUp(object sender, MouseButtonEventArgs e) {
			if (Status.SelectionLength > 0) MiniToolBarService.Show((MiniToolBar)FindResource("SelectionBar"), Status, e.GetPosition(Status));
		}

	}

	/// <summary>
	/// A style of the Styles galleries: its text, shown and passed with the command, in a category (<c>PopupGallery.Category</c>).
	/// </summary>
	public class StyleName : DependencyObject {

		/// <summary>Gets or sets the text of the style.</summary>
		public string Text { get; set; }

		/// <summary>Returns the text of the style.</summary>
		public override string ToString() { return Text; }

	}
}
