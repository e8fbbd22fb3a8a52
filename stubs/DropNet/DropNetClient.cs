// Stands in for DropNet's DropNetClient (the Dropbox client, not served) and for Dropbox itself:
// the account's files live in a local folder.
using System.IO;

namespace DropNet
{
    public class DropNetClient
    {
        private readonly string root;

        /// <param name="storeFolder">The local folder that holds the account's files.</param>
        public DropNetClient(string storeFolder)
        {
            root = storeFolder;
        }

        /// <summary>
        /// Moves or renames a file or folder, making the target's parent folders. Throws when the
        /// source is missing or the target exists.
        /// </summary>
        public void Move(string fromPath, string toPath)
        {
            string from = Map(fromPath), to = Map(toPath);
            if (!File.Exists(from) && !Directory.Exists(from))
                throw new FileNotFoundException("Not found: " + fromPath);
            if (File.Exists(to) || Directory.Exists(to))
                throw new IOException("Already exists: " + toPath);
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            if (Directory.Exists(from))
                Directory.Move(from, to);
            else
                File.Move(from, to);
        }

        private string Map(string path)
        {
            return Path.Combine(root, path.TrimStart('/'));
        }
    }
}
