/*
 * Checks Globals.IsListInsensitiveContains on its own: an entry matches a full path that holds it
 * in other letter case, while a path without it, or an empty list, gives false.
 */
using System;
using System.Collections.Generic;
using QuickLaunchConfigure;
using Xunit;

namespace QuickLaunchConfigure.Tests
{
    public class GlobalsTests
    {
        [Fact]
        public void IgnoreListMatchesAnAppPathThatContainsAnEntryInAnyCase()
        {
            List<String> ignore = new List<String> { "notepad.exe" };

            Assert.True(Globals.IsListInsensitiveContains(ignore, @"C:\Windows\NOTEPAD.EXE"));
            Assert.False(Globals.IsListInsensitiveContains(ignore, @"C:\Windows\explorer.exe"));
            Assert.False(Globals.IsListInsensitiveContains(new List<String>(), @"C:\Windows\notepad.exe"));
        }
    }
}
