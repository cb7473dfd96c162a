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
        private readonly ListView ListView;
        public int Row { get; set; }
        public int Col { get; set; }

        public LVRowCol(ListView lvw)
        {
            ListView = lvw;
            Row = 0;
            Col = -1;
        }

        /// <summary>
        /// The text of the cell.
        /// </summary>
        public string Value
        {
            get { return ListView.Items[Row].SubItems[Col].Text; }
        }

        /// <summary>
        /// Steps to the next cell. Past the last cell it returns false and stays, unless bWrap
        /// starts it over at the first cell.
        /// </summary>
        public bool Bump(bool bWrap)
        {
            int iRow = Row;
            int iCol = Col + 1;
            if (iCol >= ListView.Columns.Count)
            {
                iCol = 0;
                iRow++;
            }
            if (iRow >= ListView.Items.Count)
            {
                if (!bWrap || ListView.Items.Count == 0) return false;
                iRow = 0;
            }
            Row = iRow;
            Col = iCol;
            return true;
        }
    }
}
