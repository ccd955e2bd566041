// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Represents a resource dictionary that holds the resources of an owner dictionary, its colours and brushes tinted.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The resources are copied from the owner, and its merged dictionaries, when the dictionary is created. A colour, a
	/// <see cref="SolidColorBrush"/> or a <see cref="GradientBrush"/> is tinted by taking the hue and saturation of the tint
	/// colour and keeping its own lightness and opacity; other resources are kept as they are.
	/// </para>
	/// <para>
	/// A resource belongs to the tint group named by its key (the <see cref="ComponentResourceKey.ResourceId"/> of a
	/// <see cref="ComponentResourceKey"/>) up to the first dot, as <c>"RibbonControl"</c> for <c>"RibbonControl.OuterBorderNormal"</c>;
	/// a resource of a changing state (a key naming <c>Hover</c>, <c>Pressed</c>, <c>PopupOpen</c> or <c>Selected</c>) belongs
	/// first to that name followed by <c>"State"</c>, as <c>"RibbonControlState"</c>. A resource of a group in
	/// <see cref="TintGroups"/> is tinted by the colour of that group; otherwise a resource of an untinted group is kept
	/// as it is; any other is tinted by the tint colour.
	/// </para>
	/// </remarks>
	public class TintedResourceDictionary : ResourceDictionary {

		private static readonly string[] stateNames = { "Hover", "Pressed", "PopupOpen", "Selected" };

		private readonly Dictionary<object, object> ownerResources = new Dictionary<object, object>();
		private readonly Color tintColor;
		private readonly ObservableCollection<TintGroup> tintGroups = new ObservableCollection<TintGroup>();
		private readonly ICollection<TintGroup> untintedGroups;

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedResourceDictionary"/> class.
		/// </summary>
		/// <param name="owner">The dictionary whose resources are tinted.</param>
		/// <param name="tintColor">The colour that tints the resources.</param>
		/// <param name="untintedGroups">The groups whose resources are not tinted.</param>
		public TintedResourceDictionary(ResourceDictionary owner, Color tintColor, ICollection<TintGroup> untintedGroups) {
			this.tintColor = tintColor;
			this.untintedGroups = untintedGroups;
			CopyResources(owner);
			ApplyTint();
			tintGroups.CollectionChanged += delegate { ApplyTint(); };
		}

		/// <summary>
		/// Gets the groups whose resources are tinted by a colour of their own.
		/// </summary>
		/// <value>The groups whose resources are tinted by a colour of their own.</value>
		public ICollection<TintGroup> TintGroups {
			get { return tintGroups; }
		}

		/// <summary>
		/// Sets each resource to the owner's resource, tinted as its group says.
		/// </summary>
		private void ApplyTint() {
			foreach (KeyValuePair<object, object> entry in ownerResources) {
				Color? color = GetTintColor(entry.Key);
				this[entry.Key] = (color.HasValue ? Tint(entry.Value, color.Value) : entry.Value);
			}
		}

		/// <summary>
		/// Copies the resources of a dictionary and of its merged dictionaries, in the order in which a lookup prefers them.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		private void CopyResources(ResourceDictionary dictionary) {
			foreach (ResourceDictionary mergedDictionary in dictionary.MergedDictionaries)
				CopyResources(mergedDictionary);
			foreach (DictionaryEntry entry in dictionary)
				ownerResources[entry.Key] = entry.Value;
		}

		/// <summary>
		/// Returns the colour that tints a resource.
		/// </summary>
		/// <param name="key">The key of the resource.</param>
		/// <returns>The colour, or <see langword="null"/> if the resource is not tinted.</returns>
		private Color? GetTintColor(object key) {
			ComponentResourceKey componentResourceKey = key as ComponentResourceKey;
			string id = (componentResourceKey != null ? componentResourceKey.ResourceId : key) as string;
			if (id == null) return tintColor;

			string group = id.Split('.')[0];
			string[] groupNames = { group };
			foreach (string stateName in stateNames)
				if (id.IndexOf(stateName, group.Length, StringComparison.Ordinal) >= 0) groupNames = new string[] { group + "State", group };

			foreach (string groupName in groupNames)
				foreach (TintGroup tintGroup in tintGroups)
					if (tintGroup.Name == groupName) return tintGroup.Color;
			foreach (string groupName in groupNames)
				foreach (TintGroup untintedGroup in untintedGroups)
					if (untintedGroup.Name == groupName) return null;
			return tintColor;
		}

		/// <summary>
		/// Returns a colour tinted: the hue and saturation of the tint colour, the lightness and opacity of the colour.
		/// </summary>
		/// <param name="color">The colour.</param>
		/// <param name="tint">The tint colour.</param>
		/// <returns>The tinted colour.</returns>
		private static Color Tint(Color color, Color tint) {
			UIColor tintUIColor = UIColor.FromColor(tint);
			UIColor result = UIColor.FromColor(color);
			result.HlsHue = tintUIColor.HlsHue;
			result.HlsSaturation = tintUIColor.HlsSaturation;
			return result.ToColor();
		}

		/// <summary>
		/// Returns a resource tinted, if it is a colour or a solid or gradient brush; otherwise the resource itself.
		/// </summary>
		/// <param name="value">The resource.</param>
		/// <param name="tint">The tint colour.</param>
		/// <returns>The tinted resource.</returns>
		private static object Tint(object value, Color tint) {
			if (value is Color) return Tint((Color)value, tint);

			SolidColorBrush solidColorBrush = value as SolidColorBrush;
			if (solidColorBrush != null) {
				solidColorBrush = solidColorBrush.Clone();
				solidColorBrush.Color = Tint(solidColorBrush.Color, tint);
				return solidColorBrush;
			}

			GradientBrush gradientBrush = value as GradientBrush;
			if (gradientBrush != null) {
				gradientBrush = gradientBrush.Clone();
				foreach (GradientStop gradientStop in gradientBrush.GradientStops)
					gradientStop.Color = Tint(gradientStop.Color, tint);
				return gradientBrush;
			}

			return value;
		}

	}
}
