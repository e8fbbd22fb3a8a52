/*
 * Runs the cloud-disk task helpers against two local backends and checks both their effects and
 * their boolean results. The first class drives the DropNet client over a throwaway temp folder,
 * and asserts on the real files. The second class drives the Google provider against an in-process
 * storage server with a "docs" bucket, and asserts on the bucket's keys and bytes. In both
 * classes, failed operations are expected to return false rather than throw.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DropNet;
using GoogleCloudStorage;
using WelleTra.API.Data.Google;
using WelleTraApp.CloudDisk;
using Xunit;

namespace Enterprise.Tests.CloudDisk
{
    /// <summary>
    /// xUnit builds a new instance for each test. Each test therefore gets its own fixture tree
    /// (docs/a.txt and docs/sub/c.txt), and Dispose removes it.
    /// </summary>
    public class DropBoxTasksTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix ("N" format, no dashes) keeps parallel or leftover runs from sharing a
        /// folder. The client is rooted here, so "/docs/a.txt" maps to root/docs/a.txt.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "dropbox-" + Guid.NewGuid().ToString("N"));
        private readonly DropNetClient client;

        public DropBoxTasksTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "docs", "sub"));
            File.WriteAllText(Path.Combine(root, "docs", "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "docs", "sub", "c.txt"), "c");
            client = new DropNetClient(root);
        }

        /// <summary>
        /// The delete is recursive, so folders created by a test, such as archive/old, are removed
        /// too.
        /// </summary>
        public void Dispose() => Directory.Delete(root, true);

        [Fact]
        public void RenameKeepsTheFileInItsFolder()
        {
            // The second argument is only a new name. The file must stay in /docs with its
            // contents, and the old name must be gone.
            Assert.True(CloudDiskTasks.Rename(client, "/docs/a.txt", "b.txt"));
            Assert.Equal("a", File.ReadAllText(Path.Combine(root, "docs", "b.txt")));
            Assert.False(File.Exists(Path.Combine(root, "docs", "a.txt")));
        }

        [Fact]
        public void RenameFolderMovesItToTheFullTargetPath()
        {
            // Here the target is a full path whose parent "/archive" does not exist yet. The test
            // expects the folder to end up there with its files, and the source folder to be gone.
            Assert.True(CloudDiskTasks.RenameFolder(client, "/docs/sub", "/archive/old", true));
            Assert.Equal("c", File.ReadAllText(Path.Combine(root, "archive", "old", "c.txt")));
            Assert.False(Directory.Exists(Path.Combine(root, "docs", "sub")));
        }

        [Fact]
        public void FailedMoveOrNoSessionAnswersFalse()
        {
            // A missing source, a folder moved onto an existing file's path, and a null client
            // must each give false.
            Assert.False(CloudDiskTasks.Rename(client, "/docs/missing.txt", "b.txt"));
            Assert.False(CloudDiskTasks.RenameFolder(client, "/docs/sub", "/docs/a.txt", false));
            Assert.False(CloudDiskTasks.Rename(null, "/docs/a.txt", "b.txt"));
            // This proves that none of the failed calls touched a.txt.
            Assert.True(File.Exists(Path.Combine(root, "docs", "a.txt")));
        }
    }

    public class GoogleCloudTasksTests : IDisposable
    {
        /// <summary>
        /// The server is created per test instance with a single bucket named "docs"; Dispose shuts
        /// it down.
        /// </summary>
        private readonly StorageServer server = new StorageServer("docs");
        private readonly GoogleCloudProvider provider;

        public GoogleCloudTasksTests()
        {
            provider = new GoogleCloudProvider(server.BaseUri);
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// Every upload targets the "docs" bucket from a fresh UTF-8 stream, so Text can decode the
        /// stored bytes back to the same string.
        /// </summary>
        private bool Upload(string path, string text) => CloudDiskTasks.Upload(provider, "docs", path, new MemoryStream(Encoding.UTF8.GetBytes(text)));

        /// <summary>
        /// This reads the raw stored object by key. Keys carry no leading slash, so the argument
        /// must be written as "in/a.txt", not "/in/a.txt".
        /// </summary>
        private string Text(string name) => Encoding.UTF8.GetString(server.Bucket("docs")[name]);

        [Fact]
        public void UploadStoresTheStreamUnderTheStoragePath()
        {
            Assert.True(Upload("/in/a.txt", "hello"));
            // A leading slash in the task path is dropped from the storage key: "/in/a.txt" is
            // stored as "in/a.txt".
            Assert.Equal("hello", Text("in/a.txt"));
        }

        [Fact]
        public void CopyFileKeepsTheSource()
        {
            // This upload has no leading slash and still lands at "in/a.txt", so both path forms
            // must work.
            Upload("in/a.txt", "hello");
            // The last argument false means copy: the target gets the bytes and the source stays.
            Assert.True(CloudDiskTasks.CopyMove(provider, "docs", "/in/a.txt", "/out/b.txt", false));
            Assert.Equal("hello", Text("out/b.txt"));
            Assert.Equal("hello", Text("in/a.txt"));
        }

        [Fact]
        public void CopyFolderCopiesEverythingUnderIt()
        {
            Upload("in/a.txt", "a");
            Upload("in/sub/c.txt", "c");
            Upload("inbox.txt", "x");
            // A folder copy takes every key under "in/" into "copy/", keeping the sub-paths.
            // "inbox.txt" shares the "in" prefix but not the "in/" folder, so it must not be
            // copied.
            Assert.True(CloudDiskTasks.CopyMove(provider, "docs", "/in", "/copy/", true));
            // Keys are sorted ordinally so that the comparison does not depend on the server's
            // enumeration order.
            Assert.Equal(new[] { "copy/a.txt", "copy/sub/c.txt", "in/a.txt", "in/sub/c.txt", "inbox.txt" }, server.Bucket("docs").Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("c", Text("copy/sub/c.txt"));
        }

        [Fact]
        public void CreateContainerMakesAnEmptyFolderObject()
        {
            // The folder is stored as a zero-length object whose key keeps the trailing slash
            // ("reports/q1/").
            Assert.True(CloudDiskTasks.CreateContainer(provider, "docs", "/reports/q1/"));
            Assert.Empty(server.Bucket("docs")["reports/q1/"]);
        }

        [Fact]
        public void DeleteRemovesTheObject()
        {
            Upload("in/a.txt", "a");
            Assert.True(CloudDiskTasks.Delete(provider, "docs", "/in/a.txt"));
            // After the only object is deleted, the bucket has no keys left.
            Assert.Empty(server.Bucket("docs"));
        }

        [Fact]
        public void FailedCallsAnswerFalse()
        {
            // The unknown bucket "other" and missing objects must each yield false for every
            // operation, not an exception.
            Assert.False(CloudDiskTasks.CopyMove(provider, "docs", "/in/missing.txt", "/out/b.txt", false));
            Assert.False(CloudDiskTasks.Delete(provider, "docs", "/missing.txt"));
            Assert.False(CloudDiskTasks.CreateContainer(provider, "other", "/reports"));
            Assert.False(CloudDiskTasks.Upload(provider, "other", "a.txt", new MemoryStream(new byte[1])));
            Assert.False(CloudDiskTasks.CopyMove(provider, "other", "/in", "/copy", true));
        }
    }
}
