using System.Collections.Generic;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Input {
	/// <summary>
	/// Manages command user interface connections.
	/// </summary>
	public static class RibbonCommandUIManager {
		
		private static Dictionary<ICommand, IRibbonCommandUIProvider> data;

		#region Private Members

		internal static IRibbonCommandUIProvider GetCommandUIProviderInternal(ICommand command) {
			IRibbonCommandUIProvider value;
			if (command == null)
				return null;
			// Case 1: Command implements IRibbonCommandUIProvider
			else if ((value = (command as IRibbonCommandUIProvider)) != null)
				return value;
			// Case 2: Command is registered (command does not implement IRibbonCommandUIProvider)
			else if (LinkData.TryGetValue(command, out value))
				return value;
			return null;
		}

		#endregion

		#region Public Members
		
		/// <summary>
		/// Gets the link data <see cref="Dictionary{TKey,TValue}"/>.
		/// </summary>
		/// <value>The link data <see cref="Dictionary{TKey,TValue}"/>.</value>
		static Dictionary<ICommand, IRibbonCommandUIProvider> LinkData {
			get {
				if (data == null) data = new Dictionary<ICommand, IRibbonCommandUIProvider>();
				return data;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="IRibbonCommandUIProvider"/> instance registered to a command.
		/// </summary>
		/// <param name="command">The <see cref="ICommand"/> instance for which a <see cref="IRibbonCommandUIProvider"/> may or may not be registered.</param>
		/// <returns>The <see cref="IRibbonCommandUIProvider"/> registered for <paramref name="command"/>, or <c>null</c> if there is none.</returns>
		public static IRibbonCommandUIProvider GetUIProvider(ICommand command) {
			IRibbonCommandUIProvider value;
			if (command != null && LinkData.TryGetValue(command, out value))
				return value;
			return null;
		}

		/// <summary>
		/// Registers the specified <see cref="ICommand"/> instance with the specified <see cref="IRibbonCommandUIProvider"/> instance.
		/// </summary>
		/// <param name="command">The <see cref="ICommand"/> to associate with the specified <see cref="IRibbonCommandUIProvider"/>.</param>
		/// <param name="uiProvider">The <see cref="IRibbonCommandUIProvider"/> to associate with the specified <see cref="ICommand"/>.</param>
		public static void Register(ICommand command, IRibbonCommandUIProvider uiProvider) {
			RoutedUICommand routedUICommand = (command as RoutedUICommand);
			if ((routedUICommand != null) &&
					(uiProvider as RibbonCommandUIProvider != null) &&
					(uiProvider.Label == null)) {
				((RibbonCommandUIProvider)uiProvider).Label = routedUICommand.Text;
			}
			LinkData[command] = uiProvider;
		}

		/// <summary>
		/// Unregisters the specified <see cref="ICommand"/> from the <see cref="RibbonCommandUIManager"/>.
		/// </summary>
		/// <param name="command">The <see cref="ICommand"/> to unregister.</param>
		public static void Unregister(ICommand command) {
			LinkData.Remove(command);
		}
		
		/// <summary>
		/// Unregisters all <see cref="IRibbonCommandUIProvider"/> instances from the <see cref="RibbonCommandUIManager"/>.
		/// </summary>
		public static void UnregisterAll() {
			LinkData.Clear();
		}

		#endregion

	}

}
