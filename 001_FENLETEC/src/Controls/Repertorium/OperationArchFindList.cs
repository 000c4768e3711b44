/*
 * Loads rows of the czynnosc table into a details ListView when the fill button is clicked.
 * FillOperations stores the table's full row count in liczbaWierszy, then reads only the first 100
 * rows and rebuilds the list's columns and items on each call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FENLETEC.DB;

namespace FENLETEC.Controls.Repertorium
{
    public partial class OperationArchFindList : UserControl
    {
        int liczbaWierszy;
        int biezWiersz;

        int pozStartLimit;
        int pozEndLimit;

        public OperationArchFindList()
        {
            InitializeComponent();
        }

        public void FillOperations()
        {
            int i = 0;

            string sLW = "SELECT COUNT(*) FROM czynnosc";
            // The count comes from the first cell of the one-row result, parsed through its string
            // form.
            liczbaWierszy = Convert.ToInt32(BD.SBD.ExQueryDT(sLW).Rows[0][0].ToString());


            // Offset 0 and at most 100 rows, so larger tables show only their first 100 here.
            string sql = "SELECT * FROM czynnosc LIMIT 0,100";

            DataTable dtOp = BD.SBD.ExQueryDT(sql);

            list.Scrollable = true;
            list.BeginUpdate();

            list.View = View.Details;
            list.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // Columns and items are cleared so repeated clicks replace the list rather than append
            // to it.
            list.Columns.Clear();

            ColumnHeader column;
            ColumnHeader columnId;
            ColumnHeader columnText;

            column = new ColumnHeader();
            columnId = new ColumnHeader();
            columnText = new ColumnHeader();

            column.Name = "index";
            column.Text = "Index";

            columnId.Name = "id";
            columnId.Text = "ID";

            columnText.Name = "text";
            columnText.Text = "TEXT";

            list.Columns.Add(column);
            list.Columns.Add(columnId);
            list.Columns.Add(columnText);

            list.Items.Clear();

            foreach (DataRow rw in dtOp.Rows)
            {
                // Shows a running index from 0 plus columns 0 and 2 of the row, e.g. the third row
                // gets "2".
                string[] its = { i++ +"", rw[0].ToString(), rw[2].ToString() };
                ListViewItem lv = new ListViewItem(its);
                list.Items.Add(lv);
            }


            list.EndUpdate();

        }

        private void FillBT_Click(object sender, EventArgs e)
        {
            FillOperations();
        }
    }
}
