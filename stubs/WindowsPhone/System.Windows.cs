// Stand-in for Silverlight for Windows Phone 7.1's System.Windows (and System.Windows.Interop):
// dependency properties, the element base classes, Application and MessageBox, headless.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum Visibility { Visible, Collapsed }

    public enum MessageBoxResult { OK }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class DependencyPropertyChangedEventArgs
    {
        /// <summary>
        /// Only the new value is carried; Silverlight's arguments also give OldValue and Property.
        /// </summary>
        internal DependencyPropertyChangedEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; private set; }
    }

    public class PropertyMetadata
    {
        internal readonly object DefaultValue;
        internal readonly PropertyChangedCallback Callback;

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            Callback = propertyChangedCallback;
        }
    }

    public class DependencyProperty
    {
        internal PropertyMetadata Metadata;

        /// <summary>
        /// Keeps only the metadata and ignores the name, property type and owner. As a result
        /// SetValue takes a value of any type, while Silverlight checks the value against the
        /// registered type.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return new DependencyProperty { Metadata = typeMetadata };
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            values[dp] = value;
            if (!Equals(old, value) && dp.Metadata.Callback != null)
                dp.Metadata.Callback(this, new DependencyPropertyChangedEventArgs(value));
        }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        // this element's name scope: each x:Name of its XAML
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public object Tag { get; set; }

        public object FindName(string name)
        {
            object element;
            return Names.TryGetValue(name, out element) ? element : null;
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Host = new Interop.SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public Interop.SilverlightHost Host { get; private set; }

        public IList ApplicationLifetimeObjects { get; private set; }

        /// <summary>
        /// Never raised in this stub; Silverlight raises it for exceptions the app leaves
        /// unhandled.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }
    }

    public static class MessageBox
    {
        // the phone's message box: written to standard output
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}
