// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Keeps the resource dictionary types registered for each theme and applies a theme's dictionaries,
	/// to the application as its current theme or to an element through the attached <c>Theme</c> property.
	/// </summary>
	public static class ThemeManager {

		private static readonly Dictionary<string, List<Type>> dictionaryTypes = new Dictionary<string, List<Type>>();
		private static string currentTheme;

		/// <summary>
		/// Identifies the <c>Theme</c> attached dependency property: the theme whose dictionaries are merged into the element's resources.
		/// </summary>
		public static readonly DependencyProperty ThemeProperty = DependencyProperty.RegisterAttached("Theme", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnThemeChanged)));

		/// <summary>
		/// Occurs when <see cref="CurrentTheme"/> has changed.
		/// </summary>
		public static event EventHandler CurrentThemeChanged;

		/// <summary>
		/// Gets or sets the current theme of the application. Setting it replaces the dictionaries of the previous theme in the
		/// application's resources with new instances of the dictionary types registered for the theme.
		/// </summary>
		/// <value>The name of the current theme, or <see langword="null"/> if none has been set.</value>
		public static string CurrentTheme {
			get { return currentTheme; }
			set {
				if (currentTheme == value) return;
				currentTheme = value;
				if (Application.Current != null) ApplyTheme(Application.Current.Resources, value);
				if (CurrentThemeChanged != null) CurrentThemeChanged(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the value of the <c>Theme</c> attached property of an element.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <returns>The name of the theme of the element, or <see langword="null"/> if none has been set.</returns>
		public static string GetTheme(DependencyObject obj) {
			return (string)obj.GetValue(ThemeProperty);
		}

		/// <summary>
		/// Sets the value of the <c>Theme</c> attached property of an element.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <param name="value">The name of the theme of the element.</param>
		public static void SetTheme(DependencyObject obj, string value) {
			obj.SetValue(ThemeProperty, value);
		}

		/// <summary>
		/// Registers a resource dictionary type for a theme; a theme may have dictionary types from several assemblies.
		/// </summary>
		/// <param name="theme">The name of the theme.</param>
		/// <param name="themeName">The display name of the theme.</param>
		/// <param name="dictionaryType">A <see cref="ThemedResourceDictionary"/> type with a public parameterless constructor.</param>
		public static void Register(string theme, string themeName, Type dictionaryType) {
			List<Type> types;
			if (!dictionaryTypes.TryGetValue(theme, out types)) {
				types = new List<Type>();
				dictionaryTypes.Add(theme, types);
			}
			if (!types.Contains(dictionaryType)) types.Add(dictionaryType);
		}

		/// <summary>
		/// Replaces the theme dictionaries merged into resources with new instances of the dictionary types registered for a theme.
		/// </summary>
		/// <param name="resources">The resources.</param>
		/// <param name="theme">The name of the theme, or <see langword="null"/> for none.</param>
		private static void ApplyTheme(ResourceDictionary resources, string theme) {
			Collection<ResourceDictionary> mergedDictionaries = resources.MergedDictionaries;
			for (int index = mergedDictionaries.Count - 1; index >= 0; index--)
				if (mergedDictionaries[index] is ThemedResourceDictionary) mergedDictionaries.RemoveAt(index);

			List<Type> types;
			if ((theme != null) && (dictionaryTypes.TryGetValue(theme, out types)))
				foreach (Type type in types) mergedDictionaries.Add((ThemedResourceDictionary)Activator.CreateInstance(type));
		}

		/// <summary>
		/// Called when the <c>Theme</c> attached property of an element has changed.
		/// </summary>
		/// <param name="d">The element.</param>
		/// <param name="e">The event data.</param>
		private static void OnThemeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			FrameworkElement element = d as FrameworkElement;
			if (element != null) ApplyTheme(element.Resources, (string)e.NewValue);
		}

	}
}
