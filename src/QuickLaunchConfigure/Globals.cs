/*
 * Holds values shared by all windows: product name, registry location, file paths, list ids, and
 * the one chooser window that AdvancedSettings and MainSettings both reuse.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;

namespace QuickLaunchConfigure
{
    public static class Globals
    {
        /// <summary>
        /// Returns true if any entry occurs anywhere in tester, ignoring case; for example, the
        /// entry "note" matches "C:\Notepad.exe". An empty list gives false, and an empty entry
        /// matches any tester.
        /// </summary>
        public static bool IsListInsensitiveContains(List<String> list, string tester)
        {
            foreach (String sub in list)
            {
                if (tester.IndexOf(sub, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Read from application resources when Globals is first touched, so an Application must
        /// already exist by then.
        /// </summary>
        public static String PRODUCT_NAME = (String)(System.Windows.Application.Current.Resources[@"ProductName"]);
        public static RegistryKey HKEY_CURRENT_USER_64 = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
        public static String PRODUCT_REG_KEY = @"SOFTWARE\BRIVERIA\BRIVERIA Quick Launch";
        public static String TRANSPARENT_ICON = @"images/icon_transparent.png";
        public static String LOCAL_APP_DATA = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public static int COPYDATA_ENUM_APP_DONE = 1;

        public static ChooseAnApp chooseAnApp = new ChooseAnApp();
        public static int LISTBOX_CHOOSE_AN_APP = 0;
        public static int LISTBOX_BLACKLIST = 1;
    }
}
