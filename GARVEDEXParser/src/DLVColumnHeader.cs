/*
 * A list-view column header whose constructor sets caption, alignment and width in one call, plus
 * a public SortOrder text field.
 */
namespace GARVEDEX.Parser
{
    using System.Windows.Forms;

    public class DLVColumnHeader : System.Windows.Forms.ColumnHeader
    {
        public string SortOrder;


        public DLVColumnHeader(string text, int width, System.Windows.Forms.HorizontalAlignment hAlignment)
        {
            Text = text;
            TextAlign = hAlignment;
            Width = width;
        }
    }
}
