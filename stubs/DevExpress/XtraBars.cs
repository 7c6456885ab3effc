// Stand-in for DevExpress.XtraBars of the DevExpress WinForms suite: bar items with their click events, the popup
// menu shown as a context menu, and the bar manager and its dock controls as plain holders.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum CheckBoxVisibility { None, BeforeText, AfterText }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BarItemImageOptions
    {
        public SvgImage SvgImage { get; set; }
    }

    /// <summary>An item shown by ribbons, status bars and menus; a change of what it shows calls Changed so they repaint.</summary>
    public class BarItem
    {
        string caption;
        bool enabled = true;
        internal Action Changed;

        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarShortcut ItemShortcut { get; set; }
        public DefaultBoolean ShowItemShortcut { get; set; }
        public string ShortcutKeyDisplayString { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public int MergeOrder { get; set; }
        public event ItemClickEventHandler ItemClick;

        public virtual void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem { }

    public class BarStaticItem : BarItem { }

    /// <summary>A click toggles Checked (raising CheckedChanged) before ItemClick is raised.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Changed?.Invoke();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class BarEditItem : BarItem
    {
        object editValue;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    /// <summary>Shows its items as a context menu; choosing one raises its click.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        public PopupMenu(IContainer container) { container.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public List<BarItem> ItemLinks { get; } = new List<BarItem>();
        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPopup(Point screenPoint)
        {
            menu = menu ?? new ContextMenuStrip();
            menu.Items.Clear();
            foreach (var item in LinksPersistInfo.Select(link => link.Item).Concat(ItemLinks))
                menu.Items.Add(new ToolStripMenuItem(item.Caption, null, (s, e) => item.PerformClick()) { Enabled = item.Enabled });
            menu.Show(screenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// This stub only holds items and dock controls and shows no bars, unlike DevExpress, where the
    /// manager puts toolbars and menus on its form.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container.Add(this); }

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }
}
