namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Outcome of a request; its name is the status of a Response.
    /// </summary>
    public enum ResponseCode
    {
        Ok = 0,
        Failed = 1
    }
}
