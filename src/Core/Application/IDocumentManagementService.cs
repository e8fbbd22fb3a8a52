/*
 * Declares document operations that sit above the repositories. They cover adding a document under
 * a user's path, removing, updating, renaming and reassigning documents (including all of a
 * job's), managing sharers and versions, and finding a document by guid, by folder and name, or by
 * user and path. Changes report success as a bool.
 */
using Groupdocs.Data;

namespace Groupdocs.Core.Application
{
    public interface IDocumentManagementService
    {
        bool AddUserDocument(long userId, string path, Groupdocs.Data.Document document);

        bool RemoveDocument(decimal id);

        bool RemoveDocument(Groupdocs.Data.Document document);

        bool UpdateDocument(long userId, Groupdocs.Data.Document document);

        bool RenameDocument(Groupdocs.Data.Document document, string newName);

        bool ReassignDocuments(Groupdocs.Data.Document[] documents, long userId);

        bool ReassignJobDocuments(decimal jobId, long userId);

        bool SetDocumentSharers(Groupdocs.Data.Document document, string[] emails);

        bool RemoveDocumentSharers(Groupdocs.Data.Document document);

        bool RemoveDocumentVersions(Groupdocs.Data.Document document);

        string GetDocumentPath(Groupdocs.Data.Document document);

        Groupdocs.Data.Document GetDocument(string guid);

        Groupdocs.Data.Document GetDocument(decimal folderId, string name);

        Groupdocs.Data.Document FindDocument(long userId, string path);
    }
}

