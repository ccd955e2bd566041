using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
	/// <summary>
	/// Represents a QuickAccessToolBar customize button.
	/// </summary>
	public class QuickAccessToolBarCustomizeButton : PopupButton
	{
		
		/// <summary>
		/// Initializes the <see cref="QuickAccessToolBarCustomizeButton"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static QuickAccessToolBarCustomizeButton() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(QuickAccessToolBarCustomizeButton), new FrameworkPropertyMetadata(typeof(QuickAccessToolBarCustomizeButton)));
			RibbonControlService.ContextProperty.OverrideMetadata(typeof(QuickAccessToolBarCustomizeButton), new FrameworkPropertyMetadata(ControlContext.QuickAccessToolBarCustomizeButton));
			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(QuickAccessToolBarCustomizeButton), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QuickAccessToolBarCustomizeButton"/> class.
		/// </summary>
		public QuickAccessToolBarCustomizeButton() {
		}

	}
}
