using System;

namespace Groupdocs.Common
{
    public static class DateTimeConstants
    {
        /// <summary>
        /// 1970-01-01 UTC, the origin of the ...JS millisecond values.
        /// </summary>
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
