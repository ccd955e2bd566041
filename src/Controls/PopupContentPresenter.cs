using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents the presenter of the content of a popup in the template of the control that opens it, which is its templated parent.
	/// </summary>
	public class PopupContentPresenter : ContentPresenter {
	}
}
