/*
 * Declares folder operations on a user's tree. They create the trash and folders by path, find a
 * folder, its nearest ancestor-or-self, the root, shortcuts and storage-provider shortcuts,
 * update, remove, move and share folders, and read a path's AccessLevel. Paths are strings taken
 * together with a user id, and folders are keyed by decimal ids.
 */
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core.Application
{
    public interface IFolderManagementService
    {
        Groupdocs.Data.Folder CreateUserTrash(long userId);

        Groupdocs.Data.Folder CreateUserFolder(long userId, string path, decimal? preferencesId = null);

        Groupdocs.Data.Folder GetUserFolder(long userId, string path);

        Groupdocs.Data.Folder GetFolder(decimal folderId);

        Groupdocs.Data.Folder GetFolderAncestorOrSelf(long userId, string path);

        Groupdocs.Data.Folder GetShortcutFolder(long userId, string path);

        Groupdocs.Data.Folder GetRootFolder(long userId);

        Groupdocs.Data.Folder[] GetStorageProviderShortcuts(long userId, StorageProvider provider);

        bool UpdateFolder(Groupdocs.Data.Folder folder);

        bool RemoveFolder(decimal id);

        bool RemoveFolder(Groupdocs.Data.Folder folder);

        bool MoveFolder(long userId, Data.Folder folder, string path);

        bool ShareFolder(decimal folderId, string[] sharers);

        bool UnshareFolder(decimal folderId);

        bool IsSharedFolder(long userId, string path);

        AccessLevel GetFolderAccessLevel(long userId, string path);
    }
}

