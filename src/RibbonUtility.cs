using System.ComponentModel;
using System.Resources;
using System.Windows;
using QuaneniaSoftware.Products.Ribbon;

namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides utility methods for the ribbon.
	/// </summary>
	internal static class RibbonUtility {

		private static ResourceManager resourceManager;

		/// <summary>
		/// Returns the <see cref="ResourceManager"/> that holds the string resources of the ribbon.
		/// </summary>
		/// <returns>The <see cref="ResourceManager"/> that holds the string resources of the ribbon.</returns>
		internal static ResourceManager GetResourceManager() {
			if (resourceManager == null) resourceManager = new ResourceManager(typeof(SR));
			return resourceManager;
		}

		/// <summary>
		/// Returns whether the code runs in a designer.
		/// </summary>
		/// <returns><c>true</c> if the code runs in a designer; otherwise, <c>false</c>.</returns>
		internal static bool IsInDesignMode() {
			return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
		}

	}
}
