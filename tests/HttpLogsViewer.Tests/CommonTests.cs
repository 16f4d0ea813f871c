/*
 * Unit tests with xUnit for the log-analysis helpers: visitor paths and the unified behaviour tree
 * of BehaviourFlow, saving that tree as a .bnxml file, bot detection, request and URL parsing in
 * RequestHelper, gzip and zip unpacking, CSV output and country lookup by IP address. Each test
 * builds its input in memory, or writes it into a directory from TestEnv.NewDir, and then checks
 * the helper's result against fixed values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using ApacheLogsView;
using GARVEDEX.Common;
using GARVEDEX.Parser;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace HttpLogsViewer.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// All lines share one fixed time, so lines differ only in address, request, status and
        /// user agent. The status defaults to 200 and the user agent to null.
        /// </summary>
        private static LogLine Hit(string ip, string request, int code = 200, string ua = null)
        {
            return new LogLine { ipaddr = ip, dt = new DateTime(2015, 1, 2, 10, 0, 0), request = request, code = code, useragent = ua };
        }

        [Fact]
        public void BehaviourFlowFollowsEachVisitor()
        {
            var bf = new BehaviourFlow();
            // For the first visitor, /shop?x=1 and /SHOP make one shop step, while the 404 and the
            // HEAD request to /cart add none. So both visitors end with the same path.
            bf.Compute(new List<LogLine> {
                Hit("1.1.1.1", "GET / HTTP/1.1"), Hit("1.1.1.1", "GET /shop?x=1 HTTP/1.1"), Hit("1.1.1.1", "GET /SHOP HTTP/1.1"),
                Hit("1.1.1.1", "GET /cart HTTP/1.1", 404), Hit("1.1.1.1", "HEAD /cart HTTP/1.1"),
                Hit("2.2.2.2", "GET / HTTP/1.1"), Hit("2.2.2.2", "GET /shop HTTP/1.1") });
            Assert.Equal(new[] { "Home > shop", "Home > shop" }, bf.NodesPath.Values);
            // The two identical paths fall into one group of two visitors.
            Assert.Equal(2, bf.CommonBehaviour().Single().Count());
            // The root counts both visitors. Under its single child, the shop node counts 2 and
            // ends in one node whose name is compared trimmed.
            var root = bf.BuildUnified();
            Assert.Equal(2, root.Count);
            var shop = root.Next.Single().Next.Single();
            Assert.Equal(2, shop.Count);
            Assert.Equal("Left", shop.Next.Single().Name.Trim());
            // Save and then Load keep the shape: two levels below the root is still shop.
            var file = Path.Combine(TestEnv.NewDir(), "g.bnxml");
            Assert.True(BehaviourNode.Save(file, root));
            Assert.Equal("shop", BehaviourNode.Load(file).Next[0].Next[0].Name);
            // Images, styles and scripts are not pages; a page named like the root keeps the path.
            bf = new BehaviourFlow();
            bf.Compute(new List<LogLine> {
                Hit("3.3.3.3", "GET /unified HTTP/1.1"), Hit("3.3.3.3", "GET /logo.png HTTP/1.1"), Hit("3.3.3.3", "GET /site.css HTTP/1.1"),
                Hit("3.3.3.3", "GET /about.html?x=1 HTTP/1.1") });
            // Images, styles and scripts leave no step, and the query of about.html is dropped.
            // The root's single child is about.html, one level higher than shop sat in the first
            // flow.
            Assert.Equal("unified > about.html", bf.NodesPath.Values.Single());
            Assert.Equal("about.html", bf.BuildUnified().Next.Single().Name);
        }

        [Fact]
        public void BehaviourFlowLimitsAndBots()
        {
            // One visitor with four steps a, b, c and d, so the node for d sits four levels below
            // the root.
            var path = new List<LogLine> { Hit("1.1.1.1", "GET /a"), Hit("1.1.1.1", "GET /b"), Hit("1.1.1.1", "GET /c"), Hit("1.1.1.1", "GET /d") };
            // A locked user's graph stops at five distinct names: "d" gets no "Left" after it.
            var bf = new BehaviourFlow();
            bf.Compute(path);
            Assert.Empty(bf.BuildUnified().Next[0].Next[0].Next[0].Next[0].Next);
            bf = new BehaviourFlow { Unlocked = true };
            bf.Compute(path);
            Assert.Single(bf.BuildUnified().Next[0].Next[0].Next[0].Next[0].Next);
            // With the constructor flag set, one line whose user agent is Jbot leaves Nodes empty.
            bf = new BehaviourFlow(true);
            bf.ComputeInner(Hit("1.1.1.1", "GET /a", 200, "Jbot"));
            Assert.Empty(bf.Nodes);
            // Every signature IsABot knows is named by GetBot.
            Assert.True(Bots.IsABot("l/1.0"));
            Assert.Equal("l", Bots.GetBot("l/1.0"));
        }

        [Fact]
        public void RequestHelperReadsRequests()
        {
            // The path stops at the last slash before the query, so the file name and any slash
            // inside the query are dropped: /a/b/c.html?x=/y gives /a/b, and /?q=/a/b gives /.
            Assert.Equal("/a/b", RequestHelper.GetPathFromRequest("GET /a/b/c.html?x=/y HTTP/1.1"));
            Assert.Equal("/", RequestHelper.GetPathFromRequest("GET /?q=/a/b HTTP/1.1"));
            // Here the file name stays, and only the method, the query and the protocol go.
            Assert.Equal("/a/b.html", RequestHelper.RemoveParametersIfAvailable("GET /a/b.html?x=1 HTTP/1.1"));
            Assert.Equal("www.example.com", RequestHelper.ExtractDomainNameFromURL("www.example.com/x"));
            // A URL with nothing after the scheme gives ?.
            Assert.Equal("?", RequestHelper.ExtractDomainNameFromURL("http://"));
            // The q parameter is decoded, so + becomes a space and %22 a double quote. Without q
            // the result is null.
            Assert.Equal("a b\"c", RequestHelper.GetSearchTerms("http://s/?x=1&q=a+b%22c"));
            Assert.Null(RequestHelper.GetSearchTerms("http://s/?x=1"));
        }

        [Fact]
        public void UnCompressesGzAndZip()
        {
            var d = TestEnv.NewDir();
            var text = Encoding.ASCII.GetBytes("8.8.8.8 - - x\n");
            // IsCompressed tells the kind by extension, ignoring case: 1 for .gz, 2 for .zip and 0
            // otherwise.
            Assert.Equal(new byte[] { 1, 2, 0 }, new[] { UnCompress.IsCompressed("a.LOG.GZ"), UnCompress.IsCompressed("a.zip"), UnCompress.IsCompressed("a.log") });
            // The using statement closes the gzip stream before UnGZip reads the file, so the gzip
            // trailer is written.
            using (var g = new GZipStream(File.Create(Path.Combine(d, "a.gz")), CompressionMode.Compress)) g.Write(text, 0, text.Length);
            Assert.True(UnCompress.UnGZip(Path.Combine(d, "a.gz"), Path.Combine(d, "a.log")));
            Assert.Equal(text, File.ReadAllBytes(Path.Combine(d, "a.log")));
            // The zip stream is closed at the end of its block, which writes the archive's central
            // directory before UnZip opens it.
            using (var z = new ZipOutputStream(File.Create(Path.Combine(d, "b.zip"))))
            {
                z.PutNextEntry(new ZipEntry("b.log"));
                z.Write(text, 0, text.Length);
            }
            Assert.True(UnCompress.UnZip(Path.Combine(d, "b.zip"), Path.Combine(d, "b.log")));
            Assert.Equal(text, File.ReadAllBytes(Path.Combine(d, "b.log")));
        }

        [Fact]
        public void UnCompressErrors()
        {
            var d = TestEnv.NewDir();
            // A plain text file is no gzip, so UnGZip gives false.
            Assert.False(UnCompress.UnGZip(TestEnv.WriteFile("x.log", "plain"), Path.Combine(d, "a.log")));
            // A gzip holding a single byte still unpacks.
            using (var g = new GZipStream(File.Create(Path.Combine(d, "a.gz")), CompressionMode.Compress)) g.WriteByte(65);
            Assert.True(UnCompress.UnGZip(Path.Combine(d, "a.gz"), Path.Combine(d, "a.log")));
            // A missing archive gives false rather than an exception.
            Assert.False(UnCompress.UnZip(Path.Combine(d, "none.zip"), Path.Combine(d, "b.log")));
        }

        [Fact]
        public void CsvUtilWritesRows()
        {
            var nl = Environment.NewLine;
            // Dates are written in this format, as the tuple row below shows.
            var csv = new CsvUtil("yyyy-MM-dd");
            var d = new Dictionary<string, object> { { "a", 1 }, { "b", new List<int> { 2, 3 } }, { "c", new Dictionary<string, int> { { "x", 4 }, { "y", 5 } } } };
            // A list value spreads its items along the row, and a dictionary value gives only its
            // values, with the keys dropped.
            Assert.Equal("a,1\r\nb,2,3" + nl + "c,4,5" + nl, csv.ConvertTo(d));
            // Only the header comes back; the entry a,1 is not written.
            Assert.Equal("Key,Hits\r\n", csv.ConvertTo_Header(new Dictionary<string, int> { { "a", 1 } }, "Key", "Hits", null, null));
            var rows = new[] { new GARVEDEX.Common.Tuple<DateTime, string, int>(new DateTime(2015, 1, 2), "x", 3) };
            Assert.Equal("2015-01-02,x,3" + nl, csv.ConvertTo(rows));
            var items = new List<object> { new Dictionary<string, int>(), new Dictionary<string, int> { { "x", 1 } }, new List<object> { DateTime.Now }, new List<int> { 2 } };
            // An empty dictionary and a list holding only a DateTime each give an empty line. The
            // other dictionary and list each give their single value.
            Assert.Equal(nl + "1" + nl + nl + "2" + nl, csv.ConvertTo(items));
        }
    }

    public class IP2CountryTests
    {
        [Fact]
        public void LooksUpCountries()
        {
            // Loopback, private and malformed addresses all give Locale.UNK, and the two public
            // ones give US.
            using (var ip = new IP2Country(false, false))
            {
                Assert.Equal("US", ip.getCountryName("8.8.8.8"));
                Assert.Equal(Locale.UNK, ip.getCountryName("127.0.0.1"));
                Assert.Equal(Locale.UNK, ip.getCountryName("192.168.1.1"));
                Assert.Equal("US", ip.getCountryName("192.30.255.112"));
                Assert.Equal(Locale.UNK, ip.getCountryName("no address"));
            }
        }

        [Fact]
        public void CityWithoutCityDatabaseFallsBackToCountry()
        {
            // Although the second flag is set, CityData reads false, and lookups still give the
            // country code.
            using (var ip = new IP2Country(false, true))
            {
                Assert.False(ip.CityData);
                Assert.Equal("US", ip.getCountryName("8.8.8.8"));
            }
        }
    }
}
