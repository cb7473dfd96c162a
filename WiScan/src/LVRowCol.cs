using System;
using System.Windows.Forms;

namespace WiScan
{
    /// <summary>
    /// A cell position in a ListView, which steps cell by cell along each row and then to the next
    /// row. It starts before the first cell.
    /// </summary>
    public class LVRowCol
    {
        private readonly ListView lvw;
        public int Row { get; set; }
        public int Col { get; set; }

        public LVRowCol(ListView lvw)
        {
            this.lvw = lvw;
            Row = 0;
            Col = -1;
        }

        /// <summary>
        /// The text of the cell.
        /// </summary>
        public string Value
        {
            get { return lvw.Items[Row].SubItems[Col].Text; }
        }

        /// <summary>
        /// Steps to the next cell. Past the last cell it returns false and stays, unless bWrap
        /// starts it over at the first cell.
        /// </summary>
        public bool Bump(bool bWrap)
        {
            int iRow = Row;
            int iCol = Col + 1;
            if (iCol >= lvw.Columns.Count)
            {
                iCol = 0;
                iRow++;
            }
            if (iRow >= lvw.Items.Count)
            {
                if (!bWrap || lvw.Items.Count == 0) return false;
                iRow = 0;
            }
            Row = iRow;
            Col = iCol;
            return true;
        }
    }
}
