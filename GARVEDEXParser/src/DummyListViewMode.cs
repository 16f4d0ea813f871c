namespace GARVEDEX.Parser
{
    public enum DummyListViewMode
    {
        /// <summary>
        /// Members take values zero to three in declaration order.
        /// </summary>
        All, Filter,Sort,None,
        /// <summary>
        /// Names the window uses: while a filter runs the list shows nothing, then it shows the
        /// filter results; a reset shows all lines again.
        /// </summary>
        DummyListViewMode_Filter = None, DummyListViewMode_Normal = Filter, DummyListViewMode_Reset = All, FilterResults = Filter
    }
}
