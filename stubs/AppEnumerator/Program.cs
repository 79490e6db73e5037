// Stand-in for AppEnumerator.exe, the Quick Launch app enumerator: another program of the
// BRIVERIA Quick Launch product, not in this repository. ChooseAnApp starts it with its window
// handle and lists the apps it sends back; this one sends the apps of the Start menu's shortcuts.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using QuickLaunchConfigure;

namespace AppEnumerator
{
    public static class Program
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        public static void Main(String[] args)
        {
            IntPtr window = new IntPtr(Int64.Parse(args[0]));
            String iconFolder = Path.Combine(Path.GetTempPath(), "AppEnumerator");
            Directory.CreateDirectory(iconFolder);
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
            int count = 0;

            foreach (Environment.SpecialFolder programs in new Environment.SpecialFolder[] { Environment.SpecialFolder.CommonPrograms, Environment.SpecialFolder.Programs })
            {
                foreach (String shortcut in Directory.GetFiles(Environment.GetFolderPath(programs), "*.lnk", SearchOption.AllDirectories))
                {
                    String target = shell.CreateShortcut(shortcut).TargetPath;
                    if (!File.Exists(target))
                    {
                        continue;
                    }

                    EnumAppInfo appInfo = new EnumAppInfo();
                    appInfo.isDesktop = 1;
                    appInfo.appName = Path.GetFileNameWithoutExtension(shortcut);
                    appInfo.appIcon = Path.Combine(iconFolder, (++count) + ".png");
                    appInfo.appExec = target;
                    appInfo.tag = "";
                    using (Icon icon = Icon.ExtractAssociatedIcon(target))
                    using (Bitmap bitmap = icon.ToBitmap())
                    {
                        bitmap.Save(appInfo.appIcon, ImageFormat.Png);
                    }

                    int size = Marshal.SizeOf(appInfo);
                    IntPtr data = Marshal.AllocHGlobal(size);
                    Marshal.StructureToPtr(appInfo, data, false);
                    Send(window, IntPtr.Zero, size, data);
                    Marshal.FreeHGlobal(data);
                }
            }

            // dwData 1 is Globals.COPYDATA_ENUM_APP_DONE: all apps are sent.
            Send(window, (IntPtr)1, 0, IntPtr.Zero);
        }

        private static void Send(IntPtr window, IntPtr dwData, int cbData, IntPtr lpData)
        {
            COPYDATASTRUCT copyData = new COPYDATASTRUCT();
            copyData.dwData = dwData;
            copyData.cbData = cbData;
            copyData.lpData = lpData;
            SendMessage(window, (int)WindowMessage.WM_COPYDATA, IntPtr.Zero, ref copyData);
        }
    }
}
