/*
 * Shows a welcome window. Next opens the main settings window and closes this one; Close ends the
 * whole application.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace QuickLaunchConfigure
{
    public partial class Introduction : Window
    {
        public Introduction()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
            // Shutdown is called directly because closing this window alone is not relied on to
            // end the application.
            Application.Current.Shutdown();
        }

        private void MiniButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            mainSettings.Show();
            this.Close();
        }

        /// <summary>
        /// Created together with this window, so MainSettings reads its registry values before Next
        /// is clicked.
        /// </summary>
        private MainSettings mainSettings = new MainSettings();
    }
}
