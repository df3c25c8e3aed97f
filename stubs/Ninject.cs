// Stand-in for the Ninject dependency-injection library, which no package registry serves: the kernel,
// modules and binding syntax that the plug-in calls, building classes through their constructors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;

namespace Ninject
{
    /// <summary>
    /// Loads the bindings of its modules and resolves contracts from them; a concrete class with no
    /// binding is built anew on each request.
    /// </summary>
    public class StandardKernel : BindingRoot, IContext
    {
        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Bindings = Bindings;
                module.Load();
            }
        }

        StandardKernel IContext.Kernel => this;

        public T Get<T>(ConstraintAttribute constraint = null) => (T)Get(typeof(T), constraint);

        internal object Get(Type contract, ConstraintAttribute constraint)
        {
            var matches = Bindings
                .Where(b => b.Contracts.Contains(contract) && (constraint == null || constraint.Matches(b.Metadata)))
                .ToList();
            if (matches.Count == 0 && constraint == null && !contract.IsAbstract)
                return ConstructorArguments.Construct(this, contract);
            if (matches.Count != 1)
                throw new InvalidOperationException($"{matches.Count} bindings match {contract}.");
            return matches[0].Activate(this);
        }
    }

    /// <summary>Makes bindings, in a kernel or in a module that the kernel loads.</summary>
    public abstract class BindingRoot
    {
        internal List<Binding> Bindings { get; set; } = new();

        public BindingToSyntax<T, T, T> Bind<T>() => Bind<T, T, T>();

        public BindingToSyntax<T1, T2, T2> Bind<T1, T2>() => Bind<T1, T2, T2>();

        public BindingToSyntax<T1, T2, T3> Bind<T1, T2, T3>()
        {
            var binding = new Binding([typeof(T1), typeof(T2), typeof(T3)]);
            Bindings.Add(binding);
            return new BindingToSyntax<T1, T2, T3>(binding);
        }
    }

    /// <summary>Says what the contracts of a binding resolve to.</summary>
    public class BindingToSyntax<T1, T2, T3>
    {
        private readonly Binding _binding;

        internal BindingToSyntax(Binding binding)
        {
            _binding = binding;
        }

        public Binding To<TImplementation>() where TImplementation : T1, T2, T3 =>
            _binding.To(kernel => ConstructorArguments.Construct(kernel, typeof(TImplementation)));

        public Binding ToSelf() => _binding.To(kernel => ConstructorArguments.Construct(kernel, typeof(T1)));

        public Binding ToMethod(Func<IContext, T1> method) => _binding.To(kernel => method(kernel));

        public Binding ToConstant(T1 value) => _binding.To(_ => value);
    }

    /// <summary>
    /// One binding: its contracts, how an instance is made, its metadata, and whether one instance
    /// serves every request (transient unless said).
    /// </summary>
    public class Binding
    {
        private Func<StandardKernel, object> _create;
        private bool _singleton;
        private object _instance;

        internal Binding(Type[] contracts)
        {
            Contracts = contracts;
        }

        internal Type[] Contracts { get; }

        internal Dictionary<string, object> Metadata { get; } = new();

        public Binding InSingletonScope()
        {
            _singleton = true;
            return this;
        }

        public Binding InTransientScope()
        {
            _singleton = false;
            return this;
        }

        public Binding WithMetadata(string key, object value)
        {
            Metadata[key] = value;
            return this;
        }

        internal Binding To(Func<StandardKernel, object> create)
        {
            _create = create;
            return this;
        }

        internal object Activate(StandardKernel kernel) => _singleton ? _instance ??= _create(kernel) : _create(kernel);
    }

    /// <summary>Chooses among the bindings of one contract by their metadata.</summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public abstract class ConstraintAttribute : Attribute
    {
        public abstract bool Matches(IReadOnlyDictionary<string, object> metadata);
    }
}

namespace Ninject.Activation
{
    public interface IContext
    {
        StandardKernel Kernel { get; }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule : BindingRoot
    {
        public abstract void Load();
    }
}

namespace Ninject.Parameters
{
    /// <summary>Builds a class through its widest constructor, each parameter resolved from the kernel.</summary>
    internal static class ConstructorArguments
    {
        internal static object Construct(StandardKernel kernel, Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters()
                .Select(p => kernel.Get(p.ParameterType, p.GetCustomAttribute<ConstraintAttribute>()))
                .ToArray());
        }
    }
}
