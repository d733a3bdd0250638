/*
 * Filters the pane's data points by the value of one field. Choosing a field fills the check list
 * with that field's values and their initial check states; the show/hide button then starts a
 * worker thread that sets each point's visibility from its value's check, and the delete button
 * starts one that removes points whose value is unchecked. Workers read controls only through the
 * Invoke helpers below, step the progress bar once per point, and keep the buttons disabled until
 * the pass ends, when the chart control is invalidated. _isEnd is shared between the UI and the
 * hide worker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph.Algorithm;
using ZedGraph.Legends;
using System.Collections;
using System.Threading;

namespace ZedGraph.Dialog
{
    /// <summary>
    /// 获取指定字段的数据值过滤数据集
    /// </summary>
    public partial class LegendFilterDlg : Form
    {
        #region Field

        /// <summary>
        /// Chooses the point set for both GetUniqueValues and GetDataList, so the listed values and
        /// the filtered points come from the same set.
        /// </summary>
        ExplainedDataType _dataType = ExplainedDataType.Explaining;
        GraphPane _pane;
        ZedGraphControl _control;
        /// <summary>
        /// Written on the UI thread and read by the hide worker between points; true stops that
        /// loop early.
        /// </summary>
        private bool _isEnd = false;
        #endregion

        #region property

        /// <summary>
        /// 图例类型
        /// </summary>
        public ExplainedDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        #endregion
        #region construct

        public LegendFilterDlg(ZedGraphControl control, GraphPane pane)
        {
            InitializeComponent();

            this._pane = pane;
            this._control = control;
            cbFields.SuspendLayout();
            // No item is selected yet, so the check list stays empty until the user picks a field.
            cbFields.Items.Add(new ZedGraph.Legends.FieldValue("井号", "JH"));
            cbFields.Items.Add(new ZedGraph.Legends.FieldValue("层位", "CW"));
            cbFields.ResumeLayout();
        }
        #endregion

        #region private

        /// <summary>
        /// Delegate types for re-invoking the helpers below on the UI thread from a worker;
        /// SetupProgress reuses GetSelectedFieldCallback because it also takes no arguments and
        /// returns a string.
        /// </summary>
        private delegate string GetSelectedFieldCallback();
        private delegate ListViewItem GetItemCallback(int index);
        private delegate string GetItemTextCallback(ListViewItem lvi);
        private delegate bool GetItemCheckedCallback(ListViewItem lvi);
        private delegate int GetItemCountCallback();
        private delegate void SetEnableCallback(bool enable);


        private void btOK_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(SetLegends));
            _isEnd = false;
            progressBar1.Minimum = 0;
            // The bar runs from 0 to the pane's PointList count, with one step for each point the
            // worker visits.
            progressBar1.Maximum = _pane.PointList.Count;
            progressBar1.Step = 1;
            progressBar1.Value = 0;
            thread.Start("HIDE");
        }
        private void btDelData_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(DelLegends));
            _isEnd = false;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = _pane.PointList.Count;
            progressBar1.Step = 1;
            progressBar1.Value = 0;
            thread.Start("DEL");
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Two-stage: while _isEnd is false, as in a fresh dialog or after a pass starts, a
            // click only sets it, which stops a running hide pass; a click with _isEnd already
            // true closes with Cancel.
            if (_isEnd)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            _isEnd = true;
            progressBar1.Value = 0;
        }

        /// <summary>
        /// invoke for ListView Items.Count;
        /// </summary>
        /// <returns></returns>
        private int GetItemCount()
        {
            // Called from a worker, Invoke runs this same method on the UI thread and blocks until
            // its result comes back; on the UI thread the count is read directly.
            if (lvFilter.InvokeRequired)
            {
                GetItemCountCallback d = new GetItemCountCallback(GetItemCount);
                return (int)this.Invoke(d, null);
            }
            else
            {
                return lvFilter.Items.Count;
            }
        }

        /// <summary>
        /// invoke for ListView.Items;
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private ListViewItem GetItem(int index)
        {
            if (lvFilter.InvokeRequired)
            {
                GetItemCallback d = new GetItemCallback(GetItem);
                return (ListViewItem)this.Invoke(d, index);
            }
            else
            {
                return lvFilter.Items[index];
            }
        }

        /// <summary>
        /// invoke for ComboBox SelectedItem
        /// </summary>
        /// <returns></returns>
        private string GetSelectedField()
        {
            if (cbFields.InvokeRequired)
            {
                GetSelectedFieldCallback d = new GetSelectedFieldCallback(GetSelectedField);
                return (string)this.Invoke(d);
            }
            else
            {
                // Items reach the list only in cbFields_SelectedIndexChanged from the selected
                // item, so when a worker gets here after a nonempty count, a field is selected.
                FieldValue fv = (FieldValue)cbFields.SelectedItem;
                return fv.Value;
            }
        }
        /// <summary>
        /// invoke for ListViewItem.Text;
        /// </summary>
        /// <param name="lvi"></param>
        /// <returns></returns>
        private string GetListViewItemText(ListViewItem lvi)
        {
            if (lvFilter.InvokeRequired)
            {
                GetItemTextCallback d = new GetItemTextCallback(GetListViewItemText);
                return (string)this.Invoke(d, lvi);
            }
            else
            {
                return lvi.Text;
            }
        }

        /// <summary>
        /// invoke for ListViewItem.Checked;
        /// </summary>
        /// <param name="lvi"></param>
        /// <returns></returns>
        private bool GetListViewItemChecked(ListViewItem lvi)
        {
            if (lvFilter.InvokeRequired)
            {
                GetItemCheckedCallback d = new GetItemCheckedCallback(GetListViewItemChecked);
                return (bool)this.Invoke(d, lvi);
            }
            else
            {
                return lvi.Checked;
            }
        }

        /// <summary>
        /// invoke for progressBar;
        /// </summary>
        /// <returns></returns>
        private string SetupProgress()
        {
            if (progressBar1.InvokeRequired)
            {
                GetSelectedFieldCallback d = new GetSelectedFieldCallback(SetupProgress);
                return (string)this.Invoke(d);
            }
            else
            {
                progressBar1.PerformStep();
                // The empty string exists only to fit the borrowed delegate's return type.
                return "";
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="_opt"></param>
        private void DelLegends(object _opt)
        {

            // An empty list means no field was chosen or it has no values; nothing is done and the
            // buttons stay enabled.
            if (GetItemCount() == 0) return;
            EnableCloseButton(false);
            // Maps each item's text to its check state; Hashtable.Add throws ArgumentException if
            // two items share the same text.
            Hashtable filterTable = new Hashtable(GetItemCount());
            int i = 0;
            ListViewItem lvi;
            // GetItemCount is read again on every iteration, each time as a cross-thread call.
            for (; i < GetItemCount(); i++)
            {
                lvi = GetItem(i);
                filterTable.Add(GetListViewItemText(lvi), GetListViewItemChecked(lvi));
            }
            string selectedField =  GetSelectedField();
            PointList pointList = this._pane.GetDataList(_dataType);
            // Walking backward means a removal at index i shifts only points already visited; e.g.
            // removing point 5 of 10 moves points 6 to 9, which were seen before it.
            for (i = pointList.Count - 1; i >= 0; i--)
            {
                LegendPoint lp = pointList[i];
                FieldValue fv = lp.DataSource.Find(selectedField);
                // Points lacking the field, or whose value is not in the list, are kept; only a
                // value whose box is unchecked removes the point.
                if (fv != null)
                {
                    object filtered = filterTable[fv.Value];
                    if (filtered != null && (bool)filtered == false)
                    {
                        // Removed on the UI thread, so the chart never paints a list that is
                        // changing under it.
                        this.Invoke(new MethodInvoker(delegate { pointList.Remove(lp); }));
                    }
                }

                SetupProgress();
                // Each point costs at least 30 ms, so 1,000 points take about 30 seconds.
                Thread.Sleep(30);
            }
            EnableCloseButton(true);
        }

        /// <summary>
        /// 过滤
        /// </summary>
        private void SetLegends(object _opt)
        {

            if (GetItemCount() == 0) return;
            EnableCloseButton(false);
            Hashtable filterTable = new Hashtable(GetItemCount());
            int i = 0;
            ListViewItem lvi;
            for (; i < GetItemCount(); i++)
            {
                lvi = GetItem(i);
                filterTable.Add(GetListViewItemText(lvi), GetListViewItemChecked(lvi));
            }
            string selectedField =  GetSelectedField();
            PointList pointList = this._pane.GetDataList(_dataType);
            for (i = 0; i < pointList.Count && !_isEnd; i++)
            {
                LegendPoint lp = pointList[i];
                FieldValue fv = lp.DataSource.Find(selectedField);
                if (fv != null)
                {
                    object filtered = filterTable[fv.Value];
                    if (filtered != null)
                    {
                        // Checked shows the point, unchecked hides it; points without the field or
                        // a listed value keep their current visibility.
                        lp.IsVisiable = (bool)filtered;
                    }
                }

                SetupProgress();
                Thread.Sleep(30);
            }
            EnableCloseButton(true);
        }

        private void EnableCloseButton(bool enable)
        {
            if (button1.InvokeRequired)
            {
                SetEnableCallback d = new SetEnableCallback(EnableCloseButton);
                this.Invoke(d, enable);
            }
            else
            {
                // The hide and delete buttons stay disabled with it, so one pass runs at a time.
                button1.Enabled = btOK.Enabled = btDelData.Enabled = enable;
                // The repaint comes once, at the end of a pass, so the chart shows all the changes
                // together.
                if (enable)
                    _control.Invalidate();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Setting the flag makes a running hide pass leave its loop at the next point.
            _isEnd = true;
            progressBar1.Value = 0;
            Close();
        }

        #endregion

        private void cbFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            FieldValue value = (FieldValue)cbFields.SelectedItem;
            // The list is rebuilt on each selection, so earlier check marks are lost.
            lvFilter.Items.Clear();
            FieldValues FieldValues = AutoValueMaker.GetUniqueValues(_pane, value.Value, _dataType);
            if (FieldValues != null)
            {
                ListViewItem lvi;
                foreach (FieldValue fv in FieldValues.Values)
                {
                    lvi = lvFilter.Items.Add(fv.Value);
                    // ExtValue is unboxed directly, so it must hold a bool.
                    lvi.Checked = (bool)fv.ExtValue;
                }
            }
        }
    }
}
