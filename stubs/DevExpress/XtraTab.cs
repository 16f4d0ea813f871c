// Replacement for the DevExpress XtraTab library (XtraTabControl, XtraTabPage), which no package
// registry serves: a WinForms TabControl that draws a close button on the page headers and raises
// the events the program wires.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders }

    public class TabPageChangedEventArgs : EventArgs
    {
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : TabPage
    {
        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count => owner.BaseTabPages.Count;
        public XtraTabPage this[int index] => (XtraTabPage)owner.BaseTabPages[index];
        public void Add(XtraTabPage page)
        {
            owner.BaseTabPages.Add(page);
            owner.CheckSelection();
        }

        public void Remove(XtraTabPage page)
        {
            // The selected page hands over to its neighbour (the next, else the one before) before
            // it goes: the selection also takes the focus out of the page, and the base control
            // neither draws a page it selects by removal nor keeps a valid index when the focus
            // leaves a removed page. An only page that holds the focus gives it to the control first,
            // as the focus would else fall into an empty control.
            int index = owner.BaseTabPages.IndexOf(page);
            if (page == owner.SelectedTab && Count > 1)
            {
                owner.SelectedIndex = index < Count - 1 ? index + 1 : index - 1;
            }
            else if (page.ContainsFocus)
            {
                owner.Focus();
            }
            owner.BaseTabPages.Remove(page);
            owner.CheckSelection();
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            foreach (TabPage p in owner.BaseTabPages)
                yield return (XtraTabPage)p;
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private const int CloseSize = 12;
        private XtraTabPage reportedPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            LookAndFeel = new UserLookAndFeel();
            DrawMode = TabDrawMode.OwnerDrawFixed;
            ShowToolTips = true;
            Padding = new Point(6 + CloseSize, 3);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event EventHandler CloseButtonClick;

        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public UserLookAndFeel LookAndFeel { get; }
        public new XtraTabPageCollection TabPages { get; }
        internal TabPageCollection BaseTabPages => base.TabPages;

        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { SelectedTab = value; CheckSelection(); }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; CheckSelection(); }
        }

        public void BeginInit() => SuspendLayout();
        public void EndInit() => ResumeLayout(true);

        private bool HasCloseButton(int index)
        {
            return ClosePageButtonShowMode == ClosePageButtonShowMode.InAllTabPageHeaders ||
                   (ClosePageButtonShowMode == ClosePageButtonShowMode.InActiveTabPageHeader && index == SelectedIndex);
        }

        private Rectangle CloseRect(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.Right - CloseSize - 4, r.Top + (r.Height - CloseSize) / 2, CloseSize, CloseSize);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle r = GetTabRect(e.Index);
            using (var back = new SolidBrush(e.Index == SelectedIndex ? ControlPaint.LightLight(BackColor) : BackColor))
                e.Graphics.FillRectangle(back, r);
            Rectangle text = new Rectangle(r.Left + 2, r.Top, r.Width - CloseSize - 6, r.Height);
            TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, text, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            if (HasCloseButton(e.Index))
            {
                Rectangle c = CloseRect(e.Index);
                using (var pen = new Pen(ForeColor, 2))
                {
                    e.Graphics.DrawLine(pen, c.Left + 2, c.Top + 2, c.Right - 2, c.Bottom - 2);
                    e.Graphics.DrawLine(pen, c.Right - 2, c.Top + 2, c.Left + 2, c.Bottom - 2);
                }
            }
            base.OnDrawItem(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (HasCloseButton(i) && CloseRect(i).Contains(e.Location))
                {
                    CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs((XtraTabPage)base.TabPages[i]));
                    return;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckSelection();
        }

        /// <summary>
        /// Raises SelectedPageChanged when the selected page is not the one last reported: the
        /// base control does not tell of every change (a page added or removed, a change made
        /// before the window exists).
        /// </summary>
        internal void CheckSelection()
        {
            if (SelectedTabPage == reportedPage)
                return;
            reportedPage = SelectedTabPage;
            Invalidate();
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    /// <summary>Passed as the EventArgs of XtraTabControl.CloseButtonClick; Page is the page whose button was clicked.</summary>
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; }
    }
}
