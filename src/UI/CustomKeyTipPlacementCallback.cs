using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI
{
	/// <summary>
	/// Specifies the method used to determine the position of the key tip.
	/// </summary>
	/// <param name="keyTipSize">The size of the key tip.</param>
	/// <param name="ownerElement">The element that the key tip is for.</param>
	/// <param name="defaultLocation">The location of the key tip if the callback is not implemented.</param>
	public delegate Point CustomKeyTipPlacementCallback(Size keyTipSize, UIElement ownerElement, Point defaultLocation);
}
