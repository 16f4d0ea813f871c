using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GARVEDEX.Common;

namespace ApacheLogsView
{
    /// <summary>
    /// Shows one statistic. The text report is tab separated with the column names on its first
    /// line; it is shown as a table, widths giving each column's width in characters. The data
    /// the text was built from is what "Export CSV" writes, through CsvUtil.
    /// </summary>
    public class StatisticsForm : Form
    {
        private readonly ListView list = new ListView();
        private readonly object data;
        private readonly string[] columns;

        private StatisticsForm(string title, string text, int[] widths, object data)
        {
            this.data = data;
            Text = title;
            ClientSize = new Size(700, 450);
            StartPosition = FormStartPosition.CenterScreen;
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.GridLines = true;

            List<string[]> rows = new List<string[]>();
            foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cells = line.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = cells[i].Trim();
                }
                rows.Add(cells);
            }
            columns = rows.Count > 0 ? rows[0] : new string[0];
            int charWidth = list.Font.Height / 2;
            for (int i = 0; i < columns.Length; i++)
            {
                // Without widths each column is as wide as its longest cell, up to 80 characters.
                int w = 0;
                if (widths != null && i < widths.Length)
                {
                    w = widths[i];
                }
                else
                {
                    foreach (string[] r in rows)
                    {
                        if (i < r.Length) w = Math.Min(80, Math.Max(w, r[i].Length + 2));
                    }
                }
                list.Columns.Add(columns[i], w * charWidth);
            }
            for (int i = 1; i < rows.Count; i++)
            {
                list.Items.Add(new ListViewItem(rows[i]));
            }

            Button export = new Button();
            export.Text = "Export CSV...";
            export.Dock = DockStyle.Bottom;
            export.Click += export_Click;
            Controls.Add(list);
            Controls.Add(export);
            if (MainForm.DarkMode) DarkTheme.EnableDarkMode(this);
        }

        private void export_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "CSV files|*.csv|All Files|*.*";
                if (sfd.ShowDialog(this) != DialogResult.OK) return;
                CsvUtil csv = new CsvUtil();
                string header = Convert(csv, "ConvertTo_Header", data, Column(0), Column(1), Column(2), Column(3));
                File.WriteAllText(sfd.FileName, header + Convert(csv, "ConvertTo", data));
            }
        }

        /// <summary>
        /// Calls the CsvUtil method of that name made for the data's type (args[0]): a dictionary
        /// (keyed rows) by its key and value types, else a list or array by its item type.
        /// </summary>
        private static string Convert(CsvUtil csv, string name, params object[] args)
        {
            Type shape = null;
            foreach (Type i in args[0].GetType().GetInterfaces())
            {
                if (!i.IsGenericType) continue;
                if (i.GetGenericTypeDefinition() == typeof(IDictionary<,>)) shape = i;
                else if (i.GetGenericTypeDefinition() == typeof(IEnumerable<>) && shape == null) shape = i;
            }
            foreach (MethodInfo m in typeof(CsvUtil).GetMethods())
            {
                if (m.Name == name && m.GetParameters()[0].ParameterType.GetGenericTypeDefinition() == shape.GetGenericTypeDefinition())
                {
                    return (string)m.MakeGenericMethod(shape.GetGenericArguments()).Invoke(csv, args);
                }
            }
            return null;
        }

        private string Column(int i)
        {
            return i < columns.Length ? columns[i] : null;
        }

        /// <summary>
        /// threaded is true when the caller runs on a worker thread (RunThread): the form then
        /// gets its own message loop there. Otherwise it is shown beside the main window on the
        /// UI thread.
        /// </summary>
        public static void ShowStatistics(string title, string text, int[] widths, object data, bool threaded)
        {
            StatisticsForm f = new StatisticsForm(title, text, widths, data);
            if (threaded)
            {
                Application.Run(f);
                f.Dispose();
            }
            else
            {
                f.Show();
            }
        }
    }
}
