namespace Groupdocs.Core
{
    /// <summary>
    /// Jobs service; DocumentManagementService takes it and calls none of its members.
    /// </summary>
    public interface IJobService
    {
    }
}
