/*
 * A virtual-mode ListView that holds no rows of its own. It shows one of three LogLine lists,
 * AllItems, FilterItems or a sorted copy, picked by the current DummyListViewMode, and builds each
 * row on demand in the RetrieveVirtualItem handler. SetMode switches lists and resizes the virtual
 * list to match, while SortColumn builds the sorted copy from AllItems. Row building reads state
 * set from outside: the static prefs for colours, ErrorLogFMode and LogType for the row layout,
 * and the ColumnsVisible bit mask for which cells to add. Ctrl+A is handled by sending a native
 * message once per row rather than going through the Items collection.
 */
namespace GARVEDEX.Parser
{
    using GARVEDEX.Common;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class DummyListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Text fields of exactly this many characters get the kh.kl.ED() text appended when shown,
        /// so a 259-character request shows unchanged.
        /// </summary>
        private const int TruncatedLength = 260;

        /// <summary>
        /// Every parsed line, shown in All mode and the source SortColumn copies from. The class
        /// never creates it, so it must be assigned before SetMode(All) or before any row is
        /// requested in that mode.
        /// </summary>
        public System.Collections.Generic.List<LogLine> AllItems;
        /// <summary>
        /// Lines shown in Filter mode; also assigned from outside, and it must be non-null before
        /// SetMode(Filter).
        /// </summary>
        public System.Collections.Generic.List<LogLine> FilterItems;

        /// <summary>
        /// Sorted list of logLines.
        /// The user can choose to see this or the File list. 
        /// </summary>
        private System.Collections.Generic.List<LogLine> _SortItems;

        /// <summary>
        /// Shared by every instance. The row handler reads its colours, so it must be set before
        /// rows are built; otherwise the lookup throws and the row ends up with only the IP cell
        /// and padding.
        /// </summary>
        public static Prefs prefs;
        /// <summary>
        /// Chooses the row layout: false builds access-log rows coloured by status class, true
        /// builds the shorter error-log layout coloured by the raw code.
        /// </summary>
        public volatile bool ErrorLogFMode;
        /// <summary>
        /// Only checked in error-log mode, where the value 5 adds the referrer column.
        /// </summary>
        public volatile int LogType;
        private object _lock;
        private object _lock2;
        /// <summary>
        /// Picks the list that every index-based member reads; SortColumn writes it directly
        /// without resizing the virtual list.
        /// </summary>
        private volatile DummyListViewMode _DummyListViewMode;
        
        private volatile bool _darkMode;

        /// <summary>
        /// Bit mask of LogColumnDef flags. In access-log mode each set flag adds one cell after the
        /// IP cell, in the fixed order of the row handler, before any extra and padding cells.
        /// </summary>
        public int ColumnsVisible = 0;

        #region Private Methods


        /// <summary>
        /// Native user32 SendMessage taking an LVITEM by reference; it is called only from the
        /// Ctrl+A path in OnKeyDown.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, [In, Out] ref LVITEM lvi);


        #endregion Private Methods

        /// <summary>
        /// Turns on virtual mode and hooks the row handler before any list is assigned. darkMode
        /// only changes the default text colour from black to white.
        /// </summary>
        public DummyListView(bool darkMode)
        {
            this.VirtualMode = true;
            _darkMode = darkMode;
            this.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.DummyListView_RetrieveVirtualItem);
        }

        /// <summary>
        /// This hides, rather than overrides, the base property, so code that holds this control as
        /// a plain ListView bypasses the guard below.
        /// </summary>
        public int VirtualListSize
        {
            get
            {
                return base.VirtualListSize;
            }
            set
            {
                // When the list shrinks to a smaller positive size, row 0 is scrolled into view
                // first. Going from 500 to 20 does this; going from 500 to 0 or from 20 to 500
                // does not.
                if (this.Items.Count > 0 && base.VirtualListSize > value && value > 0)
                {
                    this.EnsureVisible(0);
                }

                // A NullReferenceException from the base setter is swallowed, and the size stays
                // as the base control left it.
                try
                {
                    base.VirtualListSize = value;
                }
                catch (NullReferenceException)
                {
                }
            }
        }

        /// <summary>
        /// Alias for VirtualListSize, so setting it goes through the same shrink guard.
        /// </summary>
        public int TotalItems
        {
            get
            {
                return this.VirtualListSize;
            }
            set
            {
                this.VirtualListSize = value;
            }
        }

        /// <summary>
        /// Stores the mode, then sizes the virtual list to that mode's list so later row indices
        /// stay in range. Switching to All or Filter drops the sorted copy, so Sort mode works only
        /// after SortColumn has built a fresh one; otherwise _SortItems is null and this throws.
        /// </summary>
        public void SetMode(DummyListViewMode mode)
        {
            this._DummyListViewMode = mode;
            switch (this._DummyListViewMode)
            {
                case DummyListViewMode.All:
                    this.VirtualListSize = this.AllItems.Count;
                    this._SortItems = null;
                    return;

                case DummyListViewMode.Filter:
                    this.VirtualListSize = this.FilterItems.Count;
                    this._SortItems = null;
                    return;

                // SortColumn sets the mode field itself but leaves the size alone; this call is
                // what resizes the list to the sorted copy.
                case DummyListViewMode.Sort:
                    this.VirtualListSize = this._SortItems.Count;
                    return;

                // None shows no rows, but GetLogLine and the row handler still answer that mode
                // with an empty LogLine.
                case DummyListViewMode.None:
                    this.VirtualListSize = 0;
                    return;
            }
        }

        public DummyListViewMode ListMode
        {
            get
            {
                return this._DummyListViewMode;
            }
        }

        /// <summary>
        /// Scrolls the last row of the current list into view. In None mode, or when that list is
        /// empty, the index stays -1 and nothing happens.
        /// </summary>
        public void SelectLast()
        {
            int index = -1;
            switch (this._DummyListViewMode)
            {
                case DummyListViewMode.All:
                    index = this.AllItems.Count - 1;
                    break;

                case DummyListViewMode.Filter:
                    index = this.FilterItems.Count - 1;
                    break;

                case DummyListViewMode.Sort:
                    index = this._SortItems.Count - 1;
                    break;
            }
            if (index > -1)
            {
                this.EnsureVisible(index);
            }
        }

        /// <summary>
        /// Indexes the current list directly, so an index outside it throws from the List indexer.
        /// None returns a new, empty LogLine on each call.
        /// </summary>
        public LogLine GetLogLine(int i)
        {
            LogLine ll = null;
            switch (this._DummyListViewMode)
            {
                case DummyListViewMode.All:
                    ll = this.AllItems[i];
                    break;

                case DummyListViewMode.Filter:
                    ll = this.FilterItems[i];
                    break;

                case DummyListViewMode.Sort:
                    ll = this._SortItems[i];
                    break;

                case DummyListViewMode.None:
                    ll = new LogLine();
                    break;
            }
            return ll;
        }

        /// <summary>
        /// Position of ll in the current list, found by List.IndexOf, which gives -1 when ll is
        /// absent. None mode always answers 0, which a caller cannot tell apart from the first row.
        /// </summary>
        public int GetLogLineIndex(LogLine ll)
        {
            int index = 0;
            switch (this._DummyListViewMode)
            {
                case DummyListViewMode.All:
                    index = this.AllItems.IndexOf(ll);
                    break;

                case DummyListViewMode.Filter:
                    index = this.FilterItems.IndexOf(ll);
                    break;

                case DummyListViewMode.Sort:
                    index = this._SortItems.IndexOf(ll);
                    break;

                case DummyListViewMode.None:
                    index = 0;
                    break;
            }
            return index;
        }

        /// <summary>
        /// The list behind the visible rows; None and any other mode fall back to AllItems.
        /// </summary>
        public System.Collections.Generic.List<LogLine> CurrentItems
        {
            get
            {
                switch (this._DummyListViewMode)
                {
                    case DummyListViewMode.All:
                        return this.AllItems;

                    case DummyListViewMode.Filter:
                        return this.FilterItems;

                    case DummyListViewMode.Sort:
                        return this._SortItems;
                }
                return this.AllItems;
            }
        }
        #region DummyListView

        /// <summary>
        /// The ListView calls this for each row it needs in virtual mode. The row's LogLine is
        /// taken from the current list by index, so the virtual size set by SetMode must not exceed
        /// that list's count.
        /// </summary>
        private void DummyListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {

            int index = e.ItemIndex;
            LogLine ll = null;
            switch (this._DummyListViewMode)
            {
                case DummyListViewMode.All:
                    ll = this.AllItems[index];
                    break;

                case DummyListViewMode.Filter:
                    ll = this.FilterItems[index];
                    break;

                case DummyListViewMode.Sort:
                    ll = this._SortItems[index];
                    break;

                case DummyListViewMode.None:
                    ll = new LogLine();
                    break;
            }
            // The first cell holds the IP address. Item styles are turned off so each cell's own
            // back and fore colours show, and the LogLine travels in Tag for later lookup.
            ListViewItem item = new ListViewItem(ll.ipaddr, 0);
            item.UseItemStyleForSubItems = false;
            item.Tag = ll;

            ListView lv;

            try
            {
                // Everything that reads prefs or LogLine fields sits inside this try, so a failure
                // stops cell building early and leaves the item with the cells added so far.
                item.SubItems[0].BackColor = ll.IPAddressColor;
                if (ErrorLogFMode == false)
                {
                    // Default text colour; it is replaced only when the status class has a
                    // preference colour.
                    Color c = Color.Black;
                    if (_darkMode)
                    {
                        c = Color.White;
                    }

                    // The status class picks the colour: code 404 gives 4 and prefs.C4xx, while
                    // codes 0 or 650 give 0 or 6 and keep the default.
                    switch (ll.code / 100)
                    {
                        case 1: c = prefs.C1xx; break;
                        case 2: c = prefs.C2xx; break;
                        case 3: c = prefs.C3xx; break;
                        case 4: c = prefs.C4xx; break;
                        case 5: c = prefs.C5xx; break;
                    }
                    // Cells are positional, so the order of these checks decides which header each
                    // value appears under.
                    if ((ColumnsVisible & (int)LogColumnDef.USER) == (int)LogColumnDef.USER)
                        item.SubItems.Add(ll.User);

                    if ((ColumnsVisible & (int)LogColumnDef.LOGNAME) == (int)LogColumnDef.LOGNAME)
                        item.SubItems.Add(ll.Logname);

                    if ((ColumnsVisible & (int)LogColumnDef.DATE) == (int)LogColumnDef.DATE)
                        item.SubItems.Add(ll.dt.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.TIMETAKEN) == (int)LogColumnDef.TIMETAKEN)
                        item.SubItems.Add(ll.timetaken.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.REQUEST) == (int)LogColumnDef.REQUEST)
                    {
                        // Only values exactly TruncatedLength long get the suffix. Each of these
                        // text cells also takes its own back colour from the LogLine.
                        if (ll.request != null && ll.request.Length == TruncatedLength)
                        {
                            item.SubItems.Add(ll.request + kh.kl.ED()).BackColor = ll.RequestColor;
                        }
                        else
                            item.SubItems.Add(ll.request).BackColor = ll.RequestColor;
                    }

                    if ((ColumnsVisible & (int)LogColumnDef.STATUS) == (int)LogColumnDef.STATUS)
                        item.SubItems.Add(ll.code.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.SIZE) == (int)LogColumnDef.SIZE)
                        item.SubItems.Add(ll.size.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.COUNTRY) == (int)LogColumnDef.COUNTRY)
                        item.SubItems.Add(ll.Country);

                    if ((ColumnsVisible & (int)LogColumnDef.CITY) == (int)LogColumnDef.CITY)
                        item.SubItems.Add(ll.City);

                    if ((ColumnsVisible & (int)LogColumnDef.REFERER) == (int)LogColumnDef.REFERER)
                    {
                        if (ll.referrer != null && ll.referrer.Length == TruncatedLength)
                        {
                            item.SubItems.Add(ll.referrer + kh.kl.ED()).BackColor = ll.ReferrerColor;
                        }
                        else
                            item.SubItems.Add(ll.referrer).BackColor = ll.ReferrerColor;
                    }

                    if ((ColumnsVisible & (int)LogColumnDef.USERAGENT) == (int)LogColumnDef.USERAGENT)
                    {
                        if (ll.useragent != null && ll.useragent.Length == TruncatedLength)
                        {
                            item.SubItems.Add(ll.useragent + kh.kl.ED()).BackColor = ll.UserAgentColor;
                        }
                        else
                            item.SubItems.Add(ll.useragent).BackColor = ll.UserAgentColor;
                    }

                    if ((ColumnsVisible & (int)LogColumnDef.VIRTUALHOST) == (int)LogColumnDef.VIRTUALHOST)
                        item.SubItems.Add(ll.VHost);

                    if ((ColumnsVisible & (int)LogColumnDef.BYTESREC) == (int)LogColumnDef.BYTESREC)
                        item.SubItems.Add(ll.Bytes_Rec.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.BYTESSENT) == (int)LogColumnDef.BYTESSENT)
                        item.SubItems.Add(ll.Bytes_Sent.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.BYTESTRAN) == (int)LogColumnDef.BYTESTRAN)
                        item.SubItems.Add(ll.Bytes_Trans.ToString());

                    // Add in Additional columns

                    if ((ll.Additional != null) && (ll.Additional.Count > 0))
                    {
                        // Extra values follow the fixed columns in their own order with no
                        // ColumnsVisible check, so they land under whatever headers come after the
                        // fixed ones.
                        foreach (var additional in ll.Additional)
                        {
                            item.SubItems.Add(additional);
                        }
                    }

                    // One fore colour is applied to the whole row, including the IP cell.
                    foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                    {
                        sub.ForeColor = c;
                    }
                }
                else
                {
                    Color c = Color.Black;
                    if (_darkMode)
                    {
                        c = Color.White;
                    }

                    // Error-log lines are coloured by the raw code, with 1 to 8 mapping to EC1 to
                    // EC8; any other code keeps the default.
                    switch (ll.code)
                    {
                        case 1: c = prefs.EC1; break;
                        case 2: c = prefs.EC2; break;
                        case 3: c = prefs.EC3; break;
                        case 4: c = prefs.EC4; break;
                        case 5: c = prefs.EC5; break;
                        case 6: c = prefs.EC6; break;
                        case 7: c = prefs.EC7; break;
                        case 8: c = prefs.EC8; break;
                    }

                    if ((ColumnsVisible & (int)LogColumnDef.DATE) == (int)LogColumnDef.DATE)
                        item.SubItems.Add(ll.dt.ToString());

                    if ((ColumnsVisible & (int)LogColumnDef.REQUEST) == (int)LogColumnDef.REQUEST)
                    {
                        if ((ll.request != null) &&
                            (ll.request.Length == TruncatedLength))
                        {
                            item.SubItems.Add(ll.request + kh.kl.ED()).BackColor = ll.RequestColor;
                        }
                        else
                            item.SubItems.Add(ll.request).BackColor = ll.RequestColor;
                    }

                    if ((ColumnsVisible & (int)LogColumnDef.STATUS) == (int)LogColumnDef.STATUS)
                        item.SubItems.Add(ll.useragent);

                    if ((ColumnsVisible & (int)LogColumnDef.COUNTRY) == (int)LogColumnDef.COUNTRY)
                        item.SubItems.Add(ll.Country);

                    if ((ColumnsVisible & (int)LogColumnDef.CITY) == (int)LogColumnDef.CITY)
                        item.SubItems.Add(ll.City);

                    // The referrer cell is added only when LogType is 5, in addition to its
                    // ColumnsVisible flag.
                    if (this.LogType == 5)
                    {
                        if ((ColumnsVisible & (int)LogColumnDef.REFERER) == (int)LogColumnDef.REFERER)
                        {
                            if ((ll.referrer != null) &&
                                (ll.referrer.Length == TruncatedLength))
                            {
                                item.SubItems.Add(ll.referrer + kh.kl.ED()).BackColor = ll.ReferrerColor;
                            }
                            else
                                item.SubItems.Add(ll.referrer).BackColor = ll.ReferrerColor;
                        }
                    }

                    foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                    {
                        sub.ForeColor = c;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is only traced; the partly built item is still handed back below.
                Trace.WriteLine(kh.kl.Ed() + ex.Message);
            }

            lv = sender as ListView;

            // Pads with kh.kl.cs() until there is one cell per column, so 3 cells against 6
            // columns adds 3. A sender that is not a ListView skips the padding.
            if (lv != null && (item.SubItems.Count < lv.Columns.Count))
            {
                while (item.SubItems.Count < lv.Columns.Count)
                {
                    item.SubItems.Add(kh.kl.cs());
                }
            }


            e.Item = item;
        }

        #endregion DummyListView

        /// <summary>
        /// Sorts a new copy of AllItems with CompareLL, so filtered-out lines reappear in the
        /// sorted view and AllItems keeps its own order. The virtual size is not changed here.
        /// </summary>
        public void SortColumn(LogLineCriteria column, bool asc)
        {
            var newCompare = new CompareLL(column, asc);
            this._SortItems = new System.Collections.Generic.List<LogLine>(this.AllItems);
            this._SortItems.Sort(newCompare);
            this._DummyListViewMode = DummyListViewMode.Sort;
        }

        /// <summary>
        /// Selects rows one at a time through SelectedIndices (the native list-view message of
        /// user32 does nothing under Mono).
        /// </summary>
        public void SelectItems(int[] items)
        {
            foreach (int index in items)
            {
                this.SelectedIndices.Add(index);
            }
        }

        /// <summary>
        /// Ctrl+A clears the selection, then sends native message 4139 for every index from 0 to
        /// TotalItems - 1 with state and stateMask set to 2. This runs inside BeginUpdate/EndUpdate
        /// so the control does not redraw after each row. Every other key goes to the base handler.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                try
                {
                    this.BeginUpdate();
                    this.SelectedIndices.Clear();
                    HandleRef hwndRef = new HandleRef(this, this.Handle);
                    for (int i = TotalItems, j = 0; j < i; j++)
                    {
                        LVITEM lvitem = new LVITEM();
                        lvitem.mask = 8;
                        lvitem.state = 2;
                        lvitem.stateMask = 2;
                        DummyListView.SendMessage(hwndRef, 4139, j, ref lvitem);
                    }
                }
                finally
                {
                    // EndUpdate runs even if a send throws, so drawing is not left suspended.
                    this.EndUpdate();
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
