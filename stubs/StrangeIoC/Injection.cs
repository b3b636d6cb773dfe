// Replacement for StrangeIoC (not the library itself): attributes, injection bindings and the
// injector, written from what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.context.impl;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
    public InjectAttribute() { }
    public InjectAttribute(object name) { this.name = name; }
    public object name { get; private set; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
        object GetInstance(Type key);
    }
}

namespace strange.extensions.context.api
{
    public enum ContextKeys { CONTEXT_VIEW }
}

namespace strange.extensions.injector.impl
{
    public class InjectionException : Exception
    {
        public InjectionException(string message) : base(message) { }
    }

    public class Binding
    {
        internal Type key, concrete;
        internal object name, value;
        internal bool singleton;

        internal Binding(Type key) { this.key = key; }

        public Binding To<T>() { concrete = typeof(T); return this; }
        public Binding ToSingleton() { singleton = true; return this; }
        public Binding ToName(object name) { this.name = name; return this; }
        internal Binding ToValue(object value) { this.value = value; return this; }

        /// <summary>Makes the binding seen from every context; a singleton stays one instance.</summary>
        public Binding CrossContext()
        {
            Context.crossBindings.Add(this);
            return this;
        }
    }

    /// <summary>A dispatched value given by its declared type to a command or mediator.</summary>
    internal struct Given
    {
        public Type type;
        public object value;
    }

    public class InjectionBinder
    {
        private readonly List<Binding> _bindings = new List<Binding>();

        public Binding Bind<T>()
        {
            var b = new Binding(typeof(T));
            _bindings.Add(b);
            return b;
        }

        public Binding Find(Type type, object name)
        {
            Func<Binding, bool> match = b => b.key == type && Equals(b.name, name);
            return _bindings.LastOrDefault(match) ?? Context.crossBindings.LastOrDefault(match);
        }

        public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
        public T GetInstance<T>(object name) { return (T)GetInstance(typeof(T), name); }

        public object GetInstance(Type type, object name)
        {
            Binding b = Find(type, name);
            if (b == null)
                throw new InjectionException("InjectionBinder has no binding for " + type.Name + (name == null ? "" : " named " + name));
            if (b.value != null) return b.value;
            return Build(b.concrete ?? b.key, null, b.singleton ? instance => b.value = instance : (Action<object>)null);
        }

        /// <summary>Constructs a type, giving its constructor and [Inject] properties the given values by type, then the bindings.</summary>
        internal object Build(Type type, Given[] given, Action<object> made)
        {
            // The constructor with the most parameters is used here; StrangeIoC takes the one with
            // the fewest unless one is marked [Construct].
            ConstructorInfo ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            object instance = ctor == null
                ? Activator.CreateInstance(type)
                : ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType, null, given)).ToArray());
            made?.Invoke(instance);
            Inject(instance, given);
            return instance;
        }

        internal void Inject(object target, Given[] given)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var attribute = p.GetCustomAttribute<InjectAttribute>();
                if (attribute != null) p.SetValue(target, Resolve(p.PropertyType, attribute.name, given));
            }
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                if (m.GetCustomAttribute<PostConstructAttribute>() != null) m.Invoke(target, null);
        }

        private object Resolve(Type type, object name, Given[] given)
        {
            if (name == null && given != null)
                foreach (var g in given)
                    if (type.IsAssignableFrom(g.type)) return g.value;
            return GetInstance(type, name);
        }
    }
}
