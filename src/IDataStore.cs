using Google.Protobuf;
using System.Threading.Tasks;

namespace Google.Play.Games.DataStore
{
    /// <summary>
    /// Keeps the last saved message of each type.
    /// </summary>
    public interface IDataStore
    {
        /// <summary>
        /// Returns the last saved message of type T, or a new one when none was saved.
        /// </summary>
        T Load<T>() where T : IMessage<T>, new();

        Task SaveAsync<T>(T message) where T : IMessage<T>;
    }
}
