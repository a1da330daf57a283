using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Builder = Infragistics.Practices.CompositeUI.WinForms.CompositeUIWinFormsBuilder;

/// <summary>
/// A panel that is a workspace.
/// </summary>
public class Workspace : Panel, IWorkspace
{
}

/// <summary>
/// Does the host's part: builds a root work item and a shell form into it, then tears the shell down.
/// </summary>
public static class Program
{
    /// <summary>
    /// Start the example.
    /// </summary>
    /// <param name="args">The names of the shell's workspaces.</param>
    public static void Main(string[] args)
    {
        Builder builder = new Builder();
        BuilderContext context = new BuilderContext();
        context.WorkItem = (WorkItem)builder.BuildUp(context, typeof(WorkItem), null, "Root");

        Panel panel = new Panel();
        foreach (string name in args)
        {
            panel.Controls.Add(new Workspace { Name = name });
        }

        Form shell = new Form();
        shell.Controls.Add(panel);
        builder.BuildUp(context, typeof(Form), shell, "Shell");
        Console.WriteLine("Items: " + string.Join(", ", context.WorkItem.Items.Cast<Control>().Select(c => c.Name)));

        builder.TearDown(context, shell);
        Console.WriteLine("Items left: " + context.WorkItem.Items.Count);
    }
}
