/*
 * Castle Windsor component activator that creates instances through reflection with both public
 * and non-public instance binding flags, so types whose only constructors are non-public can still
 * be built. CreateInstance rejects abstract types that will not be proxied, creates a target
 * instance when one is needed, and wraps it in a proxy if the kernel's proxy factory asks for one.
 * On a creation or proxy failure, the constructor arguments are released back to the kernel before
 * a ComponentActivatorException is thrown.
 */
namespace Renlavan.SDK.Services.Sdk
{
    using System;
    using System.Reflection;

    using Castle.Core;
    using Castle.MicroKernel;
    using Castle.MicroKernel.ComponentActivator;
    using Castle.MicroKernel.Context;

    public class NonPublicActivator : DefaultComponentActivator
    {
        public NonPublicActivator(ComponentModel model, IKernelInternal kernel, ComponentInstanceDelegate on_creation, ComponentInstanceDelegate on_destruction)
            : base(model, kernel, on_creation, on_destruction)
        {
        }

        protected override object CreateInstance(CreationContext context, ConstructorCandidate constructor, object[] arguments)
        {
            object instance = null;

            var typeToProxy = Model.Implementation;
            var createProxy = Kernel.ProxyFactory.ShouldCreateProxy(Model);

            // An abstract implementation can only be supplied by a proxy, so without one it is
            // rejected up front.
            if (!createProxy && Model.Implementation.IsAbstract)
            {
                throw new ComponentRegistrationException(
                    String.Format("Type {0} is abstract.{2} As such, it is not possible to instansiate it as implementation " +
                                  "of service '{1}'. Did you forget to proxy it?",
                                  Model.Implementation.FullName, Model.Name, Environment.NewLine));
            }

            // Defaults to true, so an unproxied component always gets a real instance. For a
            // proxied component, the proxy factory decides; if it needs no target, instance stays
            // null and the proxy is created without one.
            var requiresDecommission = true;
            if (createProxy)
            {
                requiresDecommission = Kernel.ProxyFactory.RequiresTargetInstance(Kernel, Model);
            }

            if (requiresDecommission)
            {
                instance = CreateInstanceInternal(constructor, arguments, typeToProxy);
            }

            if (createProxy)
            {
                try
                {
                    instance = Kernel.ProxyFactory.Create(Kernel, instance, Model, context, arguments);
                }
                catch (Exception ex)
                {
                    // Each resolved argument is handed back to the kernel before the failure is
                    // rethrown with the component model attached.
                    if (arguments != null)
                    {
                        foreach (var argument in arguments)
                        {
                            Kernel.ReleaseComponent(argument);
                        }
                    }

                    throw new ComponentActivatorException("ComponentActivator: could not proxy " + Model.Implementation.FullName, ex, Model);
                }
            }

            return instance;
        }

        protected object CreateInstanceInternal(ConstructorCandidate constructor, object[] arguments, Type impl_type)
        {
            try
            {
                // NonPublic in the flags lets non-public constructors match, and the overload is
                // chosen from the types of the argument values.
                return Activator.CreateInstance(
                    impl_type,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null,
                    arguments,
                    null);
            }
            catch (Exception ex)
            {
                if (arguments != null)
                {
                    foreach (var argument in arguments)
                    {
                        Kernel.ReleaseComponent(argument);
                    }
                }

                throw new ComponentActivatorException("ComponentActivator: could not instantiate " + Model.Implementation.FullName, ex, Model);
            }
        }
    }
}
