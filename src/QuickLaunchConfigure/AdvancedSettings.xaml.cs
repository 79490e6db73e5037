/*
 * Binds each of five launch buttons to an application and keeps that binding in the product's
 * per-user registry key. Each button reads and writes three values named after itself:
 * name_AppExec, name_IsDesktop and name_AppName. Its icon is copied to name.png under the local
 * app data folder. A click opens the shared chooser in single-select mode, saves the picked item,
 * then reloads the button from the registry so what it shows matches what is stored.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace QuickLaunchConfigure
{
    public partial class AdvancedSettings : Window
    {
        public AdvancedSettings()
        {
            InitializeComponent();

            // Loading every button here means bindings saved in earlier sessions show as soon as
            // the window opens.
            SetLaunchButtonByReg(LaunchByE);
            SetLaunchButtonByReg(LaunchByW);
            SetLaunchButtonByReg(LaunchByV);
            SetLaunchButtonByReg(LaunchByS);
            SetLaunchButtonByReg(LaunchByC);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Globals.chooseAnApp.Hide();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Hides rather than closes, because MainSettings keeps one instance and calls
            // ShowDialog on it again, and a closed WPF window cannot be shown again.
            Hide();
        }

        private void LaunchButton_Click(object sender, RoutedEventArgs e)
        {
            // ContentStringFormat holds the bound executable, not a format string. It is empty for
            // an unbound button, which then opens the chooser with nothing preselected.
            String appExec = ((Button)sender).ContentStringFormat;
            System.Collections.Generic.List<String> selected = new System.Collections.Generic.List<String>();
            if (!appExec.Equals(""))
            {
                selected.Add(appExec);
            }
            Globals.chooseAnApp.SetSelected(Globals.LISTBOX_CHOOSE_AN_APP, SelectionMode.Single, selected);
            Globals.chooseAnApp.ShowDialog();
            MyListBoxItem item = (MyListBoxItem)Globals.chooseAnApp.AppListBox.SelectedItem;
            // A null selection leaves both the button and the registry untouched.
            if (item != null)
            {
                // Saving comes first so that the reload below finds the new values and the copied
                // icon file.
                SetRegForLaunchButton(item, (Button)sender);

                SetLaunchButtonByReg((Button)sender);
            }
        }

        private void SetLaunchButtonByReg(Button button)
        {
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            String appExec = (String)hklm_64.GetValue(button.Name + "_AppExec");
            if ((appExec == null) || (appExec.Equals("")))
            {
                button.Content = "";
                button.ContentStringFormat = "";
                button.Tag = Globals.TRANSPARENT_ICON;
                button.Background = Brushes.Transparent;
            }
            else
            {
                // The int cast works because SetRegForLaunchButton writes _IsDesktop as a DWord.
                // Zero gives the blue 0,120,215 background; any other value gives transparent.
                int isDesktop = (int)hklm_64.GetValue(button.Name + "_IsDesktop");
                String appName = (String)hklm_64.GetValue(button.Name + "_AppName");
                String buttonImage = button.Name + ".png";
                
                button.ContentStringFormat = appExec;
                button.Content = appName;
                button.Background = ((isDesktop == 0) ? (new SolidColorBrush(Color.FromRgb(0, 120, 215))) : (Brushes.Transparent));
                String image = Globals.LOCAL_APP_DATA + "\\" + Globals.PRODUCT_NAME + "\\" + buttonImage;
                // Tag carries the icon path, with the transparent icon standing in when no copied
                // PNG exists.
                button.Tag = File.Exists(image) ? image : Globals.TRANSPARENT_ICON;
            }
            hklm_64.Close();
        }

        private void SetRegForLaunchButton(MyListBoxItem item, Button button)
        {
            RegistryKey hklm_64 = Globals.HKEY_CURRENT_USER_64.CreateSubKey(Globals.PRODUCT_REG_KEY);
            hklm_64.SetValue(button.Name + "_AppExec", item.Execute);
            hklm_64.SetValue(button.Name + "_IsDesktop", (UInt32)item.IsDesktop, RegistryValueKind.DWord);
            hklm_64.SetValue(button.Name + "_AppName", item.Name);
            hklm_64.Close();

            // The copy overwrites any earlier icon for this button and ignores failures, because
            // the template's ButtonImage is then set straight from item.Image either way.
            try
            {
                String image = Globals.LOCAL_APP_DATA + "\\" + Globals.PRODUCT_NAME + "\\" + button.Name + ".png";
                File.Copy(item.Image, image, true);
            }
            catch (Exception)
            {
            }

            ((Image)button.Template.FindName("ButtonImage", button)).Source = new BitmapImage(new Uri(item.Image));
        }
    }
}
