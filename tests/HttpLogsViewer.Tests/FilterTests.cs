/*
 * Unit tests for Filter and HighlightColorCriteriaList. Each is saved to an XML file and loaded
 * back. Filter's checks are tried on empty, malformed and missing input, and on the status text
 * that it turns into a code range.
 */
using System;
using System.Drawing;
using System.IO;
using GARVEDEX.Parser;
using Xunit;
using I = GARVEDEX.Parser.IncludeExcludeIgnore;

namespace HttpLogsViewer.Tests
{
    public class FilterTests
    {
        [Fact]
        public void SavedFilterLoadsBack()
        {
            var f = new Filter { Status = "404", StatusInclude = I.Include, Request = "^/a", RequestInclude = I.IncludeRegex, DtStart = new DateTime(2015, 1, 2) };
            var file = Path.Combine(TestEnv.NewDir(), "f.xml");
            Assert.True(Filter.Save(file, f));
            var g = Filter.Load(file);
            Assert.Equal("404", g.Status);
            Assert.Equal(I.IncludeRegex, g.RequestInclude);
            Assert.Equal(f.DtStart, g.DtStart);
            // The loaded filter still counts as valid, with its status and regex request criteria
            // set.
            Assert.True(g.ValidFilter());
        }

        [Fact]
        public void FilterRules()
        {
            // An empty filter is not valid. A missing or broken file loads as null, and Save into
            // a missing folder gives false.
            Assert.False(new Filter().ValidFilter());
            Assert.Null(Filter.Load(Path.Combine(TestEnv.NewDir(), "none.xml")));
            Assert.Null(Filter.Load(TestEnv.WriteFile("x.xml", "<Filter")));
            Assert.False(Filter.Save(Path.Combine(TestEnv.NewDir(), "no", "f.xml"), new Filter()));
            string error;
            // The pattern ( cannot compile, so ValidRegex fails and fills error.
            Assert.False(new Filter { UserAgent = "(", UserAgentInclude = I.ExcludeRegex }.ValidRegex(out error));
            Assert.Equal("EG", error);
        }

        [Fact]
        public void StatusTextGivesACodeRange()
        {
            int lo, hi;
            new Filter { Status = "4EH" }.ComputeStatusCode(out lo, out hi);
            Assert.Equal(new[] { 400, 499 }, new[] { lo, hi });
            // With EI, the range widens to 0 through 800, and the status criterion is switched
            // from Include to Ignore.
            var f = new Filter { Status = "EI", StatusInclude = I.Include };
            f.ComputeStatusCode(out lo, out hi);
            Assert.Equal(new[] { 0, 800 }, new[] { lo, hi });
            Assert.Equal(I.Ignore, f.StatusInclude);
            // Text after a full code is dropped, giving 404 to 404. The two-digit 40 gives -1 for
            // both ends.
            new Filter { Status = "404 Not Found" }.ComputeStatusCode(out lo, out hi);
            Assert.Equal(new[] { 404, 404 }, new[] { lo, hi });
            new Filter { Status = "40" }.ComputeStatusCode(out lo, out hi);
            Assert.Equal(new[] { -1, -1 }, new[] { lo, hi });
        }

        [Fact]
        public void HighlightRulesLoadBack()
        {
            var l = new HighlightColorCriteriaList();
            l.HighlightCriteria.Add(new HighlightColorCriteria { Column = LogLineCriteria.IP, Criteria = "8.8.", IncludeType = I.Include, ColorCode = Color.Red });
            var file = Path.Combine(TestEnv.NewDir(), "h.xml");
            Assert.True(HighlightColorCriteriaList.Save(file, l));
            var c = Assert.Single(HighlightColorCriteriaList.Load(file).HighlightCriteria);
            Assert.Equal(LogLineCriteria.IP, c.Column);
            Assert.Equal("8.8.", c.Criteria);
            // Colors are compared by ARGB value because Color equality also compares the name,
            // which the loaded color need not carry.
            Assert.Equal(Color.Red.ToArgb(), c.ColorCode.ToArgb());
            Assert.Null(HighlightColorCriteriaList.Load(Path.Combine(TestEnv.NewDir(), "none.xml")));
        }
    }
}
