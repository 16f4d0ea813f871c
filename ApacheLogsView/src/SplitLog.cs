using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GARVEDEX.Parser;


namespace ApacheLogsView
{
	public class SplitLog : Form
	{
		private const int BUFFER_SIZE = 20480;

		private Parser parser;

		private volatile bool day = true;

		private volatile bool skipSuccessMsg;

		private IContainer components;

		private RadioButton rbSize;

		private RadioButton rbDate;

		private NumericUpDown numericUpDown1;

		private ComboBox comboBox1;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label lbFileName;

		private Button btnStart;

		private ProgressBar progressBar1;

		private Button btnCancel;

		private BackgroundWorker backgroundWorker1;

		private DevExpress.XtraEditors.GroupControl groupControl1;

		private string filetosplit;

		private Label label4;

		private Panel panel1;

		public SplitLog()
		{
			this.InitializeComponent();
			// Syncs which inputs are enabled with the default radio choice.
			this.rb_CheckedChanged(null, null);
			if (MainForm.DarkMode)
				DarkTheme.EnableDarkMode(this);
		}

		public static void ShowSplitLog(string path, Parser p)
		{
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			if (!File.Exists(path))
			{
				return;
			}
			SplitLog splitLog = new SplitLog();
			splitLog.parser = p;
			splitLog.lbFileName.Text = path;
			splitLog.ShowDialog(MainForm._MainForm);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (this.backgroundWorker1.IsBusy)
			{
				// Set before cancelling so that the completion handler shows no success message.
				this.skipSuccessMsg = true;
				this.backgroundWorker1.CancelAsync();
			}
			base.Close();
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			// A throwaway file probes write access in the target folder before any work starts.
			// The parts are written to that same folder.
			string text = Path.GetDirectoryName(this.lbFileName.Text) + "\\" + Guid.NewGuid().ToString() + ".tmp";
			try
			{
				using (StreamWriter streamWriter = File.CreateText(text))
				{
					streamWriter.WriteLine("testing rw");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ApacheLogsView.Properties.Resources.SplitLog_NoRW + "\r\n [" + ex.Message + "]", "http Logs Viewer | Split Log", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				// Failing to remove the probe file does not stop the split.
				File.Delete(text);
			}
			catch
			{
			}
			this.groupControl1.Enabled = false;
			this.progressBar1.Style = ProgressBarStyle.Marquee;
			// Any text other than the day entry, including empty text, selects splitting by month.
			if (this.comboBox1.Text != ApacheLogsView.Properties.Resources.SplitLog_Day)
			{
				this.day = false;
			}
			// The path is copied into a field that the worker reads.
			this.filetosplit = this.lbFileName.Text;
			this.backgroundWorker1.RunWorkerAsync();
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{

			if (this.rbSize.Checked)
			{
				// Megabytes become bytes, so the default of 2 gives 2097152 and the maximum of
				// 1024 gives 1 GiB.
				long maxsize = Convert.ToInt64(this.numericUpDown1.Value * 1024m * 1024m);
				SplitFileBySize(maxsize, this.filetosplit, this.backgroundWorker1);
				return;
			}
			SplitByDate(this.filetosplit, this.day);
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.progressBar1.Style = ProgressBarStyle.Blocks;
			this.progressBar1.Value = 100;
			// A split that failed partway says why instead of reporting success.
			if (e.Error != null)
			{
				MessageBox.Show(this, e.Error.Message, "http Logs Viewer | " + ApacheLogsView.Properties.Resources.SplitLog_Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (!this.skipSuccessMsg)
			{
				MessageBox.Show(this, ApacheLogsView.Properties.Resources.SplitLog_Complete, "http Logs Viewer | " + ApacheLogsView.Properties.Resources.SplitLog_Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			base.Close();
		}

		private static void SplitFileBySize(long limit, string fname, BackgroundWorker worker)
		{

			// FileShare.None blocks other opens of the source while it is being split.
			FileStream srcStream = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.None, BUFFER_SIZE, FileOptions.SequentialScan);
			FileStream destStream = null;
			try
			{
				byte[] buffer = new byte[BUFFER_SIZE];
				int fnum = 1;
				long offset = 1;
				// Cancel stops the split before the next buffer is read.
				while (offset > 0 && !worker.CancellationPending)
				{
					offset = srcStream.Read(buffer, 0, BUFFER_SIZE);
					if (offset > 0)
					{
						if (destStream == null)
						{
							string filename = Path.GetFileNameWithoutExtension(fname);
							string extension = Path.GetExtension(fname);
							string dir = Path.GetDirectoryName(fname) + "\\";
							// CreateNew throws if a part with this name already exists, which ends the
							// split.
							destStream = new FileStream(dir + filename + "_" + fnum + extension, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None, BUFFER_SIZE);
							fnum++;
						}
						// Length is checked before this buffer is written, so a part can go over the
						// limit by up to about two buffers before it closes.
						if (destStream.Length > limit)
						{
							try
							{
								int s = -1;
								for (int i = (int)(offset - 1); i >= 0; i--)
								{
									if (buffer[i] == 10)
									{
										// The position lands just after the newline. For example, with
										// 20480 bytes read and a newline at index 20000, this seeks by
										// -479, so the next read starts at byte 20001 of this buffer.
										srcStream.Seek((offset - i) * -1 + 1, SeekOrigin.Current);
										s = i;
										break;
									}
								}
								// If the buffer holds no newline, the whole buffer goes into this part
								// and the next part starts mid-line.
								if (s > -1)
								{
									destStream.Write(buffer, 0, s + 1);
								}
								else
								{
									destStream.Write(buffer, 0, (int)offset);
								}
							}
							catch
							{
								// A failed seek or write ends the split with its error.
								throw;
							}
							destStream.Flush();
							destStream.Close();
							destStream.Dispose();
							destStream = null;
						}
						else
						{
							destStream.Write(buffer, 0, (int)offset);
						}
					}
				}
				if (destStream != null)
				{
					destStream.Close();
					destStream.Dispose();
				}
				srcStream.Close();
				srcStream.Dispose();
			}
			finally
			{
				// A part that cannot be created or written still releases the source and the part.
				if (destStream != null)
				{
					destStream.Dispose();
				}
				srcStream.Dispose();
			}
		}

		private void SplitByDate(string fname, bool day)
		{
			// The log type is detected once, and every line is parsed with that one format.
			ErrorLogType errorLogType = this.parser.IsErrorLogT(fname);
			LoggerInfo info = new LoggerInfo();
			using (FileStream fileStream = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.None, 20480, FileOptions.SequentialScan))
			{
				StreamReader streamReader = new StreamReader(fileStream);
				StreamWriter streamWriter = null;
				try
				{
					int num = 1;
					string text = string.Empty;
					DateTime dateTime = new DateTime();
					// Cancel stops the split before the next line is read.
					while (text != null && !this.backgroundWorker1.CancellationPending)
					{
						LogLine logLine = null;
						text = streamReader.ReadLine();
						if (text != null)
						{
							if (errorLogType == ErrorLogType.Apache22)
							{
								logLine = this.parser.parseErrorLogEntry(ref text, info);
							}
							else if (errorLogType == ErrorLogType.Apache24)
							{
								logLine = this.parser.parseError24LogEntry(ref text, info);
							}
							else if (errorLogType == ErrorLogType.Nginx)
							{
								logLine = this.parser.parseNginxErrorLogEntry(ref text, info);
							}
							else
							{
								logLine = this.parser.parseAccessLogEntry(ref text, info);
							}
							// Lines the parser rejects are not written to any part.
							if (logLine != null)
							{
								// Only the day number, or only the month number, is compared with the
								// previous entry. A change of that number closes the current part.
								if (((day && logLine.dt.Day != dateTime.Day) || (!day && logLine.dt.Month != dateTime.Month)) && streamWriter != null)
								{
									streamWriter.Close();
									streamWriter.Dispose();
									streamWriter = null;
								}
								if (streamWriter == null)
								{
									string path = Path.GetFileNameWithoutExtension(fname);
									string extension = Path.GetExtension(fname);
									string dir = Path.GetDirectoryName(fname) + "\\";
									// The name carries the first entry's date plus a running counter,
									// so two parts with the same date get different names.
									streamWriter = new StreamWriter($"{dir}{path}_[{logLine.dt.Day}-{logLine.dt.Month}-{logLine.dt.Year}]_{num}{extension}");
									num++;
								}
								dateTime = logLine.dt;
								logLine = null;
								streamWriter.WriteLine(text);
							}
						}
					}
					if (streamWriter != null)
					{
						streamWriter.Close();
						streamWriter.Dispose();
					}
				}
				finally
				{
					// A line that cannot be read or parsed still closes the part being written.
					if (streamWriter != null)
					{
						streamWriter.Dispose();
					}
				}
				fileStream.Close();
			}
		}

		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			this.numericUpDown1.Enabled = false;
			this.comboBox1.Enabled = false;
			if (this.rbSize.Checked)
			{
				this.numericUpDown1.Enabled = true;
			}
			if (this.rbDate.Checked)
			{
				this.comboBox1.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SplitLog));
			this.rbSize = new RadioButton();
			this.rbDate = new RadioButton();
			this.numericUpDown1 = new NumericUpDown();
			this.comboBox1 = new ComboBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.lbFileName = new Label();
			this.btnStart = new Button();
			this.progressBar1 = new ProgressBar();
			this.btnCancel = new Button();
			this.backgroundWorker1 = new BackgroundWorker();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.label4 = new Label();
			this.panel1 = new Panel();
			((ISupportInitialize)this.numericUpDown1).BeginInit();
			((ISupportInitialize)this.groupControl1).BeginInit();
			this.groupControl1.SuspendLayout();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.rbSize, "rbSize");
			this.rbSize.Checked = true;
			this.rbSize.Name = "rbSize";
			this.rbSize.TabStop = true;
			this.rbSize.UseVisualStyleBackColor = true;
			this.rbSize.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
			resources.ApplyResources(this.rbDate, "rbDate");
			this.rbDate.Name = "rbDate";
			this.rbDate.UseVisualStyleBackColor = true;
			this.rbDate.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.Maximum = new decimal(new int[4]
			{
				1024,
				0,
				0,
				0
			});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[4]
			{
				2,
				0,
				0,
				0
			});
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[2]
			{
				resources.GetString("comboBox1.Items"),
				resources.GetString("comboBox1.Items1")
			});
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.lbFileName, "lbFileName");
			this.lbFileName.Name = "lbFileName";
			resources.ApplyResources(this.btnStart, "btnStart");
			this.btnStart.Name = "btnStart";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new EventHandler(this.btnStart_Click);
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			this.groupControl1.Controls.Add(this.rbSize);
			this.groupControl1.Controls.Add(this.rbDate);
			this.groupControl1.Controls.Add(this.numericUpDown1);
			this.groupControl1.Controls.Add(this.comboBox1);
			this.groupControl1.Controls.Add(this.label1);
			this.groupControl1.Controls.Add(this.label3);
			this.groupControl1.Controls.Add(this.label2);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Name = "groupControl1";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.panel1.BackColor = Color.White;
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.lbFileName);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.groupControl1);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.progressBar1);
			base.Controls.Add(this.btnStart);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SplitLog";
			base.ShowInTaskbar = false;
			((ISupportInitialize)this.numericUpDown1).EndInit();
			((ISupportInitialize)this.groupControl1).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
