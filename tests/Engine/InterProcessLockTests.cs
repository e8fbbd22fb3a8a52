/*
 * Checks that InterProcessLock on one key excludes a second holder, first between threads and then
 * between this process and a helper process compiled at run time. Each case shows that a second
 * taker waits while the lock is held and proceeds once it is released.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Groupdocs.Threading;
using Xunit;

namespace Enterprise.Tests.Engine
{
    public class InterProcessLockTests
    {
        private static readonly string Key = Path.Combine(Path.GetTempPath(), "lock-test-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs acquire and release on a pool thread, so a blocked acquire shows up as a task that
        /// does not complete.
        /// </summary>
        private static Task TakeAndRelease(string key) => Task.Run(() => { using (new InterProcessLock(key)) { } });

        [Fact]
        public void HoldersExcludeEachOtherAcrossThreads()
        {
            var key = Key + "-threads";
            var taken = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var holder = Task.Run(() =>
            {
                // The lock is taken twice on one thread, and taken.Wait returns only if the nested
                // acquire does not block.
                using (new InterProcessLock(key))
                using (new InterProcessLock(key))
                {
                    taken.Set();
                    release.Wait();
                }
            });
            taken.Wait();

            var other = TakeAndRelease(key);
            // The other taker must still be waiting after 300 ms and must finish within 5 s of the
            // release.
            Assert.False(other.Wait(300));
            release.Set();
            Assert.True(other.Wait(5000));
            holder.Wait();
        }

        [Fact]
        public void HoldersExcludeEachOtherAcrossProcesses()
        {
            var key = Key + "-processes";
            // The helper is compiled with mcs against the library and written into the library's
            // folder, where mono can load the library next to it.
            var library = new Uri(typeof(InterProcessLock).Assembly.CodeBase).LocalPath;
            var folder = Path.GetDirectoryName(library);
            var source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cs");
            var helper = Path.Combine(folder, "LockHolder-" + Guid.NewGuid().ToString("N") + ".exe");
            // The helper takes the lock named by its first argument, prints locked, and holds the
            // lock until a line arrives on its input.
            File.WriteAllText(source, "class P { static void Main(string[] a) { using (new Groupdocs.Threading.InterProcessLock(a[0])) { System.Console.WriteLine(\"locked\"); System.Console.ReadLine(); } } }");
            using (var mcs = Process.Start(new ProcessStartInfo("mcs", $"-out:\"{helper}\" -r:\"{library}\" \"{source}\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var output = mcs.StandardOutput.ReadToEnd();
                mcs.WaitForExit();
                Assert.True(mcs.ExitCode == 0, output);
            }

            var start = new ProcessStartInfo("mono", $"\"{helper}\" \"{key}\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                try
                {
                    // Reading locked first makes sure the helper holds the lock before this
                    // process tries; if it never prints it, its error output fails the test.
                    if (process.StandardOutput.ReadLine() != "locked")
                        Assert.Fail(process.StandardError.ReadToEnd());
                    var other = TakeAndRelease(key);
                    Assert.False(other.Wait(500));
                    process.StandardInput.WriteLine();
                    Assert.True(other.Wait(10000));
                }
                finally
                {
                    // The helper is killed if it has not exited within 5 s, and both temporary
                    // files are deleted whatever the outcome.
                    if (!process.WaitForExit(5000)) process.Kill();
                    File.Delete(helper);
                    File.Delete(source);
                }
            }
        }
    }
}
