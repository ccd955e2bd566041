/*
 * Chooses how large each ribbon group in the presenter is drawn so that the row of groups fits the
 * available width. CalculateVariants builds a table with one row per layout step, running from all
 * groups Large down to each group's minimum size, and stores each row's summed width.
 * UpdateVariants runs at the start of both measure and arrange, picks the first row that fits and
 * pushes its sizes and step to every Group. The table is built lazily through EnsureVariants and
 * dropped by InvalidateVariants whenever the items change.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;


using System.Text.RegularExpressions;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;




namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
    public class GroupPresenter : ScrollableHorizontalSelector
    {
        /// <summary>
        /// Holds a bit set of Flags; SetFlag with true ORs the bit in, and with false clears only
        /// that bit, leaving the others unchanged.
        /// </summary>
        private class FlagManager
        {
            private GroupPresenter.Flags flags;
            internal void SetFlag(GroupPresenter.Flags flag, bool value)
            {
                if (value)
                {
                    this.flags |= flag;
                    return;
                }
                this.flags &= ~flag;
            }
        }
        // Fields
        private GroupPresenter.FlagManager flagManager = new GroupPresenter.FlagManager();
        /// <summary>
        /// Row of the table currently applied to the groups, or -1 for none; CalculateVariants
        /// resets it to -1 so the next UpdateVariants always sees a change and re-applies sizes.
        /// </summary>
        private int variantIndex = -1;
        // Flags
        [Flags]
        private enum Flags
        {
            Calculating = 1,
            UpdatingVariants = 2
        }
        // Constants
        private const int SizeColumnOffset = 2;
        /// <summary>
        /// Each table row holds its rounded-up total width in column 0, its step in column 1, and
        /// from column 2 onward the VariantSize of each item in item order, so three groups give
        /// five columns.
        /// </summary>
        private const int StepColumn = 1;
        private const int WidthColumn = 0;
        // Fields
        private int[,] variants;
        // Properties
        private int ExpandedVariantIndex
        {
            // Returns the first row whose step is 0 or 1, so for leading Large rows with steps 2,
            // 1, 0 it returns row 1; returns 0 when there is no table or no row qualifies.
            get
            {
                if (this.variants != null)
                {
                    for (int row = 0; row < this.variants.GetLength(0); row++)
                    {
                        if (this.variants[row, StepColumn] <= 1)
                        {
                            return row;
                        }
                    }
                }
                return 0;
            }
        }
        private double ExpandedWidth
        {
            // MeasureOverride caps the desired width with this, so rows using steps above 1 never
            // widen the desired size.
            get
            {
                if (this.variants != null)
                {
                    return this.variants[this.ExpandedVariantIndex, WidthColumn];
                }
                return 0.0;
            }
        }

        // Methods
        public GroupPresenter() : base()
        {
        }
        internal void EnsureVariants()
        {
            if (this.variants == null)
            {
                // The table is built lazily on first use and kept until InvalidateVariants clears it, so item
                // or priority changes must go through InvalidateVariants to take effect.
                this.CalculateVariants();
            }
        }
        internal void InvalidateVariants(bool forceUpdate)
        {
            // Clearing the table makes the next EnsureVariants rebuild it; without forceUpdate the
            // rebuild waits for the next measure or arrange pass.
            this.variants = null;
            if (forceUpdate)
            {
                // Re-measuring and running layout synchronously means the new sizes are applied
                // before the call returns.
                this.InvalidateMeasure();
                this.UpdateLayout();
            }
        }
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The row is chosen again for the final width, since the arrange width can differ from
            // the measured one.
            this.UpdateVariants(arrangeBounds.Width);
            double totalWidth = 0.0;
            // Sums the desired widths the groups report after their sizes were set; every item
            // must be a Group or the cast throws.
            IEnumerator enumerator = ((IEnumerable)this.Items).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Group group = (Group)enumerator.Current;
                    totalWidth += group.DesiredSize.Width;
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // The total is rounded up; an arrange width at or below it sets IsMinContentWidth.
            this.MinContentWidth = Math.Ceiling(totalWidth);
            this.UpdateCanScrollValues(arrangeBounds.Width);
            this.IsMinContentWidth = (arrangeBounds.Width <= this.MinContentWidth);
            return base.ArrangeOverride(arrangeBounds);
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            this.UpdateVariants(availableSize.Width);
            Size result = base.MeasureOverride(availableSize);
            // The width never exceeds the available width or the expanded row's width, and the
            // height is at least the standard ribbon group height even when the children are
            // shorter.
            return new Size(Math.Min(availableSize.Width, this.ExpandedWidth), Math.Max(result.Height, RibbonMeasurements.GroupHeight));
        }
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            // The table is rebuilt lazily on the next layout pass, and InvalidateArrange makes
            // sure that pass happens.
            this.InvalidateVariants(false);
            this.InvalidateArrange();
        }
private void UpdateVariants(double availableWidth)
{
    // A zero or negative width leaves the current sizes untouched.
    if (availableWidth <= 0)
    {
        return;
    }
    // The flag stays set for the whole update and is cleared in the finally block even if a group
    // throws.
    this.flagManager.SetFlag(GroupPresenter.Flags.UpdatingVariants, true);
    try
    {
        this.EnsureVariants();
        // Still null here only when there are no items.
        if (this.variants == null)
        {
            return;
        }
        int previousVariantIndex = this.variantIndex;
        bool isInDesignMode = DesignerProperties.GetIsInDesignMode(this);
        // Takes the first row whose width fits; with widths 900, 700 and 500 and 750 available it
        // stops at row 1, and when none fits the loop ends on the last, minimum-size row. In the
        // designer the first row with step 0 is used regardless of width.
        for (int row = 0; row < this.variants.GetLength(0); row++)
        {
            this.variantIndex = row;
            if (isInDesignMode)
            {
                if (this.variants[row, StepColumn] == 0)
                {
                    break;
                }
            }
            else if (availableWidth >= this.variants[row, WidthColumn])
            {
                break;
            }
        }
        // Groups are resized only when the chosen row changes, so repeated layout passes skip this
        // work.
        if (this.variantIndex == previousVariantIndex)
        {
            return;
        }
        int expandedVariantIndex = this.ExpandedVariantIndex;
        for (int i = 0; i < this.Items.Count; i++)
        {
            Group group = (Group)this.Items[i];
            // Each group gets its own size column plus the row's shared step, and is told whether
            // the row lies past the expanded row.
            group.SetVariantSize((VariantSize)this.variants[this.variantIndex, SizeColumnOffset + i], this.variants[this.variantIndex, StepColumn], this.variantIndex > expandedVariantIndex);
            group.UpdateLayout();
        }
    }
    finally
    {
        this.flagManager.SetFlag(GroupPresenter.Flags.UpdatingVariants, false);
    }
}
private void CalculateVariants()
{
    this.flagManager.SetFlag(GroupPresenter.Flags.Calculating, true);
    try
    {
        this.variantIndex = -1;
        if (this.Items.Count == 0)
        {
            this.variants = null;
            return;
        }

        // Distinct priority values across all groups, sorted ascending, so the lowest value is
        // applied first as the presenter shrinks.
        List<int> priorities = new List<int>();
        foreach (Group group in this.Items)
        {
            foreach (GroupVariant variant in group.Variants)
            {
                if (!priorities.Contains(variant.Priority))
                {
                    priorities.Add(variant.Priority);
                }
            }
        }
        priorities.Sort();
        // Each group is reset with whether any priorities exist before its variants are queried
        // below.
        bool hasNoPriorities = priorities.Count == 0;
        foreach (Group group in this.Items)
        {
            group.ResetVariants(hasNoPriorities);
        }

        int[] sizes = new int[this.Items.Count];
        // Number of all-Large rows: the largest Large inner length among the groups, but at least
        // 1.
        int largeStepCount = 1;
        for (int i = 0; i < sizes.Length; i++)
        {
            sizes[i] = (int)VariantSize.Large;
            largeStepCount = Math.Max(largeStepCount, ((Group)this.Items[i]).GetVariantInnerLength(VariantSize.Large));
        }

        int row = 0;
        if (priorities.Count > 0)
        {
            int[] stepCounts = new int[priorities.Count];
            // The extra row is the final minimum-size row; two Large steps and levels needing 1
            // and 3 steps give 2 + 1 + 1 + 3 = 7 rows.
            int rowCount = largeStepCount + 1;
            for (int p = 0; p < priorities.Count; p++)
            {
                int priority = priorities[p];
                stepCounts[p] = 1;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    GroupVariant variant = ((Group)this.Items[i]).GetVariantAtPriorityLevel(priority);
                    // A level gets more than one step only from groups that move from Large to
                    // Medium at that level; sizes carries each group's size from the previous
                    // level to detect that.
                    if (variant.Size == VariantSize.Medium && sizes[i] == (int)VariantSize.Large)
                    {
                        stepCounts[p] = Math.Max(stepCounts[p], variant.StepCount);
                    }
                    sizes[i] = (int)variant.Size;
                }
                rowCount += stepCounts[p];
            }

            this.variants = new int[rowCount, SizeColumnOffset + this.Items.Count];
            // Rows are written widest first: Large rows with steps counting down to 0, then each
            // level's rows counting down, and last the minimum row, whose step column stays 0.
            for (int step = largeStepCount - 1; step >= 0; step--)
            {
                this.variants[row, StepColumn] = step;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.variants[row, SizeColumnOffset + i] = (int)VariantSize.Large;
                }
                row++;
            }
            for (int p = 0; p < priorities.Count; p++)
            {
                int priority = priorities[p];
                for (int step = stepCounts[p] - 1; step >= 0; step--)
                {
                    this.variants[row, StepColumn] = step;
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        GroupVariant variant = ((Group)this.Items[i]).GetVariantAtPriorityLevel(priority);
                        this.variants[row, SizeColumnOffset + i] = (int)variant.Size;
                    }
                    row++;
                }
            }
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.variants[row, SizeColumnOffset + i] = (int)((Group)this.Items[i]).MinimumVariantSize;
            }
        }
        else
        {
            int[] stepCounts = new int[this.Items.Count * 3];
            // There is no extra row here because the all-Large step-0 row comes from the first
            // shrink combination, so the Large loop below stops at step 1.
            int rowCount = largeStepCount;
            int index = 0;
            for (VariantSize size = VariantSize.Large; size > 0; size = size - 1)
            {
                // Groups after index lastUnreduced are one enum value below size, so shrinking
                // starts at the right end: all groups at size, then the last one lowered, then the
                // last two, and the next size level starts with all lowered.
                for (int lastUnreduced = this.Items.Count - 1; lastUnreduced >= 0; lastUnreduced--)
                {
                    stepCounts[index] = 1;
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        VariantSize groupSize = size - (i > lastUnreduced ? 1 : 0);
                        if (groupSize == VariantSize.Medium && sizes[i] == (int)VariantSize.Large)
                        {
                            stepCounts[index] = Math.Max(stepCounts[index], ((Group)this.Items[i]).GetVariantInnerLength(groupSize));
                        }
                        sizes[i] = (int)groupSize;
                    }
                    rowCount += stepCounts[index++];
                }
            }

            this.variants = new int[rowCount, SizeColumnOffset + this.Items.Count];
            index = 0;
            for (int step = largeStepCount - 1; step >= 1; step--)
            {
                this.variants[row, StepColumn] = step;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.variants[row, SizeColumnOffset + i] = (int)VariantSize.Large;
                }
                row++;
            }
            for (VariantSize size = VariantSize.Large; size > 0; size = size - 1)
            {
                for (int lastUnreduced = this.Items.Count - 1; lastUnreduced >= 0; lastUnreduced--)
                {
                    for (int step = stepCounts[index++] - 1; step >= 0; step--)
                    {
                        this.variants[row, StepColumn] = step;
                        for (int i = 0; i < this.Items.Count; i++)
                        {
                            Group group = (Group)this.Items[i];
                            // A group's size is never written below its MinimumVariantSize.
                            VariantSize groupSize = (VariantSize)Math.Max((int)size - (i > lastUnreduced ? 1 : 0), (int)group.MinimumVariantSize);
                            this.variants[row, SizeColumnOffset + i] = (int)groupSize;
                        }
                        row++;
                    }
                }
            }
            for (int i = 0; i < this.Items.Count; i++)
            {
                Group group = (Group)this.Items[i];
                // The final row uses each group's minimum size, clamped at 0.
                this.variants[row, SizeColumnOffset + i] = Math.Max(0, (int)group.MinimumVariantSize);
            }
        }

        // Each row's width is the sum of the group inner widths, rounded up; Large groups in rows
        // after the expanded row are measured at step 0.
        int expandedVariantIndex = this.ExpandedVariantIndex;
        for (int r = 0; r < this.variants.GetLength(0); r++)
        {
            double width = 0.0;
            for (int i = 0; i < this.Items.Count; i++)
            {
                Group group = (Group)this.Items[i];
                VariantSize size = (VariantSize)this.variants[r, SizeColumnOffset + i];
                int step = this.variants[r, StepColumn];
                if (size == VariantSize.Large && r > expandedVariantIndex)
                {
                    step = 0;
                }
                width += group.GetVariantInnerWidth(size, step);
            }
            this.variants[r, WidthColumn] = (int)Math.Ceiling(width);
        }
    }
    finally
    {
        // Cleared in finally so the flag does not stay set if building throws.
        this.flagManager.SetFlag(GroupPresenter.Flags.Calculating, false);
    }
}
    }
}
