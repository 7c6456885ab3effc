// Stand-in for DevExpress.Utils (appearance objects and shared enums) of the DevExpress WinForms suite.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Appearance objects record which of font and colours were set and raise Changed for these and
    /// for horizontal alignment, text options map to a GDI+ StringFormat, and a tooltip controller
    /// asks its GetActiveObjectInfo handlers for a control's tip.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        HorzAlignment hAlignment;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }

        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = HAlignment == HorzAlignment.Far ? StringAlignment.Far : HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
                format.FormatFlags |= StringFormatFlags.NoWrap;
            return format;
        }
    }

    /// <summary>Colours and font of a control part; a change raises Changed so the owner repaints.</summary>
    public class AppearanceObject
    {
        Font font;
        Color foreColor, backColor, borderColor;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public AppearanceObject()
        {
            TextOptions.Changed += (s, e) => OnChanged();
        }

        public Font Font { get => font ?? System.Windows.Forms.Control.DefaultFont; set { font = value; Options.UseFont = true; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }

        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public Image Image { get; set; }
    }

    /// <summary>Holds SVG images for the designer; nothing is read from it.</summary>
    public class SvgImageCollection : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Unlike the DevExpress collection, which stores SVG images for lookup, this stub keeps no
        /// images and its BeginInit and EndInit do nothing.
        /// </summary>
        public SvgImageCollection(System.ComponentModel.IContainer container) { container.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}


namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(System.Windows.Forms.Control control) { SelectedControl = control; }
        public System.Windows.Forms.Control SelectedControl { get; }
        public ToolTipControlInfo Info { get; set; }
        public System.Drawing.Point ControlMousePosition => SelectedControl.PointToClient(System.Windows.Forms.Control.MousePosition);
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Asks for the hovered control's tip through GetActiveObjectInfo and shows it.</summary>
    public class ToolTipController : System.ComponentModel.Component
    {
        readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        public ToolTipController() { }
        public ToolTipController(System.ComponentModel.IContainer container) { container?.Add(this); }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        internal void ShowFor(System.Windows.Forms.Control control)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control);
            GetActiveObjectInfo?.Invoke(this, args);
            toolTip.SetToolTip(control, args.Info?.Text);
        }
    }
}
namespace DevExpress.Utils.Menu { }
namespace DevExpress.Skins { }
namespace DevExpress.XtraPdfViewer { }
