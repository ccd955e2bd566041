using System;
using System.Collections;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

  /// <summary>
  /// Represents a variant for a <see cref="Group"/> that can be applied at a specified priority.
  /// </summary>
  
  public class GroupVariant {

    // Fields
    private Int32 priority;
    private VariantSize size = VariantSize.Large;
    private Int32 stepCount = 1;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="GroupVariant"/> class.
    /// </summary>

    public GroupVariant() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GroupVariant"/> class.
    /// </summary>
    /// <param name="priority">The priority with which the variant will be applied starting from zero.</param>
    /// <param name="size">The size of the group the first time the variant is applied.</param>

    public GroupVariant(Int32 priority, VariantSize size) : this() {
      this.priority = priority;
      this.size = size;
    }

    /// <summary>
    /// Gets or sets the step count at which to apply the variant.
    /// </summary>
    /// <value>The step count.</value>

    internal Int32 StepCount {
      get { return stepCount; }
      set { stepCount = value; }
    }
    
    /// <summary>
    /// Gets or sets the priority with which the variant will be applied starting from zero.
    /// Zero is a priority higher than all other custom variant priorities.
    /// </summary>
    /// <value>The priority with which the variant will be applied starting from zero.</value>
    
    public Int32 Priority {
      get { return priority; }
      set { priority = value; }
    }

    /// <summary>
    /// Gets or sets the size of the group the first time the variant is applied.
    /// </summary>
    /// <value>The size of the group the first time the variant is applied.</value>
    
    public VariantSize Size {
      get { return size; }
      set { size = value; }
    }

    internal class PriorityComparer : IComparer {
      
      // Methods
      public Int32 Compare(Object x, Object y) {
        GroupVariant variant1 = (GroupVariant)x;
        GroupVariant variant2 = (GroupVariant)y;
        return variant1.priority.CompareTo(variant2.priority);
      }
    }

  }

}
