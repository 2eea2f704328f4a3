using Google.Play.Games.Scoping;
using System.Threading;

namespace Google.Draroro.Utils
{
    public static class Lock
    {
        /// <summary>
        /// Enters the monitor of target; disposing the result exits it, so a using statement
        /// holds the lock for its scope.
        /// </summary>
        public static Scope On(object target)
        {
            Monitor.Enter(target);
            return new Scope(() => Monitor.Exit(target));
        }
    }
}
