/*
 * Lazily builds a fixed set of shared ribbon commands, one per static property. Each getter
 * creates its RibbonCommand on first read and returns that same instance on every later read.
 * Every command is named after its property and owned by the Ribbon type. None of them has a
 * label, icons, a screen tip or input gestures until callers set them.
 */
namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {
	using QuaneniaSoftware.Windows.Controls.Ribbon;
  
	/// <summary>
	/// Represents default ribbon commands.
	/// </summary>
	public static class RibbonCommands {
		/// <summary>
		/// Each field stays null until its property is first read. After that, the field holds the
		/// one instance shared by everything that reads the property, so bindings and handlers
		/// registered against it apply wherever the property is used.
		/// </summary>
		private static RibbonCommand addToQuickAccessToolBar;
		private static RibbonCommand applyFilter;
		private static RibbonCommand closeWindow;
		private static RibbonCommand customizeQuickAccessToolBar;
		private static RibbonCommand maximizeWindow;
		private static RibbonCommand minimizeWindow;
		private static RibbonCommand removeFromQuickAccessToolBar;
		private static RibbonCommand restoreWindow;
		private static RibbonCommand toggleMinimization;
		private static RibbonCommand togglePin;
		private static RibbonCommand toggleQuickAccessToolBarLocation;

		/// <summary>
		/// Gets the AddToQuickAccessToolBar command.
		/// </summary>
		public static RibbonCommand AddToQuickAccessToolBar {
			get {
				// The two-argument constructor passes null for the label, both images, the screen
				// tip description and the gestures, so the new command starts with none of them.
				// Any property a caller later sets on this shared instance is seen by every other
				// user of the property.
				if (addToQuickAccessToolBar == null) addToQuickAccessToolBar = new RibbonCommand("AddToQuickAccessToolBar", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return addToQuickAccessToolBar;
			}
		}

		/// <summary>
		/// Gets the ApplyFilter command.
		/// </summary>
		public static RibbonCommand ApplyFilter {
			get {
				if (applyFilter == null) applyFilter = new RibbonCommand("ApplyFilter", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return applyFilter;
			}
		}
		
		/// <summary>
		/// Gets the CloseWindow command.
		/// </summary>
		public static RibbonCommand CloseWindow {
			get {
				// The window commands also use the Ribbon type as owner, so they are registered
				// under the same owner as the other commands here.
				if (closeWindow == null) closeWindow = new RibbonCommand("CloseWindow", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return closeWindow;
			}
		}
		
		/// <summary>
		/// Gets the CustomizeQuickAccessToolBar command.
		/// </summary>
		public static RibbonCommand CustomizeQuickAccessToolBar {
			get {
				if (customizeQuickAccessToolBar == null) customizeQuickAccessToolBar = new RibbonCommand("CustomizeQuickAccessToolBar", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return customizeQuickAccessToolBar;
			}
		}
		
		/// <summary>
		/// Gets the MaximizeWindow command.
		/// </summary>
		public static RibbonCommand MaximizeWindow {
			get {
				if (maximizeWindow == null) maximizeWindow = new RibbonCommand("MaximizeWindow", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return maximizeWindow;
			}
		}
		
		/// <summary>
		/// Gets the MinimizeWindow command.
		/// </summary>
		public static RibbonCommand MinimizeWindow {
			get {
				if (minimizeWindow == null) minimizeWindow = new RibbonCommand("MinimizeWindow", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return minimizeWindow;
			}
		}
		
		/// <summary>
		/// Gets the RemoveFromQuickAccessToolBar command.
		/// </summary>
		public static RibbonCommand RemoveFromQuickAccessToolBar {
			get {
				if (removeFromQuickAccessToolBar == null) removeFromQuickAccessToolBar = new RibbonCommand("RemoveFromQuickAccessToolBar", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return removeFromQuickAccessToolBar;
			}
		}
		
		/// <summary>
		/// Gets the RestoreWindow command.
		/// </summary>
		public static RibbonCommand RestoreWindow {
			get {
				if (restoreWindow == null) restoreWindow = new RibbonCommand("RestoreWindow", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return restoreWindow;
			}
		}
		
		/// <summary>
		/// Gets the ToggleMinimization command.
		/// </summary>
		public static RibbonCommand ToggleMinimization {
			get {
				if (toggleMinimization == null) toggleMinimization = new RibbonCommand("ToggleMinimization", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return toggleMinimization;
			}
		}
		
		/// <summary>
		/// Gets the TogglePin command.
		/// </summary>
		public static RibbonCommand TogglePin {
			get {
				// The name string matches the property name. RoutedCommand exposes it through
				// Name, which is how two commands with the same owner can be told apart.
				if (togglePin == null) togglePin = new RibbonCommand("TogglePin", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return togglePin;
			}
		}
		
		/// <summary>
		/// Gets the ToggleQuickAccessToolBarLocation command.
		/// </summary>
		public static RibbonCommand ToggleQuickAccessToolBarLocation {
			get {
				// The getter follows the same create-once pattern, so reading any of these
				// properties repeatedly never creates a second command.
				if (toggleQuickAccessToolBarLocation == null) toggleQuickAccessToolBarLocation = new RibbonCommand("ToggleQuickAccessToolBarLocation", typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Ribbon));
				return toggleQuickAccessToolBarLocation;
			}
		}
	}
}
