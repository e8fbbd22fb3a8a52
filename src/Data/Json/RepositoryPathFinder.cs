/*
 * Resolves a repository name to a directory path by trying, in order, a base path stored in web
 * application state, then the site's ~/repository folder, and, without a request context or server
 * object, an app setting with the same key or the application base directory.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace Groupdocs.Data.Json
{
    public class RepositoryPathFinder : IRepositoryPathFinder
    {
        public const string RepoBasePathKey = "GroupdocsRepoBasePath";

        public RepositoryPathFinder()
        {

        }

        public string Find(string repository)
        {
            HttpContext currentHttpContext = HttpContext.Current;
            if (currentHttpContext == null)
            {
                return GetRepositoryPathForBackendService(repository);
            }
           
            // A missing Application object or a blank stored value falls through to the server
            // mapping.
            string repoBasePath = currentHttpContext.Application != null ? (string)currentHttpContext.Application[RepoBasePathKey] : null;

            if (!String.IsNullOrWhiteSpace(repoBasePath))
            {
                return Path.Combine(repoBasePath, repository);
            }
            if (currentHttpContext.Server == null)
            {
                return GetRepositoryPathForBackendService(repository);
            }
            return currentHttpContext.Server.MapPath($"~/repository/{repository}");
        }

        private static string GetRepositoryPathForBackendService(string repository)
        {
            // If the app setting is absent, the base directory is used, so "docs" under base
            // C:\app\ becomes C:\app\docs.
            return Path.Combine(ConfigurationManager.AppSettings[RepoBasePathKey] ?? AppDomain.CurrentDomain.SetupInformation.ApplicationBase, repository);
        }
    }
}
