/*
 * Main settings window in which four check boxes mirror DWord values in the product registry key.
 * Two buttons open the blacklist chooser and the advanced launch-button window. The constructor
 * loads the boxes and then derives which controls are enabled. Each click handler writes its value
 * at once and applies the same enablement rules. Closing this window also closes the hidden
 * AdvancedSettings instance and shuts the application down.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Collections;

namespace QuickLaunchConfigure
{
    public partial class MainSettings : Window
    {
        public MainSettings()
        {
            InitializeComponent();

            SetCheckBoxByReg("AllFunctions", AllFunctions);
            SetCheckBoxByReg("SuspendGestureSetting1", SuspendGestureSetting1);
            SetCheckBoxByReg("WakeUpGestureSetting1", WakeUpGestureSetting1);
            SetCheckBoxByReg("WakeUpGestureSetting2", WakeUpGestureSetting2);

            // With AllFunctions off, every other control is disabled. BlacklistButton also needs
            // SuspendGestureSetting1 checked, and AdvancedButton needs WakeUpGestureSetting2
            // checked.
            if (AllFunctions.IsChecked == false)
            {
                SuspendGestureSetting1.IsEnabled = false;
                BlacklistButton.IsEnabled = false;
                WakeUpGestureSetting1.IsEnabled = false;
                WakeUpGestureSetting2.IsEnabled = false;
                AdvancedButton.IsEnabled = false;
            }
            if (SuspendGestureSetting1.IsChecked == false)
            {
                BlacklistButton.IsEnabled = false;
            }
            if (WakeUpGestureSetting2.IsChecked == false)
            {
                AdvancedButton.IsEnabled = false;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // AdvancedSettings only hides itself, so it is closed here before Shutdown ends the
            // application.
            advancedSettings.Close();
            Application.Current.Shutdown();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MiniButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void AdvancedButton_Click(object sender, RoutedEventArgs e)
        {
            // Modal, and it reuses the same instance on every click.
            advancedSettings.ShowDialog();
        }

        private void BlacklistButton_Click(object sender, RoutedEventArgs args)
        {
            List<String> selected = new List<string>();

            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);

            // The blacklist is stored as BlacklistAppExec1, BlacklistAppExec2 and so on, with no
            // count value; reading stops at the first missing or empty one.
            for (int i = 1; true; i++)
            {
                String value = (String)hklm_64.GetValue("BlacklistAppExec" + i);
                if ((value == null) || (value.Equals("")))
                {
                    break;
                }
                selected.Add(value);
            }
            hklm_64.Close();

            Globals.chooseAnApp.SetSelected(Globals.LISTBOX_BLACKLIST, SelectionMode.Multiple, selected);
            Globals.chooseAnApp.ShowDialog();
            IList selecteds = Globals.chooseAnApp.AppListBox.SelectedItems;
            // Values are written only when OK was clicked in the chooser.
            if ((selecteds != null) && Globals.chooseAnApp.IsOkClicked)
            {
                RegistryKey productKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Globals.PRODUCT_REG_KEY);
                // Entries are renumbered from 1 in the order of the chooser's selection.
                for (int i = 0; i < selecteds.Count; i++)
                {
                    String name = "BlacklistAppExec" + (i + 1);
                    String exec = ((MyListBoxItem)selecteds[i]).Execute;
                    productKey.SetValue(name, exec);
                }
                try
                {
                    // Deleting the value after the last one ends the list for the reader above.
                    // With 3 old entries and 1 new, entry 1 is written and entry 2 is deleted, so
                    // entry 3 is never read again. DeleteValue throws when the value is absent,
                    // and that is ignored. With nothing selected, entry 1 is deleted and the list
                    // reads as empty.
                    String name = "BlacklistAppExec" + (selecteds.Count + 1);
                    productKey.DeleteValue(name);
                }
                catch (Exception)
                {
                }
                productKey.Close();
            }
        }

        private void AllFunctions_Click(object sender, RoutedEventArgs e)
        {
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            // Stored as DWord 1 or 0, the form that SetCheckBoxByReg casts back to int.
            hklm_64.SetValue("AllFunctions", ((AllFunctions.IsChecked == false) ? 0 : 1), RegistryValueKind.DWord);
            hklm_64.Close();

            // Only enablement changes here; the sub-settings keep their check states, so turning
            // AllFunctions back on restores them.
            bool check = (AllFunctions.IsChecked == true);
            SuspendGestureSetting1.IsEnabled = check;
            BlacklistButton.IsEnabled = (SuspendGestureSetting1.IsEnabled && (SuspendGestureSetting1.IsChecked == true));
            WakeUpGestureSetting1.IsEnabled = check;
            WakeUpGestureSetting2.IsEnabled = check;
            AdvancedButton.IsEnabled = (WakeUpGestureSetting2.IsEnabled && (WakeUpGestureSetting2.IsChecked == true));
        }

        private void SuspendGestureSetting1_Click(object sender, RoutedEventArgs e)
        {
            bool check = (((CheckBox)sender).IsChecked == true);
            this.BlacklistButton.IsEnabled = check;
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            hklm_64.SetValue("SuspendGestureSetting1", (check ? 1 : 0), RegistryValueKind.DWord);
            // Checking shows SuspendGestureMessage unless SuspendGestureMessageSetting1 is
            // nonzero, a value that dialog's OK button writes from its own check box.
            if (check)
            {
                Object obj = hklm_64.GetValue("SuspendGestureMessageSetting1");
                if ((obj == null) || ((int)obj == 0))
                {
                    SuspendGestureMessage msg = new SuspendGestureMessage();
                    msg.ShowDialog();
                }
            }
            hklm_64.Close();
        }

        private void WakeUpGestureSetting1_Click(object sender, RoutedEventArgs e)
        {
            bool check = (((CheckBox)sender).IsChecked == true);

            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            hklm_64.SetValue("WakeUpGestureSetting1", (check ? 1 : 0), RegistryValueKind.DWord);
            hklm_64.Close();
        }

        private void WakeUpGestureSetting2_Click(object sender, RoutedEventArgs e)
        {
            bool check = (((CheckBox)sender).IsChecked == true);
            this.AdvancedButton.IsEnabled = check;
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            hklm_64.SetValue("WakeUpGestureSetting2", (check ? 1 : 0), RegistryValueKind.DWord);
            hklm_64.Close();
        }

        private void SetCheckBoxByReg(String regName, CheckBox checkBox)
        {
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            Object obj = hklm_64.GetValue(regName);
            // A missing value counts as unchecked. A stored DWord counts as checked when it is
            // nonzero.
            if (obj == null)
            {
                checkBox.IsChecked = false;
            }
            else
            {
                checkBox.IsChecked = ((int)obj == 0) ? false : true;
            }
            hklm_64.Close();
        }

        /// <summary>
        /// Built once with this window and reused for every AdvancedButton click.
        /// </summary>
        private AdvancedSettings advancedSettings = new AdvancedSettings();
    }
}
