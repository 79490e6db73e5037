/*
 * Loads the shipped ignore lists from XML beside the build output and checks that
 * Globals.IsListInsensitiveContains, given their Execute attributes, matches the settings program
 * and Explorer but not Notepad.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using QuickLaunchConfigure;
using Xunit;

namespace QuickLaunchConfigure.Tests
{
    public class IgnoreListTests
    {
        // Read as the ChooseAnApp constructor reads them: ..\ExternalResources\ beside the program's folder.
        private static List<String> Load(String fileName)
        {
            String folder = Path.GetDirectoryName(typeof(Globals).Assembly.Location);
            XmlDocument attrDoc = new XmlDocument();
            attrDoc.Load(Path.Combine(folder, "..", "ExternalResources", fileName));

            List<String> list = new List<String>();
            // Starts at the first App child of the IgnoreList root and walks its siblings until
            // NextSibling gives null; with no App element the list stays empty.
            for (XmlElement each = (XmlElement)attrDoc.SelectSingleNode("IgnoreList/App"); each != null; each = (XmlElement)each.NextSibling)
            {
                list.Add(each.GetAttribute("Execute"));
            }
            return list;
        }

        [Fact]
        public void ShippedIgnoreListsLeaveOutTheSettingsProgramAndTheDesktop()
        {
            List<String> ignoreAlways = Load("IgnoreAlways.xml");
            List<String> ignoreBlacklist = Load("IgnoreBlacklistDesktop.xml");

            // Each list must match an installed path, Explorer in a different letter case, yet the
            // blacklist must not match Notepad.
            Assert.True(Globals.IsListInsensitiveContains(ignoreAlways, @"C:\Program Files\BRIVERIA\Quick Launch\QuickLaunchConfigure.exe"));
            Assert.True(Globals.IsListInsensitiveContains(ignoreBlacklist, @"C:\Windows\Explorer.EXE"));
            Assert.False(Globals.IsListInsensitiveContains(ignoreBlacklist, @"C:\Windows\notepad.exe"));
        }
    }
}
