using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVEDEX.Parser;

namespace ApacheLogsView
{
    public partial class MainForm
    {
        // GAP(8): statistics menu.
        private void bandwidthPerVirtualHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void bandwidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void cityIPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void countryIPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void countryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void externalReferrersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void hitsPerVirtualHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void iPAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void referrerHotlinkingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void referrerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void requestAnalysisbyPageHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void requestAnalysisbyPageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void requestAnalysisbyPathIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void requestPathsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void requestToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void requestsLinkedFromExternalReferrersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void statisticsSourceFilteredDataToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void topBehaviourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void userAgentToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void userToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }

        private void visitsPerVirtualHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("GAP(8)");
        }
    }
}
