// Stand-in for Silverlight for Windows Phone 7.1's System.Windows.Controls: the controls that the app's XAML
// creates, with the phone's focus, text input and taps, headless.
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class Control : FrameworkElement
    {
        /// <summary>
        /// Always succeeds and makes this control the one FocusManager reports, whereas Silverlight
        /// returns false when the control cannot take focus.
        /// </summary>
        public bool Focus()
        {
            FocusManager.Focused = this;
            return true;
        }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        // a tap on the button
        public void Tap()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        private string text = "";

        public event KeyEventHandler KeyDown;

        public event TextChangedEventHandler TextChanged;

        public string Text
        {
            get { return text; }
            set { Change(value, 0); }
        }

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }

        public void Select(int start, int length)
        {
            SelectionStart = start;
            SelectionLength = length;
        }

        // A key press on the phone's keyboard ('\b' is Backspace): KeyDown first, and the key
        // edits the text at the selection only when KeyDown left it unhandled.
        public void Press(char key)
        {
            var e = new KeyEventArgs(key == '\b' ? Key.Back : Key.Unknown, key == '.' ? 190 : key);
            if (KeyDown != null)
                KeyDown(this, e);
            if (e.Handled)
                return;
            if (key != '\b')
                Change(text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, key.ToString()), SelectionStart + 1);
            else if (SelectionLength > 0)
                Change(text.Remove(SelectionStart, SelectionLength), SelectionStart);
            else if (SelectionStart > 0)
                Change(text.Remove(SelectionStart - 1, 1), SelectionStart - 1);
        }

        private void Change(string value, int caret)
        {
            if (value == text)
                return;
            text = value;
            Select(caret, 0);
            if (TextChanged != null)
                TextChanged(this, new TextChangedEventArgs());
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Canvas : Panel
    {
    }
}

namespace System.Windows.Input
{
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    /// <summary>
    /// Only Unknown and Back exist here, so every key but Backspace reaches handlers as
    /// Key.Unknown, while Silverlight's Key names digits and other keys.
    /// </summary>
    public enum Key { Unknown, Back }

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key, int platformKeyCode)
        {
            Key = key;
            PlatformKeyCode = platformKeyCode;
        }

        public Key Key { get; private set; }

        public int PlatformKeyCode { get; private set; }

        public bool Handled { get; set; }
    }

    public static class FocusManager
    {
        internal static object Focused;

        public static object GetFocusedElement()
        {
            return Focused;
        }
    }
}
