using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Infragistics.Practices.CompositeUI.WinForms
{
    /// <summary>
    /// Register the workspaces of a control chain with a work item.
    /// </summary>
    public static class IGWorkItemStrategy
    {
        /// <summary>
        /// Add each workspace of a control and its child controls to the work item items.
        /// </summary>
        /// <param name="workItem">The work item to add the workspaces to.</param>
        /// <param name="control">The control to look into.</param>
        public static void ProcessAddControl(WorkItem workItem, Control control)
        {
            if (control is IWorkspace && !workItem.Items.Contains(control))
            {
                workItem.Items.Add(control);
            }

            foreach (Control child in control.Controls)
            {
                ProcessAddControl(workItem, child);
            }
        }

        /// <summary>
        /// Remove a control and its child controls from the work item items.
        /// </summary>
        /// <param name="workItem">The work item to remove the controls from.</param>
        /// <param name="control">The control to remove.</param>
        public static void ProcessRemoveControl(WorkItem workItem, Control control)
        {
            workItem.Items.Remove(control);

            foreach (Control child in control.Controls)
            {
                ProcessRemoveControl(workItem, child);
            }
        }
    }
}
