// Stand-in for the RemObjects Hydra host panel: a Panel that shows a visual plug-in (a Control) docked Fill.
using System.Windows.Forms;

namespace RemObjects.Hydra
{
    public class HostPanel : Panel
    {
        private Control hostedControl;
        private bool showText = true;

        public HostPanel()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public bool ShowBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        /// <summary>
        /// Whether the panel draws its Text while no plug-in is hosted.
        /// </summary>
        public bool ShowText
        {
            get { return showText; }
            set { showText = value; Invalidate(); }
        }

        public void HostPlugin(IBasePlugin plugin)
        {
            UnhostPlugin();
            hostedControl = (Control)plugin;
            hostedControl.Dock = DockStyle.Fill;
            Controls.Add(hostedControl);
        }

        /// <summary>
        /// Takes the hosted plug-in off the panel; ModuleManager.UnloadModule disposes it.
        /// </summary>
        public void UnhostPlugin()
        {
            if (hostedControl != null)
            {
                Controls.Remove(hostedControl);
                hostedControl = null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showText && hostedControl == null)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
            }
        }
    }
}
