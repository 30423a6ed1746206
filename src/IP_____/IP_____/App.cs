/*
 * Sets up the phone application: the constructor subscribes a global unhandled-exception handler,
 * loads the XAML-defined resources, then builds the root frame. The frame is created without being
 * shown, and only its first Navigated event makes it the RootVisual, so the initial screen stays
 * visible until a page is ready. The phoneApplicationInitialized flag lets frame creation run at
 * most once. With a debugger attached, the frame-rate counter is enabled, idle detection is turned
 * off, and navigation failures and unhandled exceptions break into the debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace IP查询小助手
{
    public partial class App : Application
    {
        /// <summary>
        /// 提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            // 全局处理未捕获的异常。
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // 特定于电话的初始化
            InitializePhoneApplication();

            // 显示当前配置文件的图形分析信息。
            if (Debugger.IsAttached)
            {
                // 显示当前帧速率计数器。
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // 禁用空闲检测相关 UI。 
                // 提示: 此设置仅适用于调试目的。如果您增加或更改应用程序，应确保再次启用空闲检测相关 UI。
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

        }


        //// 代码执行后发生的启动事件
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        //// 代码执行后发生的激活事件
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        //// 应用程序关闭后发生的代码执行事件
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        //// 代码执行后发生的应用程序关闭事件
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        //// 导航失败事件
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // 导航失败；中断到调试程序
                Debugger.Break();
            }
        }

        // 应用程序崩溃事件

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Only breaks into the debugger; e.Handled is left unset whether or not one is
            // attached.
            if (Debugger.IsAttached)
            {
                //// 发生未捕获的异常；中断到调试程序
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 不要在下面添加任何其他代码
        private void InitializePhoneApplication()
        {
            // A second call returns here, so RootFrame is not replaced and its handlers are not
            // attached twice.
            if (phoneApplicationInitialized)
                return;

            // 创建框架但不将其设置为 RootVisual；这允许初始
            // 屏幕保持活动状态，直至准备好呈现。
            RootFrame = new PhoneApplicationFrame();
            // Subscribed before any navigation so that the first completed navigation calls
            // CompleteInitializePhoneApplication, which then unsubscribes itself and never runs
            // again.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 请处理导航故障
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保我们不会再次初始化
            phoneApplicationInitialized = true;
        }

        // 请不要在下面添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 将兼容的视觉对象设置为呈现
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 除去此处理程序，因为它不再是必需的
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
