/*
 * Round-trips three settings stores through files in fresh temp directories: Prefs, the
 * column-width list PrefsColumns and the custom log formats. Each test saves an object, loads it
 * back with the matching static Load and compares the values. The remaining checks show that
 * missing, cut-off or DTD-bearing files load as defaults or empty lists instead of failing.
 */
using System.Drawing;
using System.IO;
using GARVEDEX.Parser;
using Xunit;

namespace HttpLogsViewer.Tests
{
    /// <summary>Every load and save here goes to a temp file, away from the user's settings.</summary>
    public class PrefsTests
    {
        [Fact]
        public void PrefsLoadBack()
        {
            var file = Path.Combine(TestEnv.NewDir(), "prefs.xml");
            var p = new Prefs { topNumber = 25, C4xx = Color.Blue, logColumns = LogColumn.ResetLogColumns() };
            p.logsToView.Add(new LoggerInfo("/var/log/a.log", 0, "IO|IQ|IS|Is") { adjustTimeHours = 2 });
            Assert.True(Prefs.Save(file, p));
            // The second save over an existing file leaves a .bak copy beside it.
            Assert.True(Prefs.Save(file, p));
            Assert.True(File.Exists(file + ".bak"));
            var q = Prefs.Load(file);
            Assert.Equal(25, q.topNumber);
            // Colours are compared by ARGB because a loaded Color does not equal the named
            // Color.Blue, even with the same value.
            Assert.Equal(Color.Blue.ToArgb(), q.C4xx.ToArgb());
            // ResetLogColumns gives 16 columns, and all of them survive the round trip.
            Assert.Equal(16, q.logColumns.Count);
            var li = Assert.Single(q.logsToView);
            Assert.Equal(2, li.adjustTimeHours);
            // LLC_Formats comes back as HOST, TIME, STATUS, SIZE, matching the stored format
            // IO|IQ|IS|Is.
            Assert.Equal(new[] { LogLineComponents.HOST, LogLineComponents.TIME, LogLineComponents.STATUS, LogLineComponents.SIZE }, li.LLC_Formats);
        }

        [Fact]
        public void UnreadablePrefsGiveDefaults()
        {
            // Both a missing file and truncated XML give a default Prefs with topNumber 10.
            Assert.Equal(10, Prefs.Load(Path.Combine(TestEnv.NewDir(), "none.xml")).topNumber);
            Assert.Equal(10, Prefs.Load(TestEnv.WriteFile("x.xml", "<Prefs><topNumber>")).topNumber);
        }

        [Fact]
        public void ColumnWidthsLoadBack()
        {
            var c = new PrefsColumns();
            Assert.True(c.AddColumn("b", 10));
            Assert.True(c.AddColumn("a", 20));
            // AddColumn returns false for a name already present, yet still updates its width, so
            // b ends at 30.
            Assert.False(c.AddColumn("b", 30));
            var file = Path.Combine(TestEnv.NewDir(), "columns.xml");
            Assert.True(PrefsColumns.Save(file, c));
            var d = PrefsColumns.Load(file);
            Assert.Equal(30, d.GetColumnSize("b"));
            Assert.Equal(20, d.GetColumnSize("a"));
            // An unknown column name gives -1.
            Assert.Equal(-1, d.GetColumnSize("z"));
        }

        [Fact]
        public void CustomFormatsLoadBack()
        {
            var c = new CustomLogFormats();
            Assert.True(c.AddToList("IO|IS"));
            // Duplicates and the empty string are refused.
            Assert.False(c.AddToList("IO|IS"));
            Assert.False(c.AddToList(""));
            var file = Path.Combine(TestEnv.NewDir(), "formats.xml");
            Assert.True(CustomLogFormats.Save(file, c));
            Assert.Equal(new[] { "IO|IS" }, CustomLogFormats.Load(file).LogFormats);
        }

        [Fact]
        public void CustomFormatsErrors()
        {
            // Saving into a directory that does not exist returns false instead of throwing.
            Assert.False(CustomLogFormats.Save(Path.Combine(TestEnv.NewDir(), "no", "f.xml"), new CustomLogFormats()));
            Assert.Empty(CustomLogFormats.Load(Path.Combine(TestEnv.NewDir(), "none.xml")).LogFormats);
            // A DTD is refused.
            Assert.Empty(CustomLogFormats.Load(TestEnv.WriteFile("x.xml", "<!DOCTYPE x [<!ENTITY e \"IO\">]><CustomLogFormats><LogFormats><string>&e;</string></LogFormats></CustomLogFormats>")).LogFormats);
        }
    }
}
