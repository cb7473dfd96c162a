using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiScan
{
    public static class ListViewHelper
    {
        /// <summary>
        /// The cell under a point of the list's client area; row and column are -1 outside any
        /// cell.
        /// </summary>
        public static LVRowCol CellFromPoint(ListView lvw, Point pt)
        {
            LVRowCol rc = new LVRowCol(lvw);
            rc.Row = rc.Col = -1;
            ListViewItem lvi = lvw.GetItemAt(pt.X, pt.Y);
            if (lvi == null) return rc;
            int x = 0;
            for (int i = 0; i < lvw.Columns.Count; i++)
            {
                x += lvw.Columns[i].Width;
                if (pt.X < x)
                {
                    rc.Row = lvi.Index;
                    rc.Col = i;
                    break;
                }
            }
            return rc;
        }
    }
}
