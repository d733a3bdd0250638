/*
 * Edits the border, dash pattern and fill of box graph objects in a fixed dialog. The constructor
 * builds a working BoxObj and a Line whose Fill the fill control edits, then loads the first
 * selected object into the controls if it is a BoxObj. Border edits are mirrored into the working
 * box as they happen. The chart objects change only on OK, when UpdateEllipse writes the controls'
 * values onto every BoxObj in the selection.
 */
using System;
using System.Windows.Forms;
using ZedGraph;
using System.Resources;

namespace ZedGraph.Dialog
{
    public partial class EllipseSet : Form
    {
        #region Fields
        /// <summary>
        /// Working box whose Border receives each border edit; the Ellipse setter replaces it with
        /// a clone of the loaded box.
        /// </summary>
        private ZedGraph.BoxObj _ellipse;
        /// <summary>
        /// Carrier for the fill: the fill control is bound to this Line, so its Fill is what the
        /// control edits and what UpdateEllipse reads back.
        /// </summary>
        private ZedGraph.Line _line;
        /// <summary>
        /// The objects btnOk_Click writes into; only the two-argument constructor sets it.
        /// </summary>
        private Selection _selection;
        private System.Resources.ResourceManager _resource;

        #endregion
        #region Property
        ///<summary>
        ///Get  set the 椭圆 value
        ///</summary>
        public BoxObj Ellipse
        {
            // The setter binds the property controls to the given box's own Border and Fill
            // objects, and keeps a copy of the box for the live border edits, so Cancel leaves
            // the box as it was.
            get
            {
                return this._ellipse;
            }
            set
            {
                this.fillPropertyControl1.Fill = value.Fill;
                this.borderPropertyControl1.Border = value.Border;
                this.dashLineControl1.DashOff = value.Border.DashOff;
                this.dashLineControl1.DashOn = value.Border.DashOn;
                this._ellipse.Border = value.Border;
                this._line.Fill = value.Fill;
                this._ellipse = value.Clone();
            }
        }

        public Border Border
        {
            get
            {
                return _ellipse.Border;
            }
            set
            {
                _ellipse.Border = value;
            }
        }
        public Fill Fill
        {
            get
            {
                return _ellipse.Fill;
            }
            set
            {
                // Both are set so the fill control, which reads _line, shows the same Fill as the
                // working box.
                _ellipse.Fill = value;
                _line.Fill = value;
            }
        }
        #endregion

        /// <summary>
        ///椭圆设置
        /// </summary>       
        public EllipseSet()
            : base()
        {
            InitializeComponent();
            init();
        }

        public EllipseSet(System.Resources.ResourceManager resource, Selection selection)
        {
            _selection = selection;
            _resource = resource;
            InitializeComponent();
            // init must run before the Ellipse setter, which writes into _ellipse and _line and
            // would hit null fields otherwise.
            init();
            // Only index 0 seeds the controls; if it is not a BoxObj, the controls keep the
            // defaults from init, and OK still applies those to every BoxObj in the selection.
            if (selection.GraphObjs[0] is BoxObj)
            {
                this.Ellipse = (BoxObj)selection.GraphObjs[0];
            }
             
        }

        private void init()
        {
            _ellipse = new BoxObj();
            _line = new Line();
            this.borderPropertyControl1.Border = this._ellipse.Border;
            this._line.Fill = this._ellipse.Fill;
            this.fillPropertyControl1.Line = this._line;
        }

        /// <summary>
        /// The order is border settings, then dash lengths, then the fill control's Update before
        /// its Line.Fill is read, so the box ends with exactly what the dialog shows.
        /// </summary>
        public void UpdateEllipse(BoxObj ellipse)
        {
            this.borderPropertyControl1.UpdateBorder(ellipse.Border);
            ellipse.Border.DashOff = this.dashLineControl1.DashOff;
            ellipse.Border.DashOn = this.dashLineControl1.DashOn;
            this.fillPropertyControl1.Update();
            ellipse.Fill = fillPropertyControl1.Line.Fill;
        }

        private void borderPropertyControl1_ValueChanged(object sender, EventArgs e)
        {
            borderPropertyControl1.UpdateBorder(_ellipse.Border);
            // Dash lengths matter only for the Custom style, so only then is the dash control
            // enabled and its lengths copied in.
            if (_ellipse.Border.Style == System.Drawing.Drawing2D.DashStyle.Custom)
            {
                this.dashLineControl1.Enabled = true;
                this._ellipse.Border.Style = System.Drawing.Drawing2D.DashStyle.Custom;
                this._ellipse.Border.DashOff = this.dashLineControl1.DashOff;
                this._ellipse.Border.DashOn = this.dashLineControl1.DashOn;
            }
            else
            {
                this.dashLineControl1.Enabled = false;
            }


        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // Objects in the selection that are not BoxObj are left untouched.
            foreach (GraphObj graphObj in _selection.GraphObjs)
            {
                if (graphObj is BoxObj)
                {
                    this.UpdateEllipse((BoxObj)graphObj);
                }
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
