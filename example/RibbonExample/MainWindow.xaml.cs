using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.DocumentManagement;

namespace RibbonExample {
	/// <summary>
	/// A window with a ribbon; the ribbon's commands write into the status text below it.
	/// </summary>
	public partial class MainWindow : Window {

		/// <summary>The New command: start a new document.</summary>
		public static readonly RibbonCommand NewCommand = Create("New", "Start a new document.");
		/// <summary>The Save command: save the document.</summary>
		public static readonly RibbonCommand SaveCommand = Create("Save", "Save the document.");
		/// <summary>The Exit command: close the window.</summary>
		public static readonly RibbonCommand ExitCommand = Create("Exit", "Close the window.");
		/// <summary>The Undo command: undo the last action.</summary>
		public static readonly RibbonCommand UndoCommand = Create("Undo", "Undo the last action.");
		/// <summary>The Paste command: paste from the clipboard.</summary>
		public static readonly RibbonCommand PasteCommand = Create("Paste", "Paste from the clipboard.");
		/// <summary>The Cut command: cut the selection.</summary>
		public static readonly RibbonCommand CutCommand = Create("Cut", "Cut the selection.");
		/// <summary>The Copy command: copy the selection.</summary>
		public static readonly RibbonCommand CopyCommand = Create("Copy", "Copy the selection.");
		/// <summary>The Size command: set the font size.</summary>
		public static readonly RibbonCommand FontSizeCommand = Create("Size", "Set the font size.");
		/// <summary>The Find command: type a word and press Enter.</summary>
		public static readonly RibbonCommand FindCommand = Create("Find", "Type a word and press Enter.");
		/// <summary>The Highlight command: highlight the text.</summary>
		public static readonly RibbonCommand HighlightCommand = Create("Highlight", "Highlight the text.");
		/// <summary>The Styles command: pick a style.</summary>
		public static readonly RibbonCommand StyleCommand = Create("Styles", "Pick a style.");
		/// <summary>The Picture tools command: show the Picture Tools tabs.</summary>
		public static readonly RibbonCommand PictureToolsCommand = Create("Picture tools", "Show the Picture Tools tabs.");
		/// <summary>The Rotate command: rotate the picture.</summary>
		public static readonly RibbonCommand RotateCommand = Create("Rotate", "Rotate the picture.");
		/// <summary>The Zoom in command: make the text larger.</summary>
		public static readonly RibbonCommand ZoomInCommand = Create("Zoom in", "Make the text larger.");
		/// <summary>The Zoom out command: make the text smaller.</summary>
		public static readonly RibbonCommand ZoomOutCommand = Create("Zoom out", "Make the text smaller.");

		/// <summary>
		/// Creates a command with a label and a screen tip description.
		/// </summary>
		private static RibbonCommand Create(string label, string screenTipDescription) {
			return new RibbonCommand(label.Replace(" ", ""), typeof(MainWindow), label, (ImageSource)null, null, screenTipDescription);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MainWindow"/> class.
		/// </summary>
		public MainWindow() {
			InitializeComponent();

			foreach (RibbonCommand command in new RibbonCommand[] { NewCommand, SaveCommand, UndoCommand, PasteCommand, CutCommand, CopyCommand,
				FontSizeCommand, FindCommand, StyleCommand, RotateCommand })
				CommandBindings.Add(new CommandBinding(command, OnCommand));
			CommandBindings.Add(new CommandBinding(HighlightCommand, OnHighlight));
			CommandBindings.Add(new CommandBinding(PictureToolsCommand, OnPictureTools));
			CommandBindings.Add(new CommandBinding(ZoomInCommand, (s, e) => Status.FontSize += 2));
			CommandBindings.Add(new CommandBinding(ZoomOutCommand, (s, e) => Status.FontSize = System.Math.Max(8, Status.FontSize - 2)));
			CommandBindings.Add(new CommandBinding(ExitCommand, (s, e) => Close()));
			// The recent document menu opens a document (a click, or keys 1-9 while the menu is open) through ApplicationCommands.Open
			CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, OnOpen));

			RecentDocuments.Manager.Add(new DocumentReference(@"C:\Documents\Budget.xlsx"));
			RecentDocuments.Manager.Add(new DocumentReference(@"C:\Documents\Letter.docx"));
			RecentDocuments.Manager.Add(new DocumentReference(@"C:\Documents\Report.docx"));
		}

		/// <summary>
		/// Shows the command's label, and the value that a combo box, text box or gallery passes with it.
		/// </summary>
		private void OnCommand(object sender, ExecutedRoutedEventArgs e) {
			IValueCommandParameter value = e.Parameter as IValueCommandParameter;
			Status.Text = ((RibbonCommand)e.Command).Label + (value != null ? ": " + value.Value : "");
		}

		private void OnHighlight(object sender, ExecutedRoutedEventArgs e) {
			Status.Background = (Brush)new BrushConverter().ConvertFromString(e.Parameter as string ?? "Yellow");
		}

		private void OnPictureTools(object sender, ExecutedRoutedEventArgs e) {
			PictureTools.IsActive = (ShowPictureTools.IsChecked == true);
		}

		private void OnOpen(object sender, ExecutedRoutedEventArgs e) {
			IDocumentReference document = e.Parameter as IDocumentReference;
			if (document != null) Status.Text = "Opened " + document.DisplayName;
		}

	}
}
