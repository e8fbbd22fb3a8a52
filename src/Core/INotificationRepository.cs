/*
 * Extends the generic notification repository with a query returning notifications filtered by a
 * NotificationStatus value.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface INotificationRepository : Groupdocs.Data.IRepository<Notification>
    {
    Notification[] Get(Groupdocs.Common.NotificationStatus status);
}
}
