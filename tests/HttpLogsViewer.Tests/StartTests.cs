using System.Windows.Forms;
using Xunit;

namespace HttpLogsViewer.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsLocked()
        {
            using (var h = new MainFormHarness())
            {
                Assert.True(h.Run(f => f.Visible && f.MainMenuStrip.Visible));
                Assert.Equal("http Logs Viewer", h.Run(f => f.Text));
                // A locked user: the unlock entry is offered and the advanced filter is off.
                Assert.False(h.Field<bool>("unlockedVersion"));
                Assert.False(h.Run(f => h.Field<ToolStripItem>("toolStripBtnAFEnabled2").Enabled));
            }
        }
    }
}
