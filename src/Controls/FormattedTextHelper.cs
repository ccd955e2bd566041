using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Provides utillity methods for dealing with <see cref="FormattedText"/> objects.
	/// </summary>
	internal static class FormattedTextHelper {

		private static readonly MethodInfo _switchToUIMethodInfo = null;
		private static readonly ConstructorInfo _pixelsPerDipConstructorInfo = null;

		/// <summary>
		/// Initializes static members of the <see cref="FormattedTextHelper"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", 
			Justification = "Explicit static constructor is required to look up the reflection members.")]
		static FormattedTextHelper() {

			// Only the .Net 4 version is new
			if (Environment.Version.Major < 4) return;

			Type dispatcherHelper = null;
			Type pixelsPerDip = null;

			// Get all assemblies
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			for (int i = 0; i < assemblies.Length; i++) {
				Assembly assembly = assemblies[i];
				string assemblyName = assembly.FullName.ToUpperInvariant();

				if (assemblyName.StartsWith("WINDOWSBASE, ", StringComparison.OrdinalIgnoreCase)) {
					dispatcherHelper = assembly.GetType("MS.Internal.DispatcherHelper", false, true);
					if (pixelsPerDip != null)
						break;
				} // if

				if (assemblyName.StartsWith("WINDOWSBASE, ", StringComparison.OrdinalIgnoreCase)) {
					pixelsPerDip = assembly.GetType("MS.Internal.PixelsPerDip", false, true);
					if (dispatcherHelper != null)
						break;
				} // if
			} // for

			if ((dispatcherHelper == null) || (pixelsPerDip == null))
				return;

			_switchToUIMethodInfo = dispatcherHelper.GetMethod("SwitchToUI", BindingFlags.Static | BindingFlags.Public);
			_pixelsPerDipConstructorInfo = typeof(FormattedText).GetConstructor(new Type[] { typeof(string), typeof(CultureInfo), typeof(FlowDirection), typeof(Typeface), typeof(double), typeof(Brush), typeof(NumberSubstitution), pixelsPerDip });
		}

		/// <summary>
		/// Creates a new <see cref="FormattedText"/> instance.
		/// </summary>
		/// <param name="element">The <see cref="UIElement"/> for which the text is created.</param>
		/// <param name="text">The text to format.</param>
		/// <param name="culture">The culture information about the string.</param>
		/// <param name="flowDirection">The flow direction of the text. 
		/// <see cref="FlowDirection"/> specifies whether the text is displayed from right to left or left to right.</param>
		/// <param name="typeFace">The typeface.</param>
		/// <param name="emSize">The size in pixels of the em size.</param>
		/// <param name="foreground">The foreground style. This is most commonly a brush.</param>
		/// <returns>A new <see cref="FormattedText"/> instance.</returns>
		public static FormattedText Create(UIElement element, string text, CultureInfo culture, FlowDirection flowDirection, Typeface typeFace, double emSize, Brush foreground) {
			FormattedText formattedText = null;

			// Ensure we're in the proper context
			if (_switchToUIMethodInfo != null && _pixelsPerDipConstructorInfo != null) {
				object pixelsPerDip = _switchToUIMethodInfo.Invoke(null, new object[] { element });
				formattedText = _pixelsPerDipConstructorInfo.Invoke(new object[8] { text, culture, flowDirection, typeFace, emSize, foreground, null, pixelsPerDip }) as FormattedText;
			} // if

			// Just use old constructor (this will impact peformance dealing with different pixels/dip settings)
			if (formattedText == null)
				formattedText = new FormattedText(text, culture, flowDirection, typeFace, emSize, foreground);

			return formattedText;
		}
	}
}
