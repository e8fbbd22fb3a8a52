/*
 * Maps extensions to file and document types. GetFileType parses the extension as a FileType
 * member name. GetDocumentTypes looks the extension up in a case-insensitive table and always
 * returns a one-element array, holding Undefined when the extension is unknown. The FileType
 * overload goes through the enum member's name, so it finds a type only when that name is also a
 * table key.
 */
using System;
using System.Collections.Generic;
using Groupdocs.Common;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// Maps file extensions to file and document types
    /// </summary>
    public static class TypesMapper
    {
        /// <summary>
        /// Keys have no leading dot and ignore case, so "PDF" and "pdf" both map to Pdf.
        /// </summary>
        private static readonly Dictionary<string, DocumentType> _documentTypes =
            new Dictionary<string, DocumentType>(StringComparer.OrdinalIgnoreCase)
            {
                { "pdf", DocumentType.Pdf },
                { "doc", DocumentType.Words }, { "docx", DocumentType.Words }, { "docm", DocumentType.Words },
                { "dot", DocumentType.Words }, { "dotx", DocumentType.Words }, { "rtf", DocumentType.Words },
                { "odt", DocumentType.Words }, { "txt", DocumentType.Words },
                { "xls", DocumentType.Cells }, { "xlsx", DocumentType.Cells }, { "xlsm", DocumentType.Cells },
                { "ods", DocumentType.Cells }, { "csv", DocumentType.Cells },
                { "ppt", DocumentType.Slides }, { "pptx", DocumentType.Slides }, { "pps", DocumentType.Slides },
                { "ppsx", DocumentType.Slides }, { "odp", DocumentType.Slides },
                { "vsd", DocumentType.Diagram }, { "vsdx", DocumentType.Diagram },
                { "dwg", DocumentType.Autocad }, { "dxf", DocumentType.Autocad },
                { "mpp", DocumentType.Project },
                { "tif", DocumentType.TaggedImage }, { "tiff", DocumentType.TaggedImage },
                { "jpg", DocumentType.Image }, { "jpeg", DocumentType.Image }, { "png", DocumentType.Image },
                { "gif", DocumentType.Image }, { "bmp", DocumentType.Image },
                { "html", DocumentType.Html }, { "htm", DocumentType.Html }
            };

        /// <summary>
        /// Gets the file type of an extension (".pdf" or "pdf")
        /// </summary>
        public static FileType GetFileType(string extension)
        {
            FileType fileType;
            // TrimStart removes every leading dot, so "..pdf" gives "pdf". When the parse fails
            // the result is default(FileType). Numeric text such as "3" parses to that value even
            // when no member has it.
            Enum.TryParse((extension ?? string.Empty).TrimStart('.'), true, out fileType);
            return fileType;
        }

        /// <summary>
        /// Gets the document types of an extension; Undefined for an unknown one
        /// </summary>
        public static DocumentType[] GetDocumentTypes(string extension)
        {
            DocumentType type;
            // A null extension becomes empty text, which is not a key and so yields Undefined.
            if (!_documentTypes.TryGetValue((extension ?? string.Empty).TrimStart('.'), out type))
            {
                type = DocumentType.Undefined;
            }

            return new[] { type };
        }

        public static DocumentType[] GetDocumentTypes(FileType fileType)
        {
            // A value with no member name turns into digits here and so maps to Undefined.
            return GetDocumentTypes(fileType.ToString());
        }
    }
}
