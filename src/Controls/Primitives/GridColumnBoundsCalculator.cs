using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Provides a control that can be used to calculate the bounds of the columns for the
	/// purpose of drawing sunken backgrounds in RibbonGroup containers.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GridColumnBoundsCalculator : FrameworkElement {

		private static readonly DependencyPropertyKey Column1BoundsPropertyKey;
		private static readonly DependencyPropertyKey Column2BoundsPropertyKey;
		
		public static readonly DependencyProperty Column1BoundsProperty;
		public static readonly DependencyProperty Column2BoundsProperty;

		/// <summary>
		/// Updates the control's bounds properties.
		/// </summary>
		private void UpdateBoundsValues() {
			Grid parentGrid = QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(this, typeof(Grid)) as Grid;
			if (parentGrid != null) {
				this.Column1Bounds = new Rect(0, 0, parentGrid.ColumnDefinitions[0].ActualWidth, parentGrid.ActualHeight);
				this.Column2Bounds = new Rect(parentGrid.ColumnDefinitions[0].ActualWidth, 0, parentGrid.ColumnDefinitions[1].ActualWidth, parentGrid.ActualHeight);
			}
		}

		/// <summary>
		/// Gets/sets the bounds of column 1.
		/// </summary>
		public Rect Column1Bounds {
			get {
				return (Rect)GetValue(Column1BoundsProperty);
			}
			private set {
				SetValue(Column1BoundsPropertyKey, value);
			}
		}

		/// <summary>
		/// Gets/sets the bounds of column 2.
		/// </summary>
		public Rect Column2Bounds {
			get {
				return (Rect)GetValue(Column2BoundsProperty);
			}
			private set {
				SetValue(Column2BoundsPropertyKey, value);
			}
		}

		static GridColumnBoundsCalculator() {
			Column1BoundsPropertyKey = DependencyProperty.RegisterReadOnly("Column1Bounds", typeof(Rect), typeof(GridColumnBoundsCalculator), new FrameworkPropertyMetadata());
			Column2BoundsPropertyKey = DependencyProperty.RegisterReadOnly("Column2Bounds", typeof(Rect), typeof(GridColumnBoundsCalculator), new FrameworkPropertyMetadata());
			Column1BoundsProperty = Column1BoundsPropertyKey.DependencyProperty;
			Column2BoundsProperty = Column2BoundsPropertyKey.DependencyProperty;
		}

		/// <summary>
		/// Raises the <see cref="FrameworkElement.SizeChanged"/> event, using the specified information as part of the eventual event data.
		/// </summary>
		/// <param name="sizeInfo">Details of the old and new size involved in the change.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);

			this.UpdateBoundsValues();
		}

	}
}
