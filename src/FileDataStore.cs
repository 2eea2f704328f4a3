using Google.Protobuf;
using Google.Protobuf.Reflection;
using System.IO;
using System.Threading.Tasks;

namespace Google.Play.Games.DataStore
{
    /// <summary>
    /// Saves each message type as JSON in its own file in one folder, named after the message's
    /// proto full name.
    /// </summary>
    public sealed class FileDataStore : IDataStore
    {
        private readonly string _folder;

        public FileDataStore(string folder)
        {
            _folder = folder;
            Directory.CreateDirectory(folder);
        }

        public T Load<T>() where T : IMessage<T>, new()
        {
            var message = new T();
            string path = PathOf(message.Descriptor);
            return File.Exists(path) ? JsonParser.Default.Parse<T>(File.ReadAllText(path)) : message;
        }

        public Task SaveAsync<T>(T message) where T : IMessage<T> =>
            File.WriteAllTextAsync(PathOf(message.Descriptor), JsonFormatter.Default.Format(message));

        private string PathOf(MessageDescriptor descriptor) => Path.Combine(_folder, descriptor.FullName + ".json");
    }
}
