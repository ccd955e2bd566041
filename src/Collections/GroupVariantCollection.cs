using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Collections {
  /// <summary>
  /// Represents a collection of <see cref="GroupVariant"/> objects.
  /// </summary>
  
  public class GroupVariantCollection : DeferrableObservableCollection<GroupVariant> {
  
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupVariantCollection"/> class.
    /// </summary>

    public GroupVariantCollection() {
    }

  }

}
