/*
 * Names four list-view modes, numbered 0 to 3 in order.
 */
namespace GARVEDEX.Parser
{
    public enum DummyListViewMode
    {
        All, Filter,Sort,None
    }
}
