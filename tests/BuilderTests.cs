/*
 * Checks what the builder does to work items and forms. Building a work item must give it a
 * ControlActivationService, unless one is already registered, in which case that instance is kept.
 * Building a form must add each workspace nested anywhere under it to the work item's items only
 * once. Tearing the form down must remove those workspaces again.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
using Xunit;

namespace Infragistics.Practices.CompositeUI.WinForms
{
    public class BuilderTests
    {
        private class Workspace : Panel, IWorkspace
        {
        }

        /// <summary>
        /// Appends to Calls on each injection call and on teardown, so the test can count how often
        /// each hook ran and in what order.
        /// </summary>
        private class Shell : Form, IBuilderAware
        {
            public string Calls;

            [InjectionMethod]
            public void Inject() => Calls += "Inject ";

            public void OnTearingDown() => Calls += "TearDown";
        }

        private readonly CompositeUIWinFormsBuilder builder = new CompositeUIWinFormsBuilder();

        [Fact]
        public void WorkItemHoldsControlActivationServiceAndKeepsItsOwn()
        {
            WorkItem workItem = (WorkItem)builder.BuildUp(new BuilderContext(), typeof(WorkItem), null, null);
            Assert.IsType<ControlActivationService>(workItem.Services[typeof(IControlActivationService)]);
            workItem = new WorkItem();
            ControlActivationService service = new ControlActivationService();
            workItem.Services.Add<IControlActivationService>(service);
            // The work item already holds a service for this key, so the build must leave it as
            // the same instance rather than replace it.
            builder.BuildUp(new BuilderContext(), typeof(WorkItem), workItem, null);
            Assert.Same(service, workItem.Services[typeof(IControlActivationService)]);
        }

        [Fact]
        public void FormWorkspacesAreItemsUntilTornDown()
        {
            Workspace workspace = new Workspace();
            Panel panel = new Panel();
            panel.Controls.Add(workspace);
            Shell form = new Shell();
            form.Controls.Add(panel);
            BuilderContext context = new BuilderContext { WorkItem = new WorkItem() };
            builder.BuildUp(context, typeof(Form), form, null);
            // A second build of the same form must not add the workspace twice but still runs the
            // injection method again, which gives the two Inject entries.
            builder.BuildUp(context, typeof(Form), form, null);
            Assert.Equal(new object[] { workspace }, context.WorkItem.Items);
            builder.TearDown(context, form);
            // The workspace sits under the panel rather than directly on the form, so this only
            // passes if teardown also walks the child controls.
            Assert.Empty(context.WorkItem.Items);
            Assert.Equal("Inject Inject TearDown", form.Calls);
        }
    }
}
