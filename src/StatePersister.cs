/*
 * Saves each new state of an observable until the token fires, by subscribing save and disposing
 * that subscription on cancellation.
 */
using Google.Play.Games.Observables;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.DataStore
{
    public sealed class StatePersister : IStatePersister
    {
        public void Run<T>(IStateObservable<T> observable, Func<T, Task> save, CancellationToken token)
        {
            IDisposable subscription = observable.Subscribe(save);
            token.Register(subscription.Dispose);
        }
    }
}
