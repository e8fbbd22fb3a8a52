/*
 * Contracts for the cloud-disk tasks, one per operation, each adding only the inputs that
 * operation needs before GetResult runs it.
 */
using System.IO;

namespace WelleTraApp.CloudDisk
{
    /// <summary>
    /// A cloud-disk task over a session of type TSession; GetResult runs it.
    /// </summary>
    public interface IStorageTask<TSession>
    {
        /// <summary>
        /// TSession appears in no member; it keeps a Dropbox task and a Google task for the same
        /// operation apart as types.
        /// </summary>
        bool GetResult();
    }

    public interface IRenameTask<TSession> : IStorageTask<TSession>
    {
        string DestinationPath { get; set; }
    }

    public interface IReNameFolderTask<TSession> : IStorageTask<TSession>
    {
        string DestinationFolderPath { get; set; }
        bool isMove { get; set; }
    }

    public interface ICopyMoveTask<TSession> : IStorageTask<TSession>
    {
        string DestinationFolderPath { get; set; }
        bool isMove { get; set; }
    }

    public interface ICreateContainerTask<TSession> : IStorageTask<TSession>
    {
    }

    public interface IDeleteTask<TSession> : IStorageTask<TSession>
    {
    }

    public interface IUploadTask<TSession> : IStorageTask<TSession>
    {
        /// <summary>
        /// Set before GetResult runs; CloudDiskTasks.Upload fills it from its own caller.
        /// </summary>
        Stream DataStreamToUpload { get; set; }
    }
}
