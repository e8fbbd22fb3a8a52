/*
 * Data source field kinds, where Undefined, value 0, is the only member.
 */
namespace Groupdocs.Api.Contract
{
    public enum DatasourceFieldType
    {
        Undefined = 0
    }
}
