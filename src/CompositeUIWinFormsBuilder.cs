using System;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Infragistics.Practices.CompositeUI.WinForms
{
    /// <summary>
    /// Represent a class that build up and tear down composite explorer object graphs.
    /// </summary>
    public class CompositeUIWinFormsBuilder : global::Microsoft.Practices.CompositeUI.WinForms.CompositeUIWinFormsBuilder
    {
        /// <summary>
        /// Build a new object.
        /// </summary>
        /// <param name="context">The current build context.</param>
        /// <param name="typeToBuild">The type to build.</param>
        /// <param name="instance">The instance to register.</param>
        /// <param name="idToBuild">The ID to build.</param>
        /// <param name="eventDirector">The event director.</param>
        /// <returns>The new created object.</returns>
        protected override object DoBuildUp(IBuilderContext context, Type typeToBuild, object instance, string idToBuild, IEventDirector eventDirector = null)
        {
            // Each build step is called on the base class one by one so that extra steps can be
            // placed between them; the order here decides what every later step can see.
            instance = base.CreateItem(context, typeToBuild, instance, idToBuild);
            base.SetCabProperties(context, typeToBuild, instance, idToBuild);
            if (instance != null)
            {
                base.InvokeInjectionMethods(context, typeToBuild, instance, idToBuild);
            }
            base.RegisterEvents(context, instance, eventDirector);
            base.RegisterCommands(context, instance);
            base.PerformRootWorkItemInitialization(instance);

            // register the control activation service early (right after setting all the properties).
            RegisterWinFormService(instance);

            // Control activation comes after RegisterWinFormService, so a work item built here
            // already has its own IControlActivationService when activation is wired up.
            base.RegisterControlActivation(context, instance);

            base.RegisterCabControlsRecursively(context, instance);

            // using this extension for using other controls.
            RegisterIGWorkItemStrategy(context, instance);

            // Notification and builder-aware calls come last, so listeners see an object whose
            // controls, activation and strategy hooks are already in place.
            base.PerformObjectBuiltNotification(context, instance);
            base.PerformBuilderAwareCalls(instance, idToBuild);

            return instance;
        }

        /// <summary>
        /// Destroy an existing instance.
        /// </summary>
        /// <param name="context">The current build context.</param>
        /// <param name="item">The instance to tear down.</param>
        /// <returns>The instance destroyed.</returns>
        protected override object DoTearDown(IBuilderContext context, object item)
        {
            // Teardown runs the build steps in reverse, so the strategy is unhooked before the
            // controls are unregistered, mirroring how it was hooked after them in DoBuildUp.
            base.UnPerformBuilderAwareCalls(context, item);
            base.UnPerformObjectBuiltNotification(context, item);
            UnRegisterIGWorkItemStrategy(context, item);
            base.UnRegisterCabControlsRecursively(context, item);
            base.UnRegisterControlActivation(context, item);
            base.UnRegisterCommands(context, item);
            base.UnRegisterEvents(context, item);

            return item;
        }

        /// <summary>
        /// Add a <see cref="IControlActivationService"/> to the built work item if it has none.
        /// </summary>
        /// <param name="instance">The instance builted.</param>
        private void RegisterWinFormService(object instance)
        {
            WorkItem workItem = instance as WorkItem;
            if (workItem != null)
            {
                // ContainsLocal looks only at this work item, so a service on a parent does not
                // stop a child from getting its own, and a service added beforehand is never
                // replaced.
                if (!workItem.Services.ContainsLocal(typeof(IControlActivationService)))
                {
                    workItem.Services.Add<IControlActivationService>(new ControlActivationService());
                }
            }
        }

        /// <summary>
        /// Register a control with the work item strategy.
        /// </summary>
        /// <param name="context">The current build context.</param>
        /// <param name="instance">The instance to register.</param>
        protected void RegisterIGWorkItemStrategy(IBuilderContext context, object instance)
        {
            // Objects that are not controls, including work items, are skipped by the strategy.
            if (instance is Control)
            {
                IGWorkItemStrategy.ProcessAddControl(GetWorkItem(instance, context), instance as Control);
            }
        }

        /// <summary>
        /// Unregister a control from the work item strategy.
        /// </summary>
        /// <param name="context">The current build context.</param>
        /// <param name="instance">The instance to register.</param>
        protected void UnRegisterIGWorkItemStrategy(IBuilderContext context, object instance)
        {
            if (instance is Control)
            {
                IGWorkItemStrategy.ProcessRemoveControl(GetWorkItem(instance, context), instance as Control);
            }
        }
    }
}
