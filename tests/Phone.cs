/*
 * Test helpers that stand in for a user. Start makes a new App showing MainPage, and key presses
 * go to the focused TextBox. Console is swapped for a StringWriter so message boxes and SMS text
 * can be read. WaitFor polls for answers that arrive after a tap. WebService runs the node server
 * for the lifetime of an xUnit fixture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xunit;

// 测试共用手机替身的静态状态（Application.Current、焦点、网络、标准输出），不并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IP查询小助手.Tests
{
    /// <summary>
    /// 手机的那一份：启动应用、在焦点所在的输入框里按键、读出手机显示的消息
    /// </summary>
    internal static class Phone
    {
        public static Microsoft.Phone.Controls.PhoneApplicationFrame Frame
        {
            // Reads Application.Current, so this is the frame of the App made by the latest Start.
            get { return ((App)Application.Current).RootFrame; }
        }

        public static MainPage Start()
        {
            new App().RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return (MainPage)Frame.Content;
        }

        public static void Type(string keys)
        {
            foreach (char key in keys)
            {
                ((TextBox)FocusManager.GetFocusedElement()).Press(key);
            }
        }

        public static void Enter(MainPage page, string address)
        {
            page.textBoxIP.textBoxNum1.Focus();
            Type(address);
        }

        public static StringWriter CaptureOutput()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            return output;
        }

        public static void WaitFor(Func<bool> condition)
        {
            // At most 200 sleeps of 50 ms, about 10 seconds, then one last check fails the test if
            // the condition is still false.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition(), "10 秒内未等到");
        }
    }

    /// <summary>
    /// 在本机启动 WebXml 服务替身 stubs/webxml
    /// </summary>
    public sealed class WebService : IDisposable
    {
        private readonly Process node;

        public WebService()
        {
            string root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root);
            }
            node = Process.Start(new ProcessStartInfo("node", Path.Combine(root, "stubs/webxml/server.js")) { RedirectStandardOutput = true });
            Assert.NotNull(node.StandardOutput.ReadLine()); // 开始监听后才打印
        }

        public void Dispose()
        {
            node.Kill();
            node.WaitForExit();
        }
    }
}
