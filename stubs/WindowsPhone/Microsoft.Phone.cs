// Stand-in for the Windows Phone 7.1 SDK's Microsoft.Phone (Controls, Shell, Tasks, Net.NetworkInformation)
// and the Silverlight for Windows Phone Toolkit's PerformanceProgressBar: the phone's frame, pages,
// application bar, lifetime, SMS composer and network state, headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UserControl
    {
        public NavigationService NavigationService { get; internal set; }

        public Shell.ApplicationBar ApplicationBar { get; set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<object> backStack = new Stack<object>();

        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        // "/X.xaml": a new page of the class that X.xaml's x:Class names
        public bool Navigate(Uri source)
        {
            // The page is shown before Navigate returns and NavigationFailed is never raised; on
            // the phone, navigation completes asynchronously.
            string name = (string)Xaml.Read(Application.Current.GetType().Assembly, source.OriginalString.TrimStart('/')).Attribute(Xaml.X + "Class");
            var page = (PhoneApplicationPage)Activator.CreateInstance(Xaml.Find(name));
            page.NavigationService = new NavigationService(this);
            if (Content != null)
                backStack.Push(Content);
            Show(page);
            return true;
        }

        public void GoBack()
        {
            Show(backStack.Pop());
        }

        private void Show(object page)
        {
            Content = page;
            if (Navigated != null)
                Navigated(this, new NavigationEventArgs());
        }
    }

    public class PerformanceProgressBar : Control
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        /// <summary>
        /// Launching, Activated and Deactivated are never raised here; the phone raises them over
        /// the app's lifetime.
        /// </summary>
        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        internal void Close()
        {
            if (Closing != null)
                Closing(this, new ClosingEventArgs());
        }
    }

    public class ApplicationBar
    {
        public IList MenuItems { get; } = new List<ApplicationBarMenuItem>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        // a tap on the menu item
        public void Tap()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class SmsComposeTask
    {
        public string Body { get; set; }

        // the phone's SMS composer: the message that it would open, written to standard output
        public void Show()
        {
            Console.WriteLine("SMS: " + Body);
        }
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    // the phone's network state: available unless a test turns it off
    public static class DeviceNetworkInformation
    {
        public static bool IsCellularDataEnabled { get; set; } = true;

        public static bool IsNetworkAvailable { get; set; } = true;

        public static bool IsWiFiEnabled { get; set; } = true;
    }
}
