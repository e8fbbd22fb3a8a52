using System;

namespace Groupdocs.Common
{
    /// <summary>
    /// Kind of a document. The names go on the wire through DocumentInfo.TypeStr.
    /// </summary>
    public enum DocumentType
    {
        Undefined = 0,
        Words,
        Cells,
        Slides,
        Pdf,
        Image,
        Html,
        Diagram,
        TaggedImage,
        Autocad,
        Project
    }

    /// <summary>
    /// File format. The names go on the wire through DocumentDownloadInfo.FileTypeStr.
    /// </summary>
    public enum FileType
    {
        Undefined = 0,
        Htm,
        Html,
        Jpeg,
        Jpg,
        Pdf,
        Txt
    }

    /// <summary>
    /// Folder access, stored as a byte in Folder.Access; a null access reads as Private.
    /// </summary>
    public enum AccessLevel : byte
    {
        Private = 0,
        Shared = 1,
        Inherited = 2
    }

    /// <summary>
    /// Access of a file system entity.
    /// </summary>
    public enum StorageEntityAccessLevel : byte
    {
        Full = 1
    }

    /// <summary>
    /// Action bits of a job, stored as an int in Job.ActionsMask.
    /// </summary>
    [Flags]
    public enum JobActions
    {
        None = 0,
        ConvertCompleted = 1,
        RotateCompleted = 2,
        OptimizeCompleted = 4
    }

    /// <summary>
    /// Job state, stored as an int in Job.Status.
    /// </summary>
    public enum JobStatus
    {
        Scheduled = 0,
        Inprogress = 1
    }

    public enum JobType
    {
        Undefined = 0
    }

    public enum JobDocumentError
    {
        Undefined = 0
    }

    public enum DocumentStatus
    {
        Undefined = 0
    }

    public enum DocumentUserStatus
    {
        Undefined = 0
    }

    /// <summary>
    /// Questionnaire state; clients send it as a byte.
    /// </summary>
    public enum QuestionnaireStatus : byte
    {
        Undefined = 0
    }

    public enum QuestionnaireCollectorType
    {
        Undefined = 0
    }

    public enum QuestionnaireCollectorStatus
    {
        Undefined = 0
    }

    public enum QuestionnaireExecutionStatus
    {
        Undefined = 0
    }

    public enum ConditionAction
    {
        Undefined = 0
    }

    public enum ConditionType
    {
        Undefined = 0
    }

    /// <summary>
    /// Storage provider, compared as an int with StoragePreferences.StorageProviderId.
    /// </summary>
    public enum StorageProvider
    {
        Undefined = 0
    }

    public enum StorageType
    {
        Undefined = 0
    }

    [Flags]
    public enum StorageSyncOptions
    {
        None = 0
    }

    public enum ContactProvider
    {
        Undefined = 0
    }

    /// <summary>
    /// Notification state, stored as a byte in Notification.Status.
    /// </summary>
    public enum NotificationStatus : byte
    {
        Undefined = 0
    }

    /// <summary>
    /// User permission bits, read from an int.
    /// </summary>
    [Flags]
    public enum Permissions
    {
        None = 0
    }

    /// <summary>
    /// Applications a user may use.
    /// </summary>
    [Flags]
    public enum Applications
    {
        None = 0
    }
}
