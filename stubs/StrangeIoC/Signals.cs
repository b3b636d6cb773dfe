// Replacement for StrangeIoC (not the library itself): signals, commands bound to signals, and
// pools, written from what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using strange.framework.api;

namespace strange.extensions.signal.impl
{
    public abstract class BaseSignal
    {
        internal readonly List<Action<Given[]>> commandHooks = new List<Action<Given[]>>();

        internal void RunCommands(Given[] values)
        {
            foreach (var hook in commandHooks.ToArray()) hook(values);
        }
    }

    public class Signal : BaseSignal
    {
        private readonly List<Action> _listeners = new List<Action>();

        public void AddListener(Action callback) { _listeners.Add(callback); }
        public void RemoveListener(Action callback) { _listeners.Remove(callback); }

        public void Dispatch()
        {
            foreach (var l in _listeners.ToArray()) l();
            RunCommands(new Given[0]);
        }
    }

    public class Signal<T> : BaseSignal
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();

        public void AddListener(Action<T> callback) { _listeners.Add(callback); }
        public void RemoveListener(Action<T> callback) { _listeners.Remove(callback); }

        public void Dispatch(T value)
        {
            foreach (var l in _listeners.ToArray()) l(value);
            RunCommands(new[] { new Given { type = typeof(T), value = value } });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        private readonly List<Action<T, U>> _listeners = new List<Action<T, U>>();

        public void AddListener(Action<T, U> callback) { _listeners.Add(callback); }
        public void RemoveListener(Action<T, U> callback) { _listeners.Remove(callback); }

        public void Dispatch(T first, U second)
        {
            foreach (var l in _listeners.ToArray()) l(first, second);
            RunCommands(new[] { new Given { type = typeof(T), value = first }, new Given { type = typeof(U), value = second } });
        }
    }
}

namespace strange.extensions.command.api
{
    public interface ICommand
    {
        void Execute();
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.command.api;
    using strange.extensions.signal.impl;

    public class Command : ICommand
    {
        internal CommandBinding binding;
        public bool retain { get; private set; }

        public virtual void Execute() { }
        public void Retain() { retain = true; }

        public void Release()
        {
            retain = false;
            binding?.Released(this);
        }
    }

    public class CommandBinder
    {
        private readonly Context _context;

        internal CommandBinder(Context context) { _context = context; }

        /// <summary>Binds the signal as a singleton when it is not bound yet, and runs the commands on each dispatch.</summary>
        public CommandBinding Bind<S>() where S : BaseSignal
        {
            if (_context.injectionBinder.Find(typeof(S), null) == null) _context.injectionBinder.Bind<S>().ToSingleton();
            var signal = _context.injectionBinder.GetInstance<S>();
            var binding = new CommandBinding(_context, signal);
            signal.commandHooks.Add(binding.Run);
            return binding;
        }
    }

    public class CommandBinding
    {
        private readonly Context _context;
        private readonly BaseSignal _signal;
        private readonly List<Type> _commands = new List<Type>();
        private readonly List<Command> _pool = new List<Command>();
        private bool _once, _pooled;

        internal CommandBinding(Context context, BaseSignal signal) { _context = context; _signal = signal; }

        public CommandBinding To<C>() where C : Command { _commands.Add(typeof(C)); return this; }
        public CommandBinding Once() { _once = true; return this; }
        public CommandBinding Pooled() { _pooled = true; return this; }

        internal void Run(Given[] values)
        {
            if (_once) _signal.commandHooks.Remove(Run);
            foreach (Type type in _commands)
            {
                Command command = _pooled ? _pool.FirstOrDefault(c => c.GetType() == type) : null;
                if (command != null)
                {
                    _pool.Remove(command);
                    _context.injectionBinder.Inject(command, values);
                }
                else command = (Command)_context.injectionBinder.Build(type, values, null);
                command.binding = this;
                command.Execute();
                if (!command.retain) Released(command);
            }
        }

        internal void Released(Command command)
        {
            if (_pooled && !_pool.Contains(command)) _pool.Add(command);
        }
    }
}

namespace strange.extensions.pool.api
{
    public enum PoolInflationType { INCREMENT, DOUBLE }

    public interface IPool<T>
    {
        IInstanceProvider instanceProvider { get; set; }
        PoolInflationType inflationType { get; set; }
        T GetInstance();
        void ReturnInstance(T value);
    }
}

namespace strange.extensions.pool.impl
{
    using strange.extensions.pool.api;

    public class Pool<T> : IPool<T>
    {
        private readonly Stack<T> _available = new Stack<T>();
        private readonly List<T> _inUse = new List<T>();

        public IInstanceProvider instanceProvider { get; set; }
        public PoolInflationType inflationType { get; set; } = PoolInflationType.DOUBLE;
        private int _size;

        public T GetInstance()
        {
            if (_available.Count == 0)
            {
                int grow = inflationType == PoolInflationType.INCREMENT || _size == 0 ? 1 : _size;
                for (int i = 0; i < grow; i++) _available.Push(instanceProvider.GetInstance<T>());
                _size += grow;
            }
            T instance = _available.Pop();
            _inUse.Add(instance);
            return instance;
        }

        public void ReturnInstance(T value)
        {
            if (_inUse.Remove(value)) _available.Push(value);
        }
    }
}
