/*
 * About page whose menu opens the help page; its exit item only goes back one page in the
 * navigation history, leaving the app open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace IP查询小助手.Views
{
    public partial class AboutPage : PhoneApplicationPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }

        private void HelpItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/HelpPage.xaml", UriKind.Relative));
        }

        private void ExitItem_Click(object sender, EventArgs e)
        {
            // Returns to the previous page instead of closing the app.
            NavigationService.GoBack();
        }

    }
}
