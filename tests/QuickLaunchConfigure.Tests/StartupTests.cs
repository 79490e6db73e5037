/*
 * Lists the keys of the assembly's compiled WPF resource set and checks that the introduction and
 * main settings pages, compiled to BAML, and the transparent icon image are among them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using QuickLaunchConfigure;
using Xunit;

namespace QuickLaunchConfigure.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartupPagesAndTransparentIconAreCompiledWhereTheWindowsLookForThem()
        {
            HashSet<String> names = new HashSet<String>();
            using (Stream stream = typeof(Globals).Assembly.GetManifestResourceStream("QuickLaunchConfigure.g.resources"))
            using (ResourceReader reader = new ResourceReader(stream))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    names.Add((String)entry.Key);
                }
            }

            // WPF stores these keys as lower-cased relative paths, so the expected names are
            // written in lower case.
            Assert.Contains("introduction.baml", names);
            Assert.Contains("mainsettings.baml", names);
            Assert.Contains("images/icon_transparent.png", names);
        }
    }
}
