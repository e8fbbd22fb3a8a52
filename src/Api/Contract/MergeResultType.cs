/*
 * Two merge enums, each having only Undefined, the zero default.
 */
namespace Groupdocs.Api.Contract
{
    public enum MergeResultType
    {
        Undefined = 0
    }

    public enum MergeOutputType
    {
        Undefined = 0
    }
}
