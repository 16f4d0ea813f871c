// Stand-in for GARVEDEX.DrawGraph.exe, the separate program that draws the graph of visitor
// behaviour: it opens the BehaviourNode file (.bnxml) named on its command line and shows the
// nodes as a tree (page, IP and count of each) instead of drawing a graph.
using System;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace GARVEDEX.DrawGraph
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length == 0)
            {
                MessageBox.Show("Usage: GARVEDEX.DrawGraph.exe file.bnxml", "Behaviour graph");
                return;
            }
            BehaviourNode root = BehaviourNode.Load(args[0]);
            var tree = new TreeView { Dock = DockStyle.Fill };
            tree.Nodes.Add(ToTreeNode(root));
            tree.ExpandAll();
            var form = new Form { Text = "Behaviour graph - " + args[0], Width = 700, Height = 500 };
            form.Controls.Add(tree);
            Application.Run(form);
        }

        private static TreeNode ToTreeNode(BehaviourNode bn)
        {
            string text = bn.Name + " (" + bn.Count + ")";
            if (!string.IsNullOrEmpty(bn.IP))
                text += " " + bn.IP;
            var node = new TreeNode(text);
            if (bn.Next != null)
            {
                foreach (BehaviourNode child in bn.Next)
                    node.Nodes.Add(ToTreeNode(child));
            }
            return node;
        }
    }
}
