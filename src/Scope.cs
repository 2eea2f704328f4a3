using System;

namespace Google.Play.Games.Scoping
{
    /// <summary>
    /// Runs an action when disposed, to end what was begun when the scope was made.
    /// </summary>
    public sealed class Scope : IDisposable
    {
        private readonly Action _onDispose;

        public Scope(Action onDispose)
        {
            _onDispose = onDispose;
        }

        public void Dispose() => _onDispose();
    }
}
