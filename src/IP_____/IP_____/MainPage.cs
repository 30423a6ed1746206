/*
 * Checks that an IP was entered and that a network is reported, shows a progress bar, and asks the
 * IP-lookup web service for the address's location. The completion handler hides the bar and
 * writes the address and location text into textBlockResult, or shows a failure message. Menu
 * handlers open the help or about page, exit the app, or start an SMS pre-filled with the current
 * result text.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Tasks;
using IP查询小助手.IPServiceReference;

namespace IP查询小助手
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        public MainPage()
        {
            InitializeComponent();
        }

        private void buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            // IPAddress stays empty until all four boxes have been filled once, so a partly typed
            // first address also gets this message.
            if (textBoxIP.IPAddress == "")
            {
                MessageBox.Show("请您输入IP^_^");
                return;
            }
            //等待进度条显示
            performanceProgressBar.Visibility = Visibility.Visible;

            string ipValue = textBoxIP.IPAddress;
            // The lookup is refused only when all three network checks are false, and the bar just
            // shown is hidden again.
            if (DeviceNetworkInformation.IsCellularDataEnabled == false && DeviceNetworkInformation.IsNetworkAvailable == false && DeviceNetworkInformation.IsWiFiEnabled == false)
            {
                MessageBox.Show("无可用的网络链接^_^");
                performanceProgressBar.Visibility = Visibility.Collapsed;
                return;
            }

            IpAddressSearchWebServiceSoapClient client = new IpAddressSearchWebServiceSoapClient();
            client.getCountryCityByIpAsync(ipValue);
            client.getCountryCityByIpCompleted += new EventHandler<getCountryCityByIpCompletedEventArgs>(client_getCountryCityByIpCompleted);
        }

        private void client_getCountryCityByIpCompleted(object sender, getCountryCityByIpCompletedEventArgs e)
        {
            // On error, e.Result is not read, because its getter would rethrow the error.
            if (e.Error != null)
            {
                performanceProgressBar.Visibility = Visibility.Collapsed;
                MessageBox.Show("查询失败，请稍后再试^_^");
                return;
            }

            //接口返回结果
            string[] results = e.Result;

            //格式化查询结果，过滤掉返回的城市信息IP地址错误:172.16.18.7，请正确输入一个IP地址。
            if (results[1].Length >= 6 && results[1].Substring(0, 6) == "IP地址错误")
            {
                // Only the text before the full-width comma '，' is kept, dropping the service's
                // trailing hint.
                results[1] = results[1].Split('，')[0];
            }

            //关闭等待进度条
            performanceProgressBar.Visibility = Visibility.Collapsed;
            // 更新UI
            textBlockResult.Text = string.Format("IP:{0}\n信息：{1}", results[0], results[1]);
        }




        // 退出应用程序
        private void ExitItem_Click(object sender, EventArgs e)
        {
            // Closes the app through Exit on a new XNA Game object.
            new Microsoft.Xna.Framework.Game().Exit();
        }

        //显示关于页面
        private void AboutItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/AboutPage.xaml", UriKind.Relative));
        }

        //发送文本短信
        private void SendItem_Click(object sender, EventArgs e)
        {
            SmsComposeTask task = new SmsComposeTask();
            // The body is whatever textBlockResult shows at that moment, even before any lookup.
            task.Body = textBlockResult.Text;
            task.Show();
        }

        private void HelpItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/HelpPage.xaml", UriKind.Relative));
        }
    }
}
