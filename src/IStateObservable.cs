using System;
using System.Threading.Tasks;

namespace Google.Play.Games.Observables
{
    /// <summary>
    /// A state that observers receive whole, once per change.
    /// </summary>
    public interface IStateObservable<T>
    {
        T GetCurrentState();

        /// <summary>
        /// The observer gets each state published after this call; dispose the result to stop.
        /// </summary>
        IDisposable Subscribe(Func<T, Task> observer);
    }
}
