/*
 * Four TextBoxes, one per octet, are combined into a dotted IPv4 string exposed through the
 * IPAddress dependency property. Typing flows from textbox_TextChanged to UpdateIP, which writes
 * IPAddress only when all four boxes are non-blank. Setting IPAddress from outside flows through
 * IPPropertyChangedCallBack to SetIPValue and back into the boxes. IPParts caches the last text
 * per box and is shared by both directions, which lets each side skip unchanged octets. Each box's
 * Tag holds its index 0–3, which the key and focus helpers use to move left or right.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
namespace IP查询小助手.Controls
{
    /// <summary>
    /// IP输入控件
    /// </summary>
    public partial class IPTextBox : UserControl
    {
        #region 字段

        /// <summary>
        /// IP地址输入框数组
        /// </summary>
        private readonly TextBox[] TxtBoxs;

        /// <summary>
        /// IP地址数组
        /// </summary>
        private readonly string[] IPParts;
        /// <summary>
        /// IP绑定依赖属性
        /// </summary>
        private static readonly DependencyProperty IPAddressProperty = DependencyProperty.Register(
            "IPAddress",
            typeof(string),
            typeof(IPTextBox),
            new PropertyMetadata(string.Empty, IPPropertyChangedCallBack)
        );

        #endregion

        #region 属性,依赖属性
        /// <summary>
        /// 依数属性改变时就绑定IP地址，更改IP地址显示
        /// </summary>
        private static void IPPropertyChangedCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            string value = (string)args.NewValue;
            // Blank values are ignored, so clearing the property leaves the boxes showing their
            // old digits.
            if (string.IsNullOrWhiteSpace(value)) return;

            IPTextBox dependencySender = sender as IPTextBox;
            if (dependencySender != null)
            {
                dependencySender.SetIPValue(value);
            }
        }

        /// <summary>
        /// IP地址属性
        /// </summary>
        [System.ComponentModel.Category("通用")]
        [System.ComponentModel.Description("IP地址")]
        public string IPAddress
        {
            get { return (string)GetValue(IPAddressProperty); }
            set { SetValue(IPAddressProperty, value); }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public IPTextBox()
        {
            InitializeComponent();

            // The array order defines octet order; index i is also the box's Tag and its slot in
            // IPParts.
            TxtBoxs = new[] { textBoxNum1, textBoxNum2, textBoxNum3, textBoxNum4 };
            IPParts = new string[4];
            for (int i = 0; i < 4; i++)
            {
                TextBox txtIp = TxtBoxs[i];
                txtIp.Tag = i;
                txtIp.KeyDown += textbox_KeyDown;
                txtIp.TextChanged += textbox_TextChanged;
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 更新绑定IPaddresss属性
        /// </summary>
        private void UpdateIP()
        {
            for (int i = 0; i < 4; i++)
            {
                IPParts[i] = TxtBoxs[i].Text;
            }
            //判断是否有为空的输入框
            if (IPParts.Any(string.IsNullOrWhiteSpace)) return;
            IPAddress = String.Format("{0}.{1}.{2}.{3}", textBoxNum1.Text, textBoxNum2.Text, textBoxNum3.Text, textBoxNum4.Text);
        }

        /// <summary>
        /// 设置IP地址显示值
        /// </summary>
        /// <param name="value"></param>
        private void SetIPValue(string value)
        {
            System.Net.IPAddress address;
            // Values that do not parse as an IP address are ignored, and the boxes keep their
            // contents.
            if (!System.Net.IPAddress.TryParse(value, out address)) return;

            string[] newParts = value.Split('.');
            for (int i = 0; i < 4; i++)
            {
                if (newParts[i] == IPParts[i]) continue;

                // IPParts is updated before Text, so the TextChanged raised by this assignment
                // finds the cache equal and stops at the IPParts check instead of calling UpdateIP
                // again.
                IPParts[i] = newParts[i];
                TxtBoxs[i].Text = newParts[i];
            }
        }
        /// <summary>
        /// 下个输入框获得焦点
        /// </summary>
        /// <param name="index"></param>
        private void NextFocus(int index)
        {
            // The last box (index 3) has no successor, so focus stays put.
            if (index >= 3) return;
            TextBox nextTxtBox = TxtBoxs[index + 1];
            nextTxtBox.Focus();
            // Selecting the whole octet lets the next digit typed replace it.
            nextTxtBox.Select(0, nextTxtBox.Text.Length);
        }

        /// <summary>
        /// 上个输入框获得焦点
        /// </summary>
        /// <param name="index"></param>
        private void PreFocus(int index)
        {
            // The first box has no predecessor.
            if (index < 1) return;
            TextBox preTxtBox = TxtBoxs[index - 1];
            preTxtBox.Focus();
            preTxtBox.Select(0, preTxtBox.Text.Length);
        }
        #endregion

        /// <summary>
        /// 控制输入框输入的IP地址值
        /// </summary>
        private void textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txtBox = sender as TextBox;
            int index = Convert.ToInt32(txtBox.Tag);

            if (string.IsNullOrWhiteSpace(txtBox.Text)) return;
            //数字键盘上的逗号、减号等不是IP地址的一部分，只留下数字
            string digits = new string(txtBox.Text.Where(c => c >= '0' && c <= '9').ToArray());
            // Non-digits are stripped, e.g. "19,2" becomes "192", with the caret moved to the end;
            // the reassignment raises TextChanged again, and that second pass does the range check
            // and update.
            if (digits != txtBox.Text)
            {
                txtBox.Text = digits;
                txtBox.Select(digits.Length, 0);
                return;
            }
            // Here the text is non-empty and all digits; values over 255 are clamped, e.g. "300"
            // becomes "255", selected so it can be retyped.
            if (int.Parse(txtBox.Text) > 255)
            {
                txtBox.Text = "255";
                txtBox.Select(0, txtBox.Text.Length);
            }
            // An unchanged octet stops here, which also ends the pass caused by SetIPValue.
            if (IPParts[index] == txtBox.Text) return;
            // A third digit completes the octet: after "25", typing "5" moves focus to the next
            // box.
            if (txtBox.Text.Length == 3)
            {
                NextFocus(index);
            }
            UpdateIP();
        }

        /// <summary>
        /// 响应用户的按键
        /// </summary>
        private void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            var txtBox = sender as TextBox;
            // Code 190 is treated as the decimal point; it is swallowed so no dot enters the box,
            // and focus advances only if the box already has digits.
            if (e.PlatformKeyCode == 190)//小数点
            {
                e.Handled = true;
                if (!string.IsNullOrEmpty(txtBox.Text))
                {

                    NextFocus((int)txtBox.Tag);
                }
            }
            else if (e.Key == Key.Back && (string.IsNullOrEmpty(txtBox.Text)))
            {
                // Backspace in an already empty box returns to the previous box; the key is not
                // marked handled.
                PreFocus((int)txtBox.Tag);
            }
        }
    }
}
