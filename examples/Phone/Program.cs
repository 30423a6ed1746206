// 手机的那一份：创建 App，把它的 RootFrame 导航到 /MainPage.xaml，再打印页面的两个标题。
using System;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            var app = new IP查询小助手.App();
            // Navigate builds the page from MainPage.xaml and makes it the frame's Content before
            // returning, so the cast below finds it.
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));

            var page = (PhoneApplicationPage)app.RootFrame.Content;
            // FindName gives null for an unknown name.
            Console.WriteLine(((TextBlock)page.FindName("ApplicationTitle")).Text);
            Console.WriteLine(((TextBlock)page.FindName("PageTitle")).Text);
        }
    }
}
