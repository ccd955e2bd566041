using System;

namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides the compatibility switches of the ribbon, which an application sets through <see cref="AppContext"/>.
	/// </summary>
	internal static class CompatibilityManager {

		private const string DisablePixelAlignmentEffectsSwitchName = "QuaneniaSoftware.Windows.Controls.Ribbon.DisablePixelAlignmentEffects";

		/// <summary>
		/// Returns whether the application has disabled the pixel alignment effects.
		/// </summary>
		/// <returns><c>true</c> if the application has set the switch; otherwise, <c>false</c>.</returns>
		internal static bool DisablePixelAlignmentEffects() {
			bool isEnabled;
			return AppContext.TryGetSwitch(DisablePixelAlignmentEffectsSwitchName, out isEnabled) && isEnabled;
		}

	}
}
