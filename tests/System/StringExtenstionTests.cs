/*
 * Checks that RemoveAllSpaces strips spaces, tabs and line breaks from anywhere in a string.
 */
using System;
using Xunit;

namespace Enterprise.Tests.System
{
    public class StringExtenstionTests
    {
        [Fact]
        public void RemoveAllSpaces_RemovesEveryKindOfWhitespace()
        {
            Assert.Equal("abc", " a\tb\r\n c ".RemoveAllSpaces());
        }
    }
}
