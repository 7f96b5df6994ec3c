/*
 * Shares one process id between processes through a small file. Every read and write is guarded by
 * a named mutex derived from the file path, so processes that use the same path take the same
 * lock.
 */
using System;
using System.IO;
using System.Threading;

namespace Solrilor.Languages.Watcher
{
    public class WatcherSharedMemory
    {
        public static readonly string DEFAULT_MEMORY_PATH =
            Path.Combine(Path.GetTempPath(), "language-watcher-memory");
        private readonly string _filePath;
        private readonly Mutex _watcherMutex;

        public WatcherSharedMemory(string filePath)
        {
            _filePath = filePath;
            // Named mutexes reject path separators, so colons and slashes are stripped; for
            // example "C:\tmp\mem" becomes "Ctmpmem" and "/tmp/mem" becomes "tmpmem".
            string mutexName = filePath
                .Replace(":", "")
                .Replace("\\", "")
                .Replace("/", "");
            _watcherMutex = new Mutex(false, mutexName);
            Initialize(filePath);
        }

        /// <summary>
        /// Returns null while the file holds no parsable number, as it does right after Initialize
        /// has created it empty.
        /// </summary>
        public int? GetPid()
        {
            _watcherMutex.WaitOne();
            try
            {
                string content = File.ReadAllText(_filePath);
                if (int.TryParse(content, out int pid)) return pid;
                return null;
            }
            finally
            {
                _watcherMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Overwrites the whole file with the id in decimal.
        /// </summary>
        public void SetPid(int pid)
        { 
            _watcherMutex.WaitOne();
            try
            {
                File.WriteAllText(_filePath, pid.ToString());
            }
            finally
            {
                _watcherMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// File.OpenWrite creates the file when it is missing and does not truncate existing
        /// content, so a stored id survives construction. The stream is closed at once.
        /// </summary>
        private void Initialize(string path)
        {
            _watcherMutex.WaitOne();
            try
            {
                using var _ = File.OpenWrite(path);
            }
            finally
            {
                _watcherMutex.ReleaseMutex();
            }
        }
    }
}
