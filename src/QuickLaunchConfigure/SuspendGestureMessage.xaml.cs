/*
 * Notice dialog shown when the suspend gesture is turned on. Its check box is loaded from and
 * saved to SuspendGestureMessageSetting1, which MainSettings reads to decide whether to show the
 * dialog again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace QuickLaunchConfigure
{
    public partial class SuspendGestureMessage : Window
    {
        public SuspendGestureMessage()
        {
            InitializeComponent();

            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            Object obj = hklm_64.GetValue("SuspendGestureMessageSetting1");
            // A missing or zero value leaves the box in the state its XAML gives it.
            if ((obj != null) && ((int)obj != 0))
            {
                SuspendGestureMessageSetting1.IsChecked = true;
            }
            hklm_64.Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing this way writes nothing, so the stored value stays as it was.
            Close();
        }

        private void SuspendGestureMessageSetting1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            // Only an explicit false stores 0; a checked or indeterminate box stores 1.
            hklm_64.SetValue("SuspendGestureMessageSetting1", ((SuspendGestureMessageSetting1.IsChecked == false) ? 0 : 1), RegistryValueKind.DWord);
            hklm_64.Close();

            Close();
        }
    }
}
