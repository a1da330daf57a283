// A plain stand-in for the Composite UI Application Block, which is not to be had.
// It holds only the members that src/ calls; most build steps do nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI;

namespace Microsoft.Practices.ObjectBuilder
{
    public interface IBuilderContext
    {
        WorkItem WorkItem { get; }
    }

    public class BuilderContext : IBuilderContext
    {
        public WorkItem WorkItem { get; set; }
    }

    /// <summary>
    /// Has only OnTearingDown here, whereas ObjectBuilder's IBuilderAware also declares OnBuiltUp,
    /// which takes the build id.
    /// </summary>
    public interface IBuilderAware
    {
        void OnTearingDown();
    }

    public class InjectionMethodAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.CompositeUI
{
    public interface IEventDirector
    {
    }

    public class ServiceCollection : Dictionary<Type, object>
    {
        public bool ContainsLocal(Type serviceType) => ContainsKey(serviceType);

        public void Add<T>(T service) => Add(typeof(T), service);
    }

    public class WorkItem
    {
        public ServiceCollection Services { get; } = new ServiceCollection();

        public List<object> Items { get; } = new List<object>();
    }
}

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface IWorkspace
    {
    }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
    using Microsoft.Practices.ObjectBuilder;

    public interface IControlActivationService
    {
    }

    public class ControlActivationService : IControlActivationService
    {
    }

    public class CompositeUIWinFormsBuilder
    {
        public object BuildUp(IBuilderContext context, Type typeToBuild, object existing, string idToBuild) => DoBuildUp(context, typeToBuild, existing, idToBuild, null);

        public object TearDown(IBuilderContext context, object item) => DoTearDown(context, item);

        protected virtual object DoBuildUp(IBuilderContext context, Type typeToBuild, object instance, string idToBuild, IEventDirector eventDirector) => CreateItem(context, typeToBuild, instance, idToBuild);

        protected virtual object DoTearDown(IBuilderContext context, object item) => item;

        protected object CreateItem(IBuilderContext context, Type typeToBuild, object instance, string idToBuild) => instance ?? Activator.CreateInstance(typeToBuild);

        protected WorkItem GetWorkItem(object instance, IBuilderContext context) => context.WorkItem;

        protected void SetCabProperties(IBuilderContext context, Type typeToBuild, object instance, string idToBuild)
        {
        }

        protected void InvokeInjectionMethods(IBuilderContext context, Type typeToBuild, object instance, string idToBuild)
        {
            foreach (var method in instance.GetType().GetMethods().Where(m => m.IsDefined(typeof(InjectionMethodAttribute), true)))
            {
                method.Invoke(instance, null);
            }
        }

        protected void RegisterEvents(IBuilderContext context, object instance, IEventDirector eventDirector)
        {
        }

        protected void RegisterCommands(IBuilderContext context, object instance)
        {
        }

        protected void PerformRootWorkItemInitialization(object instance)
        {
        }

        protected void RegisterControlActivation(IBuilderContext context, object instance)
        {
        }

        protected void RegisterCabControlsRecursively(IBuilderContext context, object instance)
        {
        }

        protected void PerformObjectBuiltNotification(IBuilderContext context, object instance)
        {
        }

        protected void PerformBuilderAwareCalls(object instance, string idToBuild)
        {
        }

        protected void UnPerformBuilderAwareCalls(IBuilderContext context, object item)
        {
            (item as IBuilderAware)?.OnTearingDown();
        }

        protected void UnPerformObjectBuiltNotification(IBuilderContext context, object item)
        {
        }

        protected void UnRegisterCabControlsRecursively(IBuilderContext context, object item)
        {
        }

        protected void UnRegisterControlActivation(IBuilderContext context, object item)
        {
        }

        protected void UnRegisterCommands(IBuilderContext context, object item)
        {
        }

        protected void UnRegisterEvents(IBuilderContext context, object item)
        {
        }
    }
}
