// Stand-in for the SunnyUI control library: each control is the plain Windows Forms control it
// stands for, with only the members SP_NET_Tool uses beyond it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIDropDownStyle
    {
        DropDown,
        DropDownList
    }

    public enum UIStyle
    {
        Custom
    }

    public static class StringExtension
    {
        /// <summary>
        /// Splits on a whole string; removeEmptyEntries false keeps empty parts.
        /// </summary>
        public static string[] Split(this string str, string separator, bool removeEmptyEntries)
        {
            return str.Split(new[] { separator }, removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }
    }

    /// <summary>
    /// Draws a control's own text at one of the nine ContentAlignment places.
    /// </summary>
    internal static class UIText
    {
        public static void Draw(Graphics g, string text, Font font, Rectangle bounds, Color color, ContentAlignment alignment)
        {
            // ContentAlignment rows are 0x00F top, 0x0F0 middle, 0xF00 bottom; in each row 1 left, 2 center, 4 right.
            int a = (int)alignment;
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            if ((a & 0x0F0) != 0) flags |= TextFormatFlags.VerticalCenter;
            if ((a & 0xF00) != 0) flags |= TextFormatFlags.Bottom;
            if ((a & 0x222) != 0) flags |= TextFormatFlags.HorizontalCenter;
            if ((a & 0x444) != 0) flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(g, text, font, bounds, color, flags);
        }
    }

    /// <summary>
    /// A flat button that paints its own text, also where the text is taller than the button.
    /// </summary>
    public class UIButton : Button
    {
        public Font TipsFont { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            UIText.Draw(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, ContentAlignment.MiddleCenter);
        }
    }

    public class UILabel : Label
    {
    }

    public class UICheckBox : CheckBox
    {
    }

    public class UIRadioButton : RadioButton
    {
    }

    public class UIGroupBox : GroupBox
    {
        public ContentAlignment TextAlignment { get; set; }
    }

    /// <summary>
    /// A panel that shows its Text.
    /// </summary>
    public class UIPanel : Panel
    {
        private ContentAlignment textAlignment = ContentAlignment.MiddleCenter;

        public ContentAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UIText.Draw(e.Graphics, Text, Font, ClientRectangle, ForeColor, textAlignment);
        }
    }

    public class UIComboBox : ComboBox
    {
        /// <summary>
        /// DropDownList allows only listed values; DropDown also takes typed text.
        /// </summary>
        public new UIDropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown; }
            set { base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        /// <summary>
        /// Code may show a value that a DropDownList does not list yet; it is listed so it shows.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (base.DropDownStyle == ComboBoxStyle.DropDownList && !string.IsNullOrEmpty(value) && FindStringExact(value) < 0)
                {
                    Items.Add(value);
                }
                base.Text = value;
            }
        }

        public Color FillColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public ContentAlignment TextAlignment { get; set; }

        public string Watermark { get; set; }
    }

    public class UITextBox : TextBox
    {
        public Point ButtonSymbolOffset { get; set; }

        public double DoubleValue
        {
            get { return double.TryParse(Text, out double value) ? value : 0; }
            set { Text = value.ToString(); }
        }

        public int IntValue
        {
            get { return int.TryParse(Text, out int value) ? value : 0; }
            set { Text = value.ToString(); }
        }

        public bool ShowText { get; set; }

        public ContentAlignment TextAlignment { get; set; }

        public string Watermark { get; set; }
    }

    public class UIRichTextBox : RichTextBox
    {
        public Color FillColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public bool ShowText { get; set; }

        public UIStyle Style { get; set; }

        public ContentAlignment TextAlignment { get; set; }
    }

    /// <summary>
    /// A picture box that shows its Text over its Image.
    /// </summary>
    public class UIImageButton : PictureBox
    {
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;

        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UIText.Draw(e.Graphics, Text, Font, ClientRectangle, ForeColor, textAlign);
        }
    }
}
