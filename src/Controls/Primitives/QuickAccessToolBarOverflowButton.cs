using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
	/// <summary>
	/// Represents a QuickAccessToolBar overflow button.
	/// </summary>
	public class QuickAccessToolBarOverflowButton : PopupButton
	{
		
		/// <summary>
		/// Initializes the <see cref="QuickAccessToolBarOverflowButton"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static QuickAccessToolBarOverflowButton() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(QuickAccessToolBarOverflowButton), new FrameworkPropertyMetadata(typeof(QuickAccessToolBarOverflowButton)));
			RibbonControlService.ContextProperty.OverrideMetadata(typeof(QuickAccessToolBarOverflowButton), new FrameworkPropertyMetadata(ControlContext.QuickAccessToolBarOverflowButton));
			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(QuickAccessToolBarOverflowButton), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QuickAccessToolBarOverflowButton"/> class.
		/// </summary>
		public QuickAccessToolBarOverflowButton() {
		}

	}
}
