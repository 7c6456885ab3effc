// Stand-in for DevExpress.LookAndFeel and DevExpress.Utils.Drawing/Paint: the skin setting and the UltraFlat button painter.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel { UseDefaultLookAndFeel = false, SkinName = "Light" };

        string skinName;
        public event EventHandler StyleChanged;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get => UseDefaultLookAndFeel ? Default.SkinName : skinName; set { skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
        public LookAndFeelStyle ActiveStyle => UseDefaultLookAndFeel ? Default.Style : Style;

        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }

    public class UltraFlatLookAndFeelPainters
    {
        ObjectPainter button;
        public UserLookAndFeel Owner { get; }

        public UltraFlatLookAndFeelPainters(UserLookAndFeel owner)
        {
            Owner = owner;
        }

        public ObjectPainter Button => button ?? (button = CreateButtonPainter());

        protected virtual ObjectPainter CreateButtonPainter() => new UltraFlatButtonObjectPainter();
    }
}

namespace DevExpress.LookAndFeel.Helpers
{
    /// <summary>Where the controls take their painters; a program may install its own UltraFlat painters here.</summary>
    public static class LookAndFeelPainterHelper
    {
        static readonly Dictionary<UserLookAndFeel, UltraFlatLookAndFeelPainters> ultraFlat = new Dictionary<UserLookAndFeel, UltraFlatLookAndFeelPainters>();
        public static Func<UserLookAndFeel, UltraFlatLookAndFeelPainters> UltraFlatPaintersFactory { get; set; } = owner => new UltraFlatLookAndFeelPainters(owner);

        public static UltraFlatLookAndFeelPainters GetUltraFlatPainters(UserLookAndFeel owner)
        {
            if (!ultraFlat.TryGetValue(owner, out var painters))
                ultraFlat[owner] = painters = UltraFlatPaintersFactory(owner);
            return painters;
        }
    }
}

namespace DevExpress.Utils.Paint
{
    public class XPaint
    {
        public void DrawRectangle(Graphics g, Color color, int thickness, Rectangle bounds)
        {
            using (var pen = new Pen(color, thickness) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset })
                g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Hot, Pressed }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();
    }

    public class ObjectInfoArgs
    {
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
    }

    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }
    }

    /// <summary>Draws a flat button's background and border for its state.</summary>
    public class UltraFlatButtonObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var style = (e as StyleObjectInfoArgs)?.Appearance ?? new AppearanceObject();
            if (e.State == ObjectState.Pressed)
                DrawPressed(e, style);
            else if (e.State == ObjectState.Hot)
                DrawHot(e, style);
            else
            {
                FillBackground(e, style.BackColor);
                DrawNormalBorder(e as StyleObjectInfoArgs ?? new StyleObjectInfoArgs { Cache = e.Cache, Bounds = e.Bounds });
            }
        }

        protected virtual Color GetHotBorderColor(ObjectInfoArgs e, bool pressed) => pressed ? SystemColors.ControlDarkDark : SystemColors.Highlight;

        protected virtual void DrawNormalBorder(StyleObjectInfoArgs e)
        {
            e.Cache.Paint.DrawRectangle(e.Graphics, SystemColors.ControlDark, 1, e.Bounds);
        }

        protected virtual void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            FillBackground(e, style.BackColor);
            e.Cache.Paint.DrawRectangle(e.Graphics, GetHotBorderColor(e, false), 1, e.Bounds);
        }

        protected virtual void DrawPressed(ObjectInfoArgs e, AppearanceObject style)
        {
            FillBackground(e, style.BackColor);
            e.Cache.Paint.DrawRectangle(e.Graphics, GetHotBorderColor(e, true), 1, e.Bounds);
        }

        static void FillBackground(ObjectInfoArgs e, Color color)
        {
            if (!color.IsEmpty)
                using (var brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, e.Bounds);
        }
    }
}
