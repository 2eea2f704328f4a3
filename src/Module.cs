using System;
using System.Threading;

namespace Google.Draroro.Scoping
{
    /// <summary>
    /// Base of a service module that lives until it is disposed. TStage names the stage of the
    /// service's start-up in which the module runs.
    /// </summary>
    public abstract class Module<TStage> : IDisposable
    {
        private readonly CancellationTokenSource _shutdown = new CancellationTokenSource();

        /// <summary>
        /// Fires when the module shuts down, so work started on its behalf can stop.
        /// </summary>
        protected CancellationToken ModuleShutdownToken => _shutdown.Token;

        /// <summary>
        /// Shuts the module down. The source is cancelled and not disposed, so the token stays
        /// readable afterwards.
        /// </summary>
        public void Dispose() => _shutdown.Cancel();
    }
}

namespace Google.Draroro.Scoping.BssStages
{
    /// <summary>
    /// The stage in which the service runs normally.
    /// </summary>
    public sealed class Runnable
    {
    }
}
