namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Marker of the payload types a Response carries.
    /// </summary>
    public interface IResult
    {
    }
}
