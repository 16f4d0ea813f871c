/*
 * Keeps the filter toolbar's per-field mode dropdowns, text boxes and request-type button in step
 * with a Filter, and fills the IP box from log statistics. Each mode dropdown stores its chosen
 * mode as a resource string in its Tag and shows the matching item's image. The date dropdown's
 * Tag extends that string with the range's tick counts. _AssignFilter pushes a loaded Filter into
 * all of these controls, and the menu handlers change one field at a time; createFilter later
 * reads the same Tags and texts back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // The items of each field's include/exclude dropdown, in their designer order.
        private static readonly IncludeExcludeIgnore[] _filterIEIItems = {
            IncludeExcludeIgnore.Include, IncludeExcludeIgnore.Exclude,
            IncludeExcludeIgnore.Ignore, IncludeExcludeIgnore.IncludeRegex,
            IncludeExcludeIgnore.ExcludeRegex };

        // set a field's dropdown to the state that _getFilterIncludeExclude reads back from its Tag
        private void _setFilterIncludeExclude(ToolStripDropDownButton dd, IncludeExcludeIgnore iei)
        {
            // The position in _filterIEIItems picks both the label and the dropdown item, so the
            // array order must match the dropdown's item order.
            int i = Array.IndexOf(_filterIEIItems, iei);
            dd.Tag = new string[] { Properties.Resources.MainForm_Include, Properties.Resources.MainForm_Exclude,
                Properties.Resources.MainForm_Ignore, Properties.Resources.MainForm_IncludeRegex, Properties.Resources.MainForm_ExcludeRegex }[i];
            dd.Image = dd.DropDownItems[i].Image;
        }

        // the date tag: mode|start ticks|end ticks (createFilter)
        private void _setFilterDate(IncludeExcludeIgnore iei, DateTime dtStart, DateTime dtEnd)
        {
            _setFilterIncludeExclude(tsddDate, iei);
            // The Tag ends up as the mode text, then "|", the start ticks, "|", and the end ticks.
            tsddDate.Tag = tsddDate.Tag + "|" + dtStart.Ticks + "|" + dtEnd.Ticks;
        }

        // put a loaded filter into the filter toolbars
        private void _AssignFilter(Filter f)
        {
            _setFilterDate(f.DtRangeInclude, f.DtStart, f.DtEnd);
            _setFilterIncludeExclude(tsddIPAddress, f.IPAddressInclude);
            toolStripTboxIP2.Text = f.IPAddress;
            toolStripTboxIP2.Tag = f.IPAddress;
            uniqueIPsToolStripMenuItem.Checked = f.UniqueIPs;
            _setFilterIncludeExclude(tsddStatus, f.StatusInclude);
            toolStripComboBox2.Text = f.Status;
            // An ignored request type maps to "0"; otherwise the type number as text, such as 3
            // giving "3", is matched against each item's Tag.
            string rt = f.RequestTypeInclude == IncludeExcludeIgnore.Ignore ? "0" : f.RequestTypeB.ToString();
            foreach (ToolStripItem i in toolStripDDBtnRequestType.DropDownItems)
            {
                if ((string)i.Tag == rt)
                {
                    // Raising the item's click handler sets the button's text and Tag just as a
                    // user's choice would; if no Tag matches, the button keeps its previous
                    // choice.
                    toolStripDDBtnRequestType_Click(i, EventArgs.Empty);
                }
            }
            _setFilterIncludeExclude(tsddRequest, f.RequestInclude);
            toolStripTBoxRequest2.Text = f.Request;
            _setFilterIncludeExclude(tsddReferer, f.RefererInclude);
            toolStripTBoxReferer2.Text = f.Referer;
            _setFilterIncludeExclude(tsddUserAgent, f.UserAgentInclude);
            toolStripTBoxUserAgent2.Text = f.UserAgent;
            _setFilterIncludeExclude(tsddUser, f.UserInclude);
            toolStripTBoxUser2.Text = f.User;
            _setFilterIncludeExclude(tsddVHost, f.VHostInclude);
            toolStripTBoxVHost2.Text = f.VHost;
        }

        private void IEIDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked item's index in the date dropdown gives its mode, by the order of
            // _filterIEIItems.
            IncludeExcludeIgnore iei = _filterIEIItems[tsddDate.DropDownItems.IndexOf((ToolStripItem)sender)];
            DateTime dtStart = DateTime.Now, dtEnd = DateTime.Now;
            // Ignore needs no range, so the dialog is skipped and the current time fills both
            // ends; cancelling the dialog leaves the date filter unchanged.
            if (iei != IncludeExcludeIgnore.Ignore && !ShowDateTimeForm2(7, out dtStart, out dtEnd))
            {
                return;
            }
            _setFilterDate(iei, dtStart, dtEnd);
        }

        private void IEIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            // One handler serves every field: the clicked item's OwnerItem is the dropdown whose
            // mode changes.
            ToolStripDropDownButton dd = (ToolStripDropDownButton)item.OwnerItem;
            _setFilterIncludeExclude(dd, _filterIEIItems[dd.DropDownItems.IndexOf(item)]);
        }

        // the chosen type's text and its Tag (the type number) are what createFilter reads
        private void toolStripDDBtnRequestType_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            toolStripDDBtnRequestType.Text = item.Text;
            toolStripDDBtnRequestType.Tag = item.Tag;
        }

        // clear filter
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Clearing the filter goes through the same path as resetting the list.
            resetListToolStripMenuItem_Click(sender, e);
        }

        // fill the IP filter box with the addresses a statistic of the current log gives; null = cancelled
        private void _fillIPFilter(Func<Statistics, Dictionary<string, int>> get)
        {
            Statistics s = getStatisticsOrWarn();
            // With no statistics available, the IP box is left as it was.
            if (s == null)
            {
                return;
            }
            Dictionary<string, int> ips = get(s);
            // A null result means the user cancelled, for example the country prompt, so the box
            // keeps its content.
            if (ips == null)
            {
                return;
            }
            // the whole list also goes to the Tag, which createFilter reads for long lists
            string list = string.Join(";", ips.Keys);
            // Keys are joined with ";", so keys "a" and "b" give "a;b".
            toolStripTboxIP2.Text = list;
            toolStripTboxIP2.Tag = list;
        }

        private void botsToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            _fillIPFilter(s => s.GetBotIPAddresses());
        }

        private void botsbyUserAgentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _fillIPFilter(s => s.GetBotIPAddressesUserAgent());
        }

        private void countryToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            _fillIPFilter(s =>
            {
                string country = null;
                if (!InputForm.ShowInputForm(Properties.Resources.MainForm_EnterCountryName, Properties.Resources.MainForm_EnterCountryWhichFetchIPAddresses, ref country))
                {
                    // Returning null tells _fillIPFilter to stop without touching the box.
                    return null;
                }
                return s.GetCountryIPAddresses(country);
            });
        }

        private void topIPAddressesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            _fillIPFilter(s => s.GetTopIP());
        }

        private void errorIPAddressesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            _fillIPFilter(s => s.GetErrorIP(false));
        }

        private void clearToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripTboxIP2.Text = string.Empty;
            // The Tag is cleared too, so no earlier address list survives in it.
            toolStripTboxIP2.Tag = null;
        }

        private void showHideAdvancedFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showHideAdvancedFilterToolStripMenuItem1_Click(sender, e);
        }
    }
}
