/*
 * Runs the admin-side services for system statistics, daily signups, referers and system documents
 * against one WelletraDb context. Rows are added through repositories and read back through the
 * matching services in the same context.
 */
using System;
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Users
{
    public class AdminTests
    {
        private const string Store = "Data Source=AdminTests";

        [Fact]
        public void StatisticsSignupsRefererAndSystemDocuments()
        {
            using (var db = new WelletraDb(Store))
            {
                new SystemStatisticsRepository(db).Add(new[] { new SystemStatistics(), new SystemStatistics() });
                var statistics = new SystemStatisticsService(new SystemStatisticsRepository(db));
                Assert.Equal(2, statistics.GetSystemStatistics().Length);

                new SignupsPerDayRepository(db).Add(new[] { new SignupsPerDay { Date = new DateTime(2024, 1, 1), Count = 3 }, new SignupsPerDay { Date = new DateTime(2024, 1, 2), Count = 5 } });
                // The two days give 3 + 5 = 8 signups in all.
                Assert.Equal(8, new SignupsPerDayService(new SignupsPerDayRepository(db)).GetSignupsPerDay().Sum(s => s.Count));

                var referers = new RefererService(new RefererRepository(db));
                var v1 = new Referer { Name = "wordpress", Version = "1.0" };
                Assert.True(referers.AddReferer(v1) && referers.AddReferer(new Referer { Name = "wordpress", Version = "2.0" }));
                // The name match ignores case, so "WordPress" finds the row stored as "wordpress",
                // and version 1.0 picks v1 over the 2.0 row.
                Assert.Equal(v1.Id, referers.Find("WordPress", "1.0").Id);
                // A null version still finds a referer by name alone; only the name is checked
                // because both versions would fit.
                Assert.Equal("wordpress", referers.Find("wordpress", null).Name);
                Assert.Null(referers.Find("drupal", "1.0"));
                Assert.Equal(2, referers.GetReferers().Length);
                // A null name throws instead of returning null.
                Assert.Throws<ArgumentNullException>(() => referers.Find(null, "1.0"));

                var documents = new SystemDocumentService(new SystemDocumentRepository(db));
                var document = new SystemDocument();
                Assert.True(documents.AddSystemDocument(document));
                Assert.Equal(document.Id, documents.GetSystemDocument(document.Id).Id);
                // RemoveSystemDocument takes the entity itself, after which its Id no longer
                // resolves.
                Assert.True(documents.RemoveSystemDocument(document));
                Assert.Null(documents.GetSystemDocument(document.Id));
            }
        }
    }
}
