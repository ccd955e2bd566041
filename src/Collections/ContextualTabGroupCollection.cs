using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Collections {
  /// <summary>
  /// Represents a collection of <see cref="ContextualTabGroup"/> objects.
  /// </summary>
  
  public class ContextualTabGroupCollection : RibbonControlCollection<ContextualTabGroup> {

    // Methods
    /// <summary>
    /// Initializes a new instance of the <see cref="ContextualTabGroupCollection"/> class.
    /// </summary>
    public ContextualTabGroupCollection() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextualTabGroupCollection"/> class.
    /// </summary>
    /// <param name="owner">The item that "owns" this collection.</param>
    public ContextualTabGroupCollection(Object owner) : base(owner, ControlContext.None) {
    }

  }

}
