using Google.Draroro.Utils;
using Google.Play.Games.Logging;
using Google.Play.Games.Scoping;
using Google.Protobuf;
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;

namespace Google.Play.Games.Observables
{
    /// <summary>
    /// Holds a proto state that changes only through Mutate. Each change works on a clone, which
    /// becomes the current state and is then handed to every observer, off the caller's thread.
    /// </summary>
    public sealed class MutableProtoObservable<T> : IStateObservable<T> where T : IMessage<T>
    {
        private static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(5);

        private static readonly Logger _log = Logger.ForEnclosingType();

        private readonly bool _synchronized;

        // Guards _observers and _delivery, so states are queued in the order they became current.
        private readonly object _publishLock = new object();

        private ImmutableList<Func<T, Task>> _observers = ImmutableList<Func<T, Task>>.Empty;

        // Completes once every state published so far has reached all its observers.
        private Task _delivery = Task.CompletedTask;

        private T _state;

        public MutableProtoObservable(T initialState, bool synchronized)
        {
            _state = initialState;
            _synchronized = synchronized;
        }

        /// <summary>
        /// Held by both Mutate forms when the observable is synchronized.
        /// </summary>
        public object SyncRoot { get; } = new object();

        public IStateObservable<T> AsStateObservable => this;

        public TestAccess ForTests => new TestAccess(this);

        public T GetCurrentState() => _state;

        public IDisposable Subscribe(Func<T, Task> observer)
        {
            lock (_publishLock)
            {
                _observers = _observers.Add(observer);
            }
            return new Scope(() =>
            {
                lock (_publishLock)
                {
                    _observers = _observers.Remove(observer);
                }
            });
        }

        /// <summary>
        /// Runs mutation on a clone of the state; when it returns true, the clone becomes current
        /// and is published.
        /// </summary>
        public void Mutate(Func<T, bool> mutation)
        {
            using var _ = _synchronized ? Lock.On(SyncRoot) : null;
            T state = _state.Clone();
            if (mutation(state))
            {
                Publish(state);
            }
        }

        /// <summary>
        /// Hands out a clone of the state to edit; disposing the result makes it current and
        /// publishes it.
        /// </summary>
        public Scope Mutate(out T state)
        {
            Scope held = _synchronized ? Lock.On(SyncRoot) : null;
            T edited = _state.Clone();
            state = edited;
            return new Scope(() =>
            {
                try
                {
                    Publish(edited);
                }
                finally
                {
                    held?.Dispose();
                }
            });
        }

        private void Publish(T state)
        {
            lock (_publishLock)
            {
                _state = state;
                ImmutableList<Func<T, Task>> observers = _observers;
                _delivery = _delivery.ContinueWith(
                    _ => DeliverAsync(state, observers), TaskScheduler.Default).Unwrap();
            }
        }

        private static async Task DeliverAsync(T state, ImmutableList<Func<T, Task>> observers)
        {
            foreach (Func<T, Task> observer in observers)
            {
                // One failing observer must not keep the state from the others or stall delivery.
                try
                {
                    await observer(state);
                }
                catch (Exception e)
                {
                    _log.Warn($"Observer failed", e.Message);
                }
            }
        }

        public sealed class TestAccess
        {
            private readonly MutableProtoObservable<T> _owner;

            internal TestAccess(MutableProtoObservable<T> owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// True once every state published so far has reached all observers; false if that
            /// takes longer than a few seconds.
            /// </summary>
            public async Task<bool> WaitUntilIdleAsync()
            {
                Task delivery;
                lock (_owner._publishLock)
                {
                    delivery = _owner._delivery;
                }
                return await Task.WhenAny(delivery, Task.Delay(IdleTimeout)) == delivery;
            }
        }
    }
}
