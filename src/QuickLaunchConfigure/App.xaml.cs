/*
 * Starts the configuration tool. It fixes the culture and working directory, makes sure the
 * per-user data folder exists, and picks the first window from a FirstRun registry flag.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace QuickLaunchConfigure
{
    public partial class App : Application
    {
        public App()
        {
            if (Debugger.IsAttached)
            {
                // cultureOverride is set by its field initializer, which runs before this body, so
                // under a debugger the UI runs in es-ES.
                if (cultureOverride != null)
                {
                    Thread.CurrentThread.CurrentUICulture = cultureOverride;
                    Thread.CurrentThread.CurrentCulture = cultureOverride;
                }
            }
            // Relative file paths then resolve against the executable's folder rather than the
            // folder the program was started from.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // AdvancedSettings copies button icons into this folder, so the folder must exist
            // before any copy.
            Directory.CreateDirectory(Globals.LOCAL_APP_DATA + "\\" + Globals.PRODUCT_NAME);

            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            String strFirstRun = (String)hklm_64.GetValue("FirstRun");
            // A missing flag or the string True means first run. The flag is then set to False, so
            // only the first start opens Introduction.
            if ((strFirstRun == null) || (strFirstRun.Equals(bool.TrueString)))    //FirstRun
            {
                hklm_64.SetValue("FirstRun", bool.FalseString);
                this.StartupUri = new Uri("/QuickLaunchConfigure;component/Introduction.xaml", UriKind.Relative);
            }
            else
            {    //Not FirstRun
                this.StartupUri = new Uri("/QuickLaunchConfigure;component/MainSettings.xaml", UriKind.Relative);
            }
            hklm_64.Close();
        }

        private System.Globalization.CultureInfo cultureOverride = new System.Globalization.CultureInfo("es-ES"); 
    }
}
