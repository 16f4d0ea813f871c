// Stand-in for the Microsoft.Reporting.WinForms report renderer (ReportViewer, LocalReport,
// ReportDataSource), which no package registry serves. It does not lay out the report
// definition: RefreshReport shows each data source given to the report as a table, one tab per
// source, with a column for each public field and property of its items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// ProcessingMode is only stored. This stub has no ServerReport and always shows LocalReport's
    /// data sources, whereas the real viewer in Remote mode renders a report from a report server.
    /// </summary>
    public enum ProcessingMode { Local, Remote }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        public string DisplayName { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        /// <summary>The report definition (RDLC) text last loaded.</summary>
        public string ReportDefinition { get; private set; }

        public void LoadReportDefinition(Stream report)
        {
            if (report == null)
                throw new ArgumentNullException(nameof(report));
            ReportDefinition = new StreamReader(report).ReadToEnd();
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly TabControl tables = new TabControl { Dock = DockStyle.Fill };
        private readonly Button refresh = new Button { Text = "Refresh", Dock = DockStyle.Right };
        private PageSettings pageSettings;

        public ReportViewer()
        {
            refresh.Click += (s, e) => RefreshReport();
            title.Controls.Add(refresh);
            Controls.Add(tables);
            Controls.Add(title);
        }

        /// <summary>Shows the button that shows the data sources again, as they are now.</summary>
        public bool ShowRefreshButton
        {
            get { return refresh.Visible; }
            set { refresh.Visible = value; }
        }

        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>
        /// The settings are only kept in a field that nothing here reads, while the real viewer
        /// uses them for printing and page layout.
        /// </summary>
        public void SetPageSettings(PageSettings pageSettings)
        {
            this.pageSettings = pageSettings;
        }

        /// <summary>
        /// Data source names are not checked against a definition here, unlike the real viewer,
        /// which reports a data source the report needs but was not given. Each source here just
        /// becomes a tab with its name.
        /// </summary>
        public void RefreshReport()
        {
            title.Text = LocalReport.DisplayName;
            tables.TabPages.Clear();
            foreach (ReportDataSource ds in LocalReport.DataSources)
            {
                var grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    DataSource = ToTable(ds.Value)
                };
                var page = new TabPage(ds.Name);
                page.Controls.Add(grid);
                tables.TabPages.Add(page);
            }
        }

        /// <summary>
        /// One row per item. A dictionary's items give a Key column and the members of their
        /// values; items of a simple type give one Value column.
        /// </summary>
        private static DataTable ToTable(object value)
        {
            var table = new DataTable();
            IEnumerable items = value as IEnumerable ?? new[] { value };
            Type itemType = value?.GetType().GetInterfaces().Concat(new[] { value.GetType() })
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault()
                ?? items.Cast<object>().FirstOrDefault(i => i != null)?.GetType() ?? typeof(object);
            bool pairs = itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(KeyValuePair<,>);
            Type rowType = pairs ? itemType.GetGenericArguments()[1] : itemType;
            // A collection typed on a base class (Dictionary<DateTime, ReportCount>) shows the
            // members of its items' own class.
            object firstRow = items.Cast<object>().Select(i => pairs ? i?.GetType().GetProperty("Value").GetValue(i) : i).FirstOrDefault(r => r != null);
            if (firstRow != null && rowType.IsAssignableFrom(firstRow.GetType()))
                rowType = firstRow.GetType();
            MemberInfo[] members = IsSimple(rowType) ? new MemberInfo[0] :
                rowType.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                .Concat(rowType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                .ToArray();
            if (pairs)
                table.Columns.Add("Key", ColumnType(itemType.GetGenericArguments()[0]));
            if (members.Length == 0)
                table.Columns.Add("Value", ColumnType(rowType));
            foreach (MemberInfo m in members)
                table.Columns.Add(m.Name, ColumnType(m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType));

            foreach (object item in items)
            {
                object row = pairs ? item.GetType().GetProperty("Value").GetValue(item) : item;
                var cells = new List<object>();
                if (pairs)
                    cells.Add(item.GetType().GetProperty("Key").GetValue(item));
                if (members.Length == 0)
                    cells.Add(row);
                foreach (MemberInfo m in members)
                    cells.Add(row == null || !m.DeclaringType.IsInstanceOfType(row) ? null : m is FieldInfo f ? f.GetValue(row) : ((PropertyInfo)m).GetValue(row));
                table.Rows.Add(cells.Select((c, i) => c == null ? DBNull.Value :
                    table.Columns[i].DataType == typeof(string) ? c.ToString() : c).ToArray());
            }
            return table;
        }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan);
        }

        private static Type ColumnType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return IsSimple(t) && !t.IsEnum ? t : typeof(string);
        }
    }
}
