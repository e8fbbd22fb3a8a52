/*
 * Gives each test its own store: NewStore builds a connection string with a unique name, and Open
 * returns a WelletraDb on it, already initialized.
 */
using System;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;

namespace Enterprise.Tests.Signature
{
    static class SignatureDb
    {
        public static readonly DateTime Day = new DateTime(2026, 3, 10, 15, 30, 0);

        public static string NewStore()
        {
            return "Data Source=sig-" + Guid.NewGuid().ToString("N");
        }

        public static IWelletraDb Open(string store)
        {
            var db = new WelletraDb(store);
            db.Initialize();
            return db;
        }
    }
}
