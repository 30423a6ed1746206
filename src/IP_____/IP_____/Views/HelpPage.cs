/*
 * Help page whose menu opens the about page; its exit item returns to the previous page in the
 * back stack rather than closing the app.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
namespace IP查询小助手.Views
{
    public partial class HelpPage : PhoneApplicationPage
    {
        public HelpPage()
        {
            InitializeComponent();
        }

        private void AboutItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/AboutPage.xaml", UriKind.Relative));
        }

        private void ExitItem_Click(object sender, EventArgs e)
        {
            // Pops one page, the same as the back key.
            NavigationService.GoBack();
        }
    }
}
