/*
 * Serializes work on a key across threads and processes in two layers. Threads of this process
 * share a per-key Holder from a static table and enter it with Monitor. Other processes are
 * excluded by a byte-range lock on a per-key file. The first entry on a thread opens and locks the
 * file, nested entries only raise Depth, and the last Dispose closes the file. Dispose must run on
 * the creating thread, because Monitor.Exit requires the owner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Groupdocs.Threading
{
    /// <summary>
    /// A lock on a key (usually a file path) shared by the threads of this process and by other processes.
    /// Blocks until the lock is free; a thread may take the lock it holds again.
    /// </summary>
    public sealed class InterProcessLock : IDisposable
    {
        private sealed class Holder
        {
            /// <summary>
            /// Counts instances that have looked this Holder up and not yet released it, including
            /// those still waiting. The table entry is removed only when none remain.
            /// </summary>
            public int Users;
            /// <summary>
            /// Counts nested entries by the owning thread; the file stays locked while this is
            /// above zero.
            /// </summary>
            public int Depth;
            public FileStream LockFile;
        }

        private static readonly Dictionary<string, Holder> _holders = new Dictionary<string, Holder>();
        private static readonly string _lockFolder = Path.Combine(Path.GetTempPath(), "groupdocs-locks");

        private readonly string _key;
        private Holder _holder;

        /// <summary>
        /// Takes the lock, waiting until it is free
        /// </summary>
        /// <param name="key">The key to lock (an absolute path)</param>
        public InterProcessLock(string key)
        {
            _key = key;

            lock (_holders)
            {
                if (!_holders.TryGetValue(key, out _holder))
                {
                    _holder = new Holder();
                    _holders.Add(key, _holder);
                }

                _holder.Users++;
            }

            // Held while polling for the file lock, so other threads of this process wait here
            // instead of polling.
            Monitor.Enter(_holder);
            try
            {
                if (_holder.Depth == 0)
                {
                    _holder.LockFile = LockFile(key);
                }

                _holder.Depth++;
            }
            catch
            {
                Monitor.Exit(_holder);
                Release();
                throw;
            }
        }

        /// <summary>
        /// Releases the lock
        /// </summary>
        public void Dispose()
        {
            if (_holder == null)
            {
                return;
            }

            if (--_holder.Depth == 0)
            {
                _holder.LockFile.Dispose();
                _holder.LockFile = null;
            }

            Monitor.Exit(_holder);
            Release();
        }

        private void Release()
        {
            lock (_holders)
            {
                if (--_holder.Users == 0)
                {
                    _holders.Remove(_key);
                }
            }

            _holder = null;
        }

        private static FileStream LockFile(string key)
        {
            Directory.CreateDirectory(_lockFolder);

            string name;
            using (var sha = SHA1.Create())
            {
                // Hashing gives every key a fixed-length hex file name that each process derives
                // alike.
                name = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", string.Empty);
            }

            var stream = new FileStream(Path.Combine(_lockFolder, name + ".lock"), FileMode.OpenOrCreate,
                FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);

            while (true)
            {
                try
                {
                    // Throws IOException while another process holds byte 0; locking past the end
                    // of an empty file is allowed.
                    stream.Lock(0, 1);
                    return stream;
                }
                catch (IOException)
                {
                    Thread.Sleep(20);
                }
            }
        }
    }
}
