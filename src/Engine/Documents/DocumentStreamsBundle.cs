using System.Collections.Generic;
using System.IO;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// A stream written by a document with the file name it would have had
    /// </summary>
    public class DocumentStreamItem
    {
        public Stream Stream { get; set; }

        public string SupposedFileName { get; set; }
    }

    /// <summary>
    /// Streams a document is saved to
    /// </summary>
    public class DocumentStreamsBundle
    {
        public DocumentStreamsBundle()
        {
            StreamItems = new List<DocumentStreamItem>();
        }

        public IList<DocumentStreamItem> StreamItems { get; private set; }
    }
}
