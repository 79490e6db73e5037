/*
 * Lists installed applications streamed in from a helper process, lets the caller preselect
 * entries, and reads back the choice. The constructor loads two ignore lists from XML.
 * Window_Loaded starts AppEnumerator.exe with this window's handle, and WndProc turns each
 * WM_COPYDATA record into a list item, caching it in chooseAnAppList and showing it unless it is
 * filtered out. SetSelected switches the dialog between app-chooser and blacklist mode, rebuilds
 * the visible list from the cache once the done marker has arrived, and preselects matching
 * entries. The buttons hide rather than close the window, so the cache survives for the next
 * SetSelected call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Xml;
using System.Collections.Generic;

namespace QuickLaunchConfigure
{
    /// <summary>
    /// Mirrors the Win32 COPYDATASTRUCT layout so WndProc can read the lParam of WM_COPYDATA:
    /// dwData carries the record kind, cbData the payload byte count and lpData points at the
    /// payload.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int    cbData;
        public IntPtr lpData;
    }

    /// <summary>
    /// Fixed-size record read from a WM_COPYDATA payload. With CharSet.Unicode each ByValTStr field
    /// holds 260 UTF-16 chars inline, so Marshal.SizeOf gives 4 + 4 × 520 = 2084 bytes. WndProc
    /// requires cbData to equal that exactly, so changing any field or SizeConst makes every record
    /// of the old size be ignored.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct EnumAppInfo
    {
        public int isDesktop;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string appName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string appIcon;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string appExec;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string tag;
    }

    /// <summary>
    /// Interaction logic for ChooseAnApp.xaml
    /// </summary>
    public partial class ChooseAnApp : Window
    {
        /// <summary>
        /// WndProc reads this for every incoming record, so a SetSelected call changes how records
        /// arriving after it are filtered.
        /// </summary>
        private int listboxType = Globals.LISTBOX_CHOOSE_AN_APP;
        /// <summary>
        /// Holds every received record that is not in ignoreAlways, blacklist-ignored ones
        /// included, so SetSelected can rebuild the list for either mode without running the
        /// enumerator again.
        /// </summary>
        private List<MyListBoxItem> chooseAnAppList = new List<MyListBoxItem>();
        /// <summary>
        /// Execute values to preselect. This stays null until SetSelected is called, and while it
        /// is null streamed items are added without any selection.
        /// </summary>
        private List<string> selectedApps;
        private List<string> ignoreAlways = new List<string>();
        private List<string> ignoreBlacklist = new List<string>();
        /// <summary>
        /// Set when the done marker arrives; until then SetSelected leaves the visible list as
        /// WndProc is building it.
        /// </summary>
        private bool copyDataDone = false;

        /// <summary>
        /// Reset to false by SetSelected and set only by the OK button, so after the window hides
        /// the caller can tell OK apart from Cancel or Close.
        /// </summary>
        public bool IsOkClicked { get; private set; }

        public ChooseAnApp()
        {
            this.InitializeComponent();

            // Load the ignore list
            try
            {
                XmlDocument attrDoc = new XmlDocument();
                // Disables resolving external resources such as DTDs while loading. The relative
                // path resolves against the process's current directory, not BaseDirectory.
                attrDoc.XmlResolver = null;
                attrDoc.Load("..\\ExternalResources\\IgnoreAlways.xml");

                // Walks the App elements under the IgnoreList root in sibling order. A non-element
                // sibling such as a comment makes the cast throw; the catch then stops loading and
                // keeps the entries added so far, and a missing file leaves the list empty.
                for (XmlElement each = (XmlElement)attrDoc.SelectSingleNode("IgnoreList/App"); each != null; each = (XmlElement)each.NextSibling)
                {
                    string execute = each.GetAttribute("Execute");
                    // GetAttribute returns an empty string when the attribute is absent, so App
                    // elements without Execute are skipped.
                    if (execute != null && (!execute.Equals("")))
                    {
                        ignoreAlways.Add(execute);
                    }
                }
            }
            catch (Exception) { }

            // Same file format as above. These entries are hidden only in blacklist mode and are
            // still cached.
            try
            {
                XmlDocument attrDoc = new XmlDocument();
                attrDoc.XmlResolver = null;
                attrDoc.Load("..\\ExternalResources\\IgnoreBlacklistDesktop.xml");

                for (XmlElement each = (XmlElement)attrDoc.SelectSingleNode("IgnoreList/App"); each != null; each = (XmlElement)each.NextSibling)
                {
                    string execute = each.GetAttribute("Execute");
                    if (execute != null && (!execute.Equals("")))
                    {
                        ignoreBlacklist.Add(execute);
                    }
                }
            }
            catch (Exception) { }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        #region Load and Trigger Threads

        /// <summary>
        /// Runs after OnSourceInitialized, so the window handle already exists here. It is passed
        /// in decimal as the only argument.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs args)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "AppEnumerator.exe";
            startInfo.Arguments = new WindowInteropHelper(this).Handle.ToString();
            // With UseShellExecute true, WorkingDirectory is where the executable is looked up, so
            // it is found next to this program's assembly whatever the current directory is.
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;

            // If the start fails, the error is dropped and the list simply stays empty.
            try { Process.Start(startInfo); } 
            catch (Exception) { }
        }

        /// <summary>
        /// The HwndSource exists only from this point on, so the hook can't be added in the
        /// constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Add HwndSource hook
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        /// <summary>
        /// Runs on the UI thread for each window message, which is why AppListBox can be changed
        /// here directly. It never sets handled and always returns zero, leaving every message to
        /// normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            WindowMessage eMsg = (WindowMessage)msg;
            WindowMessageParameter eMsgParameter = (WindowMessageParameter)(wParam.ToInt64());
            if (eMsg == WindowMessage.WM_COPYDATA)
            {
                try
                {
                    COPYDATASTRUCT copyData = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    // A record whose dwData equals the done marker only flags completion; any
                    // other dwData is treated as an app record.
                    if (copyData.dwData == (IntPtr)Globals.COPYDATA_ENUM_APP_DONE)
                    {
                        copyDataDone = true;
                    }
                    else
                    {
                        EnumAppInfo appInfo = new EnumAppInfo();
                        // Only payloads of exactly Marshal.SizeOf(EnumAppInfo) bytes (2084) are
                        // read; any other size is dropped silently.
                        if (copyData.cbData == Marshal.SizeOf(appInfo))
                        {
                            appInfo = (EnumAppInfo)Marshal.PtrToStructure(copyData.lpData, typeof(EnumAppInfo));

                            // Apps in ignoreAlways, matched case-insensitively, are neither cached
                            // nor shown.
                            if (!Globals.IsListInsensitiveContains(ignoreAlways, appInfo.appExec))
                            {
                                MyListBoxItem newItem = new MyListBoxItem(appInfo.appName, appInfo.appIcon, appInfo.isDesktop, appInfo.appExec);
                                chooseAnAppList.Add(newItem);

                                // In blacklist mode, entries in ignoreBlacklist are cached but not
                                // shown; in any other mode every cached item is shown.
                                if (listboxType != Globals.LISTBOX_BLACKLIST || (!Globals.IsListInsensitiveContains(ignoreBlacklist, appInfo.appExec)))
                                {
                                    bool isAlreadyAdded = false;
                                    // Duplicates are found by exact, case-sensitive Execute
                                    // comparison against the items already shown. A duplicate is
                                    // not shown again but is still added to chooseAnAppList.
                                    for (int i = 0; i < AppListBox.Items.Count; i++)
                                    {
                                        MyListBoxItem each = (MyListBoxItem)AppListBox.Items.GetItemAt(i);
                                        if (each.Execute.Equals(appInfo.appExec))
                                        {
                                            isAlreadyAdded = true;
                                            break;
                                        }
                                    }

                                    if (!isAlreadyAdded)
                                    {
                                        AppListBox.Items.Add(newItem);

                                        if (selectedApps != null)
                                        {
                                            bool needToSelectThisOneItem = false;
                                            foreach (string eachSelectedApp in selectedApps)
                                            {
                                                if (String.Compare(eachSelectedApp, appInfo.appExec, true) == 0)
                                                {
                                                    needToSelectThisOneItem = true;
                                                    break;
                                                }
                                            }

                                            if (needToSelectThisOneItem)
                                            {
                                                // In Single mode only the first matching record is
                                                // selected, because SelectedIndex is set only while
                                                // it is -1. For example, if matches arrive as the
                                                // third and fifth items, the third stays selected.
                                                if (this.AppListBox.SelectionMode == SelectionMode.Single)
                                                {
                                                    if (this.AppListBox.SelectedIndex == -1)
                                                    {
                                                        this.AppListBox.SelectedIndex = this.AppListBox.Items.Count - 1;
                                                        this.AppListBox.ScrollIntoView(newItem);
                                                    }
                                                }
                                                else if (this.AppListBox.SelectionMode == SelectionMode.Multiple)
                                                {
                                                    // Checked before adding, so the view scrolls only to
                                                    // the first selected item and not to each later one.
                                                    bool isAlreadyContainOne = (this.AppListBox.SelectedIndex != -1);
                                                    this.AppListBox.SelectedItems.Add(newItem);
                                                    if (!isAlreadyContainOne)
                                                    {
                                                        this.AppListBox.ScrollIntoView(newItem);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
            else if (eMsg == WindowMessage.WM_POWERBROADCAST)
            {
                if (eMsgParameter == WindowMessageParameter.PBT_APMSUSPEND)
                {
                }
            }

            return IntPtr.Zero;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Clearing the selection before hiding lets the caller treat Close the same as Cancel.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.AppListBox.UnselectAll();
            this.Hide();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.IsOkClicked = true;
            this.Hide();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.AppListBox.UnselectAll();
            this.Hide();
        }

        #region Item Event

        public void ListBoxItem_MouseEnter(object sender, MouseEventArgs e) 
        {
        }

        #endregion

        /// <summary>
        /// Switches the mode and preselects entries. If enumeration has finished, the visible list
        /// is rebuilt from the cache for the new mode. Otherwise the items already shown remain,
        /// and WndProc applies the new mode and selection to the records still arriving.
        /// </summary>
        public void SetSelected(int type, SelectionMode mode, List<string> selectedList)
        {
            this.listboxType = type;

            if (this.listboxType == Globals.LISTBOX_CHOOSE_AN_APP)
            {
                this.Title = Properties.Resources.ChooseAnApp;
                this.InsideTitle.Text = Properties.Resources.ChooseAnApp;
            }
            else if (this.listboxType == Globals.LISTBOX_BLACKLIST)
            {
                this.Title = Properties.Resources.Blacklist;
                this.InsideTitle.Text = Properties.Resources.Blacklist;
            }

            if (chooseAnAppList.Count > 0 && this.copyDataDone)
            {
                this.AppListBox.Items.Clear();
                if (this.listboxType == Globals.LISTBOX_CHOOSE_AN_APP)
                {
                    foreach (MyListBoxItem each in chooseAnAppList)
                    {
                        this.AppListBox.Items.Add(each);
                    }
                }
                else if (this.listboxType == Globals.LISTBOX_BLACKLIST)
                {
                    foreach (MyListBoxItem each in chooseAnAppList)
                    {
                        if (!Globals.IsListInsensitiveContains(ignoreBlacklist, each.Execute))
                        {
                            this.AppListBox.Items.Add(each);
                        }
                    }
                }
            }

            this.IsOkClicked = false;

            // Deselect all
            this.AppListBox.UnselectAll();
            this.AppListBox.SelectionMode = mode;
            this.selectedApps = selectedList;

            if (this.AppListBox.Items.Count > 0)
            {
                // Scrolls to the top first, so the view starts there when nothing matches.
                this.AppListBox.ScrollIntoView(this.AppListBox.Items.GetItemAt(0));

                if (this.selectedApps != null)
                {
                    bool hasScroll = false;
                    for (int i = 0; i < this.AppListBox.Items.Count; i++)
                    {
                        MyListBoxItem item = (MyListBoxItem)this.AppListBox.Items.GetItemAt(i);
                        // Unlike the match in WndProc, this one is case-sensitive because it goes
                        // through List.Contains.
                        if (selectedApps.Contains(item.Execute))
                        {
                            // In Single mode each match overwrites SelectedIndex, so the last
                            // match stays selected while the view scrolls to the first. For
                            // example, matches at 2 and 7 select item 7 and scroll to item 2.
                            if (mode == SelectionMode.Single)
                            {
                                this.AppListBox.SelectedIndex = i;
                            }
                            else if (mode == SelectionMode.Multiple)
                            {
                                this.AppListBox.SelectedItems.Add(item);
                            }

                            if (!hasScroll)
                            {
                                this.AppListBox.ScrollIntoView(item);
                            }
                            hasScroll = true;
                        }
                    }
                }
            }            
        }

        #endregion
    }
}
