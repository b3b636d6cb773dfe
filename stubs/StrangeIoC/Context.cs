// Replacement for StrangeIoC (not the library itself): contexts, context views, views and
// mediators, written from what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.impl;

namespace strange.extensions.context.impl
{
    public class Context
    {
        /// <summary>The first context made; its view's destruction clears it.</summary>
        public static Context firstContext;
        internal static readonly List<Binding> crossBindings = new List<Binding>();
        private static readonly List<View> waitingViews = new List<View>();

        internal readonly GameObject contextView;

        public InjectionBinder injectionBinder { get; private set; }
        public CommandBinder commandBinder { get; private set; }
        public MediationBinder mediationBinder { get; private set; }

        public Context(MonoBehaviour view)
        {
            contextView = view.gameObject;
            if (firstContext == null) firstContext = this;
            injectionBinder = new InjectionBinder();
            commandBinder = new CommandBinder(this);
            mediationBinder = new MediationBinder();
            injectionBinder.Bind<GameObject>().ToValue(contextView).ToName(ContextKeys.CONTEXT_VIEW);
            mapBindings();
            postBindings();
            Launch();
            foreach (var v in waitingViews.Where(v => v != null && View.ContextViewOf(v) == contextView).ToList())
            {
                waitingViews.Remove(v);
                Mediate(v);
            }
        }

        protected virtual void mapBindings() { }
        protected virtual void postBindings() { }
        public virtual void Launch() { }

        internal static void ViewAwoke(View view)
        {
            GameObject holder = View.ContextViewOf(view);
            Context context = holder == null ? null : holder.GetComponent<ContextView>().context;
            if (context == null) waitingViews.Add(view);
            else context.Mediate(view);
        }

        private void Mediate(View view)
        {
            foreach (Type mediatorType in mediationBinder.MediatorsOf(view.GetType()))
            {
                var mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                injectionBinder.Inject(mediator, new[] { new Given { type = view.GetType(), value = view } });
                view.mediators.Add(mediator);
                mediator.OnRegister();
            }
        }

        internal void Remove()
        {
            if (firstContext != this) return;
            firstContext = null;
            crossBindings.Clear();
        }

        internal static void ResetAll()
        {
            firstContext = null;
            crossBindings.Clear();
            waitingViews.Clear();
        }
    }

    public class MVCSContext : Context
    {
        public MVCSContext(MonoBehaviour view) : base(view) { }
    }

    public class ContextView : MonoBehaviour
    {
        public Context context { get; set; }

        protected virtual void OnDestroy()
        {
            if (context != null) context.Remove();
        }
    }
}

namespace strange.extensions.mediation.impl
{
    using strange.extensions.context.impl;

    public class View : MonoBehaviour
    {
        internal readonly List<Mediator> mediators = new List<Mediator>();

        internal static GameObject ContextViewOf(View view)
        {
            for (Transform t = view.transform; t != null; t = t.parent)
                if (t.GetComponent<ContextView>() != null) return t.gameObject;
            return null;
        }

        protected virtual void Awake() { Context.ViewAwoke(this); }

        protected virtual void OnDestroy()
        {
            foreach (var m in mediators) m.OnRemove();
            mediators.Clear();
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() { }
        public virtual void OnRemove() { }
    }

    public class MediationBinder
    {
        private readonly Dictionary<Type, List<Type>> _bindings = new Dictionary<Type, List<Type>>();

        public MediationBinding Bind<V>()
        {
            if (!_bindings.TryGetValue(typeof(V), out var list)) _bindings[typeof(V)] = list = new List<Type>();
            return new MediationBinding(list);
        }

        internal IEnumerable<Type> MediatorsOf(Type viewType)
        {
            return _bindings.TryGetValue(viewType, out var list) ? list.ToList() : Enumerable.Empty<Type>();
        }
    }

    public class MediationBinding
    {
        private readonly List<Type> _mediators;
        internal MediationBinding(List<Type> mediators) { _mediators = mediators; }

        public MediationBinding To<M>() where M : Mediator { _mediators.Add(typeof(M)); return this; }
    }
}
