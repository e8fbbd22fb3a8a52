/*
 * Holds the header name prefix and three header names built once at type initialization.
 */
namespace Groupdocs.Api.Contract
{
    public static class HttpHeaders
    {
        public const string Prefix = "Groupdocs";
        /// <summary>
        /// All three share one format pattern and first argument from kb.bao, differing only in the
        /// second argument.
        /// </summary>
        public static string FileCopy = string.Format(kb.bao(534099128), new object[]
        {
            kb.bao(534099126),
            kb.bao(534099078)
        });
        public static string FileMove = string.Format(kb.bao(534099128), new object[]
        {
            kb.bao(534099126),
            kb.bao(534099089)
        });
        public static string SystemFile = string.Format(kb.bao(534099128), new object[]
        {
            kb.bao(534099126),
            kb.bao(534099052)
        });
    }
}
