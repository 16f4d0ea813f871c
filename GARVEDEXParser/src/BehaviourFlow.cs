/*
 * Builds per-visitor page-navigation chains from web log lines and merges them into one counted
 * tree. ComputeInner filters each line, reduces its request to a page name and appends it to the
 * chain keyed by the line's UniqueTuple. It keeps three dictionaries under that same key: the
 * chain root, its tail and a readable path string. CommonBehaviour groups visitors by identical
 * path. BuildUnified, run after Compute, folds every chain into one tree with visit counts and a
 * terminal "Left" node. Load and Save persist a flow or a node tree and return an empty object or
 * false on any failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System;
using System.Xml.Serialization;
using GARVEDEX.Common;
using MaxMind.GeoIP2;
using MaxMind.GeoIP2.Exceptions;

namespace GARVEDEX.Parser
{
    public class BehaviourFlow
    {
        #region Members

        /// <summary>
        /// When Unlocked is false, once this many distinct names have been recorded,
        /// BuildUnifiedRecursive stops creating new unified nodes.
        /// </summary>
        private const int MAX_UNIFIED_LEAVES = 5;

        #endregion

        #region Members

        /// <summary>
        /// Root node of each visitor's chain, keyed by LogLine.UniqueTuple.
        /// </summary>
        public Dictionary<string, BehaviourNode> nodes = new Dictionary<string, BehaviourNode>();
        /// <summary>
        /// Page names of each chain joined with " &gt; ", for example "Home &gt; shop &gt; cart",
        /// used by CommonBehaviour for exact matching.
        /// </summary>
        public Dictionary<string, string> nodes_path = new Dictionary<string, string>();
        /// <summary>
        /// Tail node of each chain, where the next distinct page is appended; written together with
        /// nodes, so a key in nodes is also present here.
        /// </summary>
        private Dictionary<string, BehaviourNode> _last = new Dictionary<string, BehaviourNode>();
        /// <summary>
        /// Padded name of the synthetic leaf marking where a visitor stopped; BuildUnifiedRecursive
        /// compares against it to end recursion.
        /// </summary>
        private string action_left = "      Left      ";
        /// <summary>
        /// Names recorded while building locked unified trees; the values are always 1. The
        /// dictionary survives across BuildUnified calls, so a later call starts with the names
        /// earlier calls recorded.
        /// </summary>
        private Dictionary<string, int> unified_leaves = new Dictionary<string, int>();


        #endregion Members

        public bool ExcludeBots { get; set; }

        /// <summary>
        /// When true, BuildUnified creates nodes without the MAX_UNIFIED_LEAVES limit.
        /// </summary>
        public bool Unlocked { get; set; }

        #region Constructors

        public BehaviourFlow() {
            ExcludeBots = false;
        }

        public BehaviourFlow(bool excludeBots) {
            ExcludeBots = excludeBots;
        }

        #endregion Constructors

        /// <summary>
        /// Gets rid of redundant characters taken into account
        /// </summary>
        private string GetActionOnly(string input) {
            // A null result makes ComputeInner skip the line.
            if (input.StartsWith("HEAD")) return null;
            // Trace: "GET / HTTP/1.1" becomes " / " after stripping, trims to "", then becomes
            // "Home".
            if (input.StartsWith("GET") || input.StartsWith("POST"))
                input = input.Substring(input.StartsWith("GET") ? 3 : 4);
            // Replace removes every occurrence of the version text, not only the trailing one.
            if (input.EndsWith("HTTP/1.1"))
                input = input.Replace("HTTP/1.1", string.Empty);
            else if (input.EndsWith("HTTP/1.0"))
                input = input.Replace("HTTP/1.0", string.Empty);
            else if (input.EndsWith("HTTP/2.0"))
                input = input.Replace("HTTP/2.0", string.Empty);
            input = RequestHelper.RemoveParametersIfAvailable(input);
            // Trimming slashes makes "/shop/" and "shop" the same page.
            input = input.Trim(new char[] {' ', '/'});
            if (input.Length == 0) return "Home";
            return input;
        }

        #region Properties

        public Dictionary<string, BehaviourNode> Nodes {
            get { return nodes; }
            set { nodes = value; }
        }

        public Dictionary<string, string> NodesPath {
            get { return nodes_path; }
            set { nodes_path = value; }
        }


        public Dictionary<string, BehaviourNode> LastNode {
            get { return _last; }
            set { _last = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a list of loglines (log) as a behaviour tree
        /// </summary>
        /// <param name="lst"></param>
        public void Compute(List<LogLine> lst) {
            foreach (LogLine ll in lst) {
                ComputeInner(ll);
            }
        }

        /// <summary>
        /// Updates the behaviour tree with information from one user from a user log
        /// </summary>
        /// <param name="ll"></param>
        public void ComputeInner(LogLine ll) {

            BehaviourNode bn = null;

            // Only 2xx and 3xx responses count as page visits.
            if (ll.code < 200 || ll.code > 399)
                return;

            if (ExcludeBots && Bots.IsABot(ll.useragent))
                return;

            string action = GetActionOnly(ll.request);

            if (action == null) return;

            if (!RequestHelper.IsPageNotResource(action))
                return;

            // For a known visitor, a page is appended only when it differs case-insensitively from
            // the tail, so consecutive repeats collapse. A later return such as A > B > A still
            // adds a node.
            if (nodes.ContainsKey(ll.UniqueTuple)) {
                if (!string.Equals(_last[ll.UniqueTuple].Name, action, StringComparison.InvariantCultureIgnoreCase)) {
                    bn = new BehaviourNode(action, ll.ipaddr);
                    _last[ll.UniqueTuple].Next.Add(bn);
                    nodes_path[ll.UniqueTuple] += " > " + action;
                }
            }
            else {
                bn = new BehaviourNode(action, ll.ipaddr);
                nodes.Add(ll.UniqueTuple, bn);
                nodes_path.Add(ll.UniqueTuple, action);
            }

            // bn stays null for a collapsed repeat, leaving the tail unchanged.
            if (bn != null) {
                if (_last.ContainsKey(ll.UniqueTuple))
                    _last[ll.UniqueTuple] = bn;
                else
                    _last.Add(ll.UniqueTuple, bn);
            }
        }

        /// <summary>
        /// Displays any path with more than 1 members
        /// <remarks>
        /// This function should be used ONLY on
        /// large scale logs like gb-annual. Otherwise, the number
        /// of patterns should be very low
        /// </remarks>
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IGrouping<string, string>> CommonBehaviour() {

            // Groups visitor keys by path string and keeps only paths shared by more than one
            // visitor.
            return nodes_path.ToLookup(kv => kv.Value, kv => kv.Key)
                             .Where(groups => groups.Count() > 1);
        }

        /// <summary>
        /// Merges visitor node comp, and everything after it, under unified node rec. Trace with
        /// visitors "Home &gt; cart" and "Home &gt; about": the first creates Home(1) &gt; cart(1)
        /// &gt; Left(1); the second finds Home, raises it to 2, and adds about(1) &gt; Left(1).
        /// </summary>
        private void BuildUnifiedRecursive(BehaviourNode rec, BehaviourNode comp) {
            BehaviourNode acmp = null;
            if (string.Equals(rec.Name, comp.Name, StringComparison.InvariantCultureIgnoreCase)) {
                rec.Count++;
                acmp = rec;
            }
            else {

                foreach (BehaviourNode x in rec.Next) {
                    if (string.Equals(x.Name, comp.Name, StringComparison.InvariantCultureIgnoreCase)) {
                        x.Count++;
                        acmp = x;
                        break;
                    }
                }

                if (acmp == null) {
                    // Blank names are rewritten on the visitor node itself.
                    if (string.IsNullOrWhiteSpace(comp.Name)) comp.Name = "Empty";

                    // Names are recorded before the limit check, so the name that reaches the
                    // limit is refused. From then on every new branch is refused, including
                    // branches with already recorded names and the Left marker. Returning here
                    // drops comp's whole sub-chain, while matches to existing nodes still count.
                    if (!Unlocked) {
                        if (!unified_leaves.ContainsKey(comp.Name))
                            unified_leaves.Add(comp.Name, 1);
                        if (unified_leaves.Count >= MAX_UNIFIED_LEAVES)
                            return;
                    }
                    acmp = new BehaviourNode(comp.Name, string.Empty);
                    rec.Next.Add(acmp);
                }
            }

            // acmp is the unified node the visitor node was merged into; a branch cut by the limit
            // has returned above.
            if (comp.Next.Count() >= 1) {
                foreach (BehaviourNode bn in comp.Next) {
                    BuildUnifiedRecursive(acmp, bn);
                }
            }
            else {
                // A chain end gets a Left child, and the Left node itself stops the recursion.
                if (acmp != null && acmp.Name != action_left)
                {
                    BuildUnifiedRecursive(acmp, new BehaviourNode(action_left, string.Empty));
                }
            }
        }

        /// <summary>
        /// Builds a fresh tree on each call whose root Count equals the number of visitors.
        /// </summary>
        public BehaviourNode BuildUnified() {
            BehaviourNode f = new BehaviourNode("Unified", string.Empty);
            f.Count = 0;
            foreach (string k in nodes.Keys) {
                f.Count++;
                BuildUnifiedRecursive(f, nodes[k]);
            }

            return f;
        }

        #endregion Methods

        #region Serialization

        /// <summary>
        /// This functions loads the tree nodes from an XML file
        /// </summary>
        /// <param name="fname">The xml file containing the nodes</param>
        /// <returns>The loaded behaviour flow</returns>
        public static BehaviourFlow Load(string fname) {
            try {
                // Any read failure, not only a missing file, yields a new empty flow with
                // ExcludeBots false.
                DataContractSerializer serializer = new DataContractSerializer(typeof (BehaviourFlow));

                using (Stream fs = File.OpenRead(fname)) {
                    BehaviourFlow clist = (BehaviourFlow) serializer.ReadObject(fs);
                    fs.Close();
                    return clist;
                }
            }
            catch (FileNotFoundException) {
                return new BehaviourFlow();
            }
            catch (Exception) {
                return new BehaviourFlow();
            }
        }

        /// <summary>
        /// This function saves the structure to an XML file
        /// if it already exists an XML file with the same name
        /// it gets overwritten
        /// </summary>
        /// <param name="fname">The name of the xml file to be saved</param>
        /// <param name="f">The behaviour flow to be saved</param>
        public static bool Save(string fname, BehaviourFlow f) {
            // A failed delete is ignored because File.Create overwrites an existing file anyway.
            try {
                if (File.Exists(fname))
                    File.Delete(fname);
            }
            catch {
                //if nothing works, carry on
            }
            try {
                DataContractSerializer serializer = new DataContractSerializer(typeof (BehaviourFlow));

                using (Stream fs = File.Create(fname)) {
                    serializer.WriteObject(fs, f);
                    fs.Close();
                }
            }
            catch (Exception) {
                return false;
            }

            return true;
        }

        #endregion Serialization

    }

    /// <summary>
    /// One step in a visitor chain or in the unified tree. Count holds merged visits, and IP is
    /// empty for unified nodes.
    /// </summary>
    [Serializable()]
    public class BehaviourNode
    {
        #region Members

        private string _name;
        private string _ipadr;
        private int _count;
        private List<BehaviourNode> _next;

        #endregion

        #region Constructors

        public BehaviourNode(string n, string ip) {
            Name = n;
            IP = ip;
            Next = new List<BehaviourNode>();
            // Starts at 1 so a node created during unification already counts the visit that
            // created it.
            Count = 1;
        }

        #endregion

        #region Properties

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public string IP {
            get { return _ipadr; }
            set { _ipadr = value; }
        }

        public int Count {
            get { return _count; }
            set { _count = value; }
        }


        /// <summary>
        /// XmlSerializer writes the children as repeated BN elements, without a wrapping list
        /// element.
        /// </summary>
        [XmlElement("BN")]
        public List<BehaviourNode> Next {
            get { return _next; }
            set { _next = value; }
        }

        #endregion

        #region XML Serialization

        public static BehaviourNode Load(string fname) {
            try {
                XmlSerializer x = new XmlSerializer(typeof (BehaviourNode));
                using (StreamReader sr = new StreamReader(fname)) {
                    BehaviourNode nbdb = (BehaviourNode) x.Deserialize(sr);
                    sr.Close();
                    return nbdb;
                }
            }
            catch (FileNotFoundException) {
                // The fallback node comes from the parameterless constructor, so Name and Next are
                // null and Count is 0.
                return new BehaviourNode();
            }
            catch (Exception e) {
                Debug.Error("Failed to open NodeDB: " + e.Message);
                return new BehaviourNode();
            }
        }

        public static bool Save(string fname, BehaviourNode bn) {
            try {
                if (File.Exists(fname))
                    File.Delete(fname);
            }
            catch {
                //if nothing works, carry on
            }
            try {
                XmlSerializer x = new XmlSerializer(typeof (BehaviourNode));
                using (StreamWriter sw = new StreamWriter(fname)) {
                    x.Serialize(sw, bn);
                    sw.Close();
                }
            }
            catch (Exception e) {
                Debug.Error("Failed to save NodeDB: " + e.Message);
                return false;
            }

            return true;
        }

        #endregion

        #region Initializers

        /// <summary>
        /// XmlSerializer requires this constructor; it leaves all fields at their defaults.
        /// </summary>
        public BehaviourNode() {
        }

        #endregion
    }
}
