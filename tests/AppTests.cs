/*
 * xUnit tests that act as a user through the Phone helpers. Each test starts a fresh App, types
 * into the focused box, taps buttons and menu items, and checks texts, focus, visibility, frame
 * content or captured console output. QueryTests share one WebService fixture, so a local node
 * server answers their queries. QueryErrorTests take no fixture and expect the query to fail,
 * which holds because the server runs only while QueryTests' tests run, and tests never run in
 * parallel.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Shell;
using IP查询小助手.Views;
using Xunit;

namespace IP查询小助手.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewApp_ShowsMainPageInItsRootFrame()
        {
            MainPage page = Phone.Start();

            Assert.Same(Phone.Frame, Application.Current.RootVisual);
            Assert.Equal("IP查询小助手", page.ApplicationTitle.Text);
            Assert.Equal("IP查询", page.PageTitle.Text);
        }
    }

    public class IPTextBoxTests
    {
        [Fact]
        public void TypingFourParts_SetsIPAddress()
        {
            MainPage page = Phone.Start();

            // With only three parts IPAddress stays empty; the dot typed next moves on to the
            // fourth box, whose digits 1 and 0 complete 192.168.1.10.
            Phone.Enter(page, "192.168.1");
            Assert.Equal("", page.textBoxIP.IPAddress);
            Phone.Type(".1,-0"); // 数字键盘上的逗号、减号不留在输入框里
            Assert.Equal("192.168.1.10", page.textBoxIP.IPAddress);
        }

        [Fact]
        public void PartOver255_Becomes255Selected_AndAThirdDigitMovesOn()
        {
            var box = Phone.Start().textBoxIP;

            box.textBoxNum1.Focus();
            // The digits 3, 0, 0 go to the first box one at a time; since 300 is over 255, the box
            // ends at 255, fully selected, and focus is already on the second box.
            Phone.Type("300");
            Assert.Equal("255", box.textBoxNum1.Text);
            Assert.Equal(0, box.textBoxNum1.SelectionStart);
            Assert.Equal(3, box.textBoxNum1.SelectionLength);
            Assert.Same(box.textBoxNum2, FocusManager.GetFocusedElement());

            // Two digits keep focus in the second box; the third digit moves it on to the third
            // box.
            Phone.Type("12");
            Assert.Same(box.textBoxNum2, FocusManager.GetFocusedElement());
            Phone.Type("3");
            Assert.Same(box.textBoxNum3, FocusManager.GetFocusedElement());
        }

        [Fact]
        public void Dot_MovesOnFromAFilledBox_AndBackspace_MovesBackFromAnEmptyOne()
        {
            var box = Phone.Start().textBoxIP;

            box.textBoxNum1.Focus();
            // A dot in an empty box does not move on; after a digit it does, and the dot is not
            // left in the text.
            Phone.Type(".");
            Assert.Same(box.textBoxNum1, FocusManager.GetFocusedElement());
            Phone.Type("1.");
            Assert.Equal("1", box.textBoxNum1.Text);
            Assert.Same(box.textBoxNum2, FocusManager.GetFocusedElement());

            // Backspace in the empty second box sends focus back to the first one.
            Phone.Type("\b");
            Assert.Same(box.textBoxNum1, FocusManager.GetFocusedElement());
        }

        [Fact]
        public void SettingIPAddress_FillsTheBoxes()
        {
            var box = Phone.Start().textBoxIP;

            box.IPAddress = "10.0.255.1";

            Assert.Equal(new[] { "10", "0", "255", "1" },
                new[] { box.textBoxNum1.Text, box.textBoxNum2.Text, box.textBoxNum3.Text, box.textBoxNum4.Text });
        }
    }

    public class QueryTests : IClassFixture<WebService>
    {
        /// <summary>
        /// The answer arrives some time after the tap, so this polls through WaitFor until a result
        /// text appears, for up to ten seconds.
        /// </summary>
        private static MainPage Query(string address)
        {
            MainPage page = Phone.Start();
            Phone.Enter(page, address);
            page.buttonSelect.Tap();
            Phone.WaitFor(() => !string.IsNullOrEmpty(page.textBlockResult.Text));
            return page;
        }

        [Fact]
        public void PublicAddress_ShowsWhereItIs()
        {
            MainPage page = Query("120.24.78.68");

            Assert.Equal("IP:120.24.78.68\n信息：中国 广东省深圳市 阿里云", page.textBlockResult.Text);
            // Once the answer is shown, the progress bar is expected to be hidden again.
            Assert.Equal(Visibility.Collapsed, page.performanceProgressBar.Visibility);
        }

        [Fact]
        public void PrivateAddress_ShowsTheErrorCutAtTheComma()
        {
            Assert.Equal("IP:172.16.18.7\n信息：IP地址错误:172.16.18.7", Query("172.16.18.7").textBlockResult.Text);
        }

        [Fact]
        public void SendItem_OpensTheSmsComposerWithTheResult()
        {
            MainPage page = Query("120.24.78.68");
            // Capture starts after the query, so the output holds only what the tap writes; the
            // stub SmsComposeTask prints "SMS: " followed by the body.
            var output = Phone.CaptureOutput();

            page.SendItem.Tap();

            Assert.Equal("SMS: " + page.textBlockResult.Text, output.ToString().TrimEnd());
        }
    }

    public class QueryErrorTests
    {
        private static void SetNetwork(bool on)
        {
            // These three flags are static, so their values carry over into every test that runs
            // later.
            DeviceNetworkInformation.IsCellularDataEnabled = DeviceNetworkInformation.IsNetworkAvailable = DeviceNetworkInformation.IsWiFiEnabled = on;
        }

        [Fact]
        public void NoAddress_OrNoNetwork_ShowsAMessage()
        {
            MainPage page = Phone.Start();
            var output = Phone.CaptureOutput();

            page.buttonSelect.Tap();
            // With no address entered, the tap only shows a message box, which the stub writes to
            // Console.
            Assert.Equal("请您输入IP^_^", output.ToString().TrimEnd());

            Phone.Enter(page, "120.24.78.68");
            SetNetwork(false);
            page.buttonSelect.Tap();
            // The flags are turned back on before asserting, so a failing assert cannot leave
            // later tests without a network.
            SetNetwork(true);
            Assert.EndsWith("无可用的网络链接^_^", output.ToString().TrimEnd());
            Assert.Equal(Visibility.Collapsed, page.performanceProgressBar.Visibility);
        }

        [Fact]
        public void ServiceNotReachable_ShowsQueryFailed()
        {
            MainPage page = Phone.Start();
            var output = Phone.CaptureOutput();

            Phone.Enter(page, "120.24.78.68");
            page.buttonSelect.Tap();

            // No server runs for this class, so the query fails and its message box text shows up
            // in the captured output.
            Phone.WaitFor(() => output.ToString().Contains("查询失败，请稍后再试^_^"));
            Assert.Equal(Visibility.Collapsed, page.performanceProgressBar.Visibility);
        }
    }

    public class MenuTests
    {
        [Fact]
        public void HelpAndAbout_OpenTheirPages_AndBackReturnsToThePageBefore()
        {
            MainPage main = Phone.Start();

            // The test expects each menu tap to push the shown page and each ExitItem to go back.
            // The path runs Main, Help, About, back to Help, then back to Main. A later
            // About-to-Help tap is a forward navigation, so it gives a new HelpPage.
            main.HelpItem.Tap();
            var help = Assert.IsType<HelpPage>(Phone.Frame.Content);
            help.AboutItem.Tap();
            var about = Assert.IsType<AboutPage>(Phone.Frame.Content);
            about.ExitItem.Tap();
            Assert.Same(help, Phone.Frame.Content);
            help.ExitItem.Tap();
            Assert.Same(main, Phone.Frame.Content);

            main.AboutItem.Tap();
            about = Assert.IsType<AboutPage>(Phone.Frame.Content);
            about.HelpItem.Tap();
            Assert.IsType<HelpPage>(Phone.Frame.Content);
        }

        [Fact]
        public void ExitItem_ClosesTheApp()
        {
            MainPage main = Phone.Start();
            bool closed = false;
            // The handler goes on the service that is current after Start and records whether the
            // exit reached Closing.
            PhoneApplicationService.Current.Closing += (sender, e) => closed = true;

            main.ExitItem.Tap();

            Assert.True(closed);
        }
    }
}
