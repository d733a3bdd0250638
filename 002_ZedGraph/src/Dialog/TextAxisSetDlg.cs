/*
 * Edits a text axis's labels in a two-column grid, one row per label with its text and its
 * formula. Assigning TextLabels fills the grid. OK commits any cell still being edited, builds a
 * new array from the rows whose text is not empty, sets the result to OK and closes. On Cancel the
 * grid is discarded, and TextLabels keeps returning the array that was assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// Edits the labels of a text axis: one row per label, its text and its formula. Rows with an
    /// empty text are dropped on OK.
    /// </summary>
    public class TextAxisSetDlg : Form
    {
        private DataGridView gridLabels;
        private Button btOK;
        private Button btCancel;
        /// <summary>
        /// Holds the array the caller assigned until OK replaces it with a new array built from the
        /// grid.
        /// </summary>
        private TextLabel[] _textLabels;
        private SimplyTables _availableTables;

        public TextAxisSetDlg()
        {
            gridLabels = new DataGridView();
            btOK = new Button();
            btCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)gridLabels).BeginInit();
            SuspendLayout();
            gridLabels.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridLabels.Location = new Point(6, 6);
            gridLabels.Size = new Size(330, 220);
            gridLabels.Columns.Add("colLabel", "标签");
            gridLabels.Columns.Add("colFormula", "公式");
            // The formula column takes the width left over, so it is the column that grows when
            // the anchored grid is resized.
            gridLabels.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btOK.Location = new Point(180, 232);
            btOK.Size = new Size(75, 23);
            btOK.Text = "确定";
            btOK.Click += new EventHandler(btOK_Click);
            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // Cancel needs no handler: its DialogResult closes the modal dialog.
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(261, 232);
            btCancel.Size = new Size(75, 23);
            btCancel.Text = "取消";
            // btOK has no DialogResult of its own, so Enter and clicks both go through btOK_Click,
            // which sets OK itself.
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(342, 261);
            Controls.Add(gridLabels);
            Controls.Add(btOK);
            Controls.Add(btCancel);
            Name = "TextAxisSetDlg";
            StartPosition = FormStartPosition.CenterParent;
            Text = "文本坐标设置";
            ((System.ComponentModel.ISupportInitialize)gridLabels).EndInit();
            ResumeLayout(false);
        }

        public TextLabel[] TextLabels
        {
            get { return _textLabels; }
            set
            {
                _textLabels = value;
                // Old rows are cleared first. A null array leaves the grid empty.
                gridLabels.Rows.Clear();
                if (value != null)
                {
                    foreach (TextLabel label in value)
                        gridLabels.Rows.Add(label.Label, label.Formula);
                }
            }
        }

        /// <summary>
        /// The tables whose fields the label formulas may use.
        /// </summary>
        public SimplyTables AvailableTables
        {
            get { return _availableTables; }
            set { _availableTables = value; }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so that its value is read below.
            gridLabels.EndEdit();
            List<TextLabel> labels = new List<TextLabel>();
            foreach (DataGridViewRow row in gridLabels.Rows)
            {
                // Skips the blank row the grid shows for adding entries.
                if (row.IsNewRow)
                    continue;
                // Convert.ToString turns a null cell into an empty string. Rows ("A", "x") and
                // ("", "y") therefore give a single label, A with formula x, and an empty formula
                // is kept as it is.
                string text = Convert.ToString(row.Cells[0].Value);
                if (text.Length > 0)
                    labels.Add(new TextLabel(text, Convert.ToString(row.Cells[1].Value)));
            }
            _textLabels = labels.ToArray();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
