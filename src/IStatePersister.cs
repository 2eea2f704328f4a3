using Google.Play.Games.Observables;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Google.Play.Games.DataStore
{
    public interface IStatePersister
    {
        /// <summary>
        /// Saves each new state of observable with save until token fires.
        /// </summary>
        void Run<T>(IStateObservable<T> observable, Func<T, Task> save, CancellationToken token);
    }
}
