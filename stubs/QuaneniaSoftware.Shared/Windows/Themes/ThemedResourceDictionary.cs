// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System;
using System.IO.Packaging;
using System.Reflection;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides a base for the resource dictionaries that make up a theme.
	/// </summary>
	public abstract class ThemedResourceDictionary : ResourceDictionary {

		/// <summary>
		/// Returns the pack URI of a location inside an assembly.
		/// </summary>
		/// <param name="assembly">The assembly.</param>
		/// <param name="location">The location inside the assembly.</param>
		/// <returns>The URI <c>pack://application:,,,/</c><i>assembly name</i><c>;component/</c><i>location</i>.</returns>
		public static Uri GetLocationUri(Assembly assembly, string location) {
			return new Uri(PackUriHelper.UriSchemePack + "://application:,,,/" + assembly.GetName().Name + ";component/" + location.TrimStart('/'), UriKind.Absolute);
		}

		/// <summary>
		/// Gets the URI for the location of this <see cref="ResourceDictionary"/> instance.
		/// </summary>
		/// <value>The URI for the location of this <see cref="ResourceDictionary"/> instance.</value>
		public abstract Uri LocationUri { get; }

		/// <summary>
		/// Gets the name of the theme that this <see cref="ThemedResourceDictionary"/> instance belongs to.
		/// </summary>
		/// <value>The name of the theme that this <see cref="ThemedResourceDictionary"/> instance belongs to.</value>
		public abstract string Theme { get; }

	}
}
