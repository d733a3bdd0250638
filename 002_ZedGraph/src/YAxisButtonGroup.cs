/*
 * Builds a minimum box, a maximum box and a reset button for one Y axis, adds them to a pane's
 * object list, and lays them out in pane-fraction coordinates. Create must run first, because
 * LocateAndSize and IsVisible dereference the three controls and the axis it stores. LocateAndSize
 * reads the axis scale again on each call, so the boxes show the scale's current limits.
 */
namespace ZedGraph
{
    public class YAxisButtonGroup
    {
        #region Fields

        private UpDownObj _max;
        private UpDownObj _min;
        private ButtonObj _reset;
        private YAxis _axis;

        #endregion

        #region Properties

        public YAxis Axis
        {
            get { return _axis; }
        }

        #endregion

        #region Constructor

        public YAxisButtonGroup()
        {
        }

        /// <summary>
        /// Each link title joins a fixed prefix to the axis title, so the three controls of one
        /// axis are named "Min-", "Max-" and "Reset-" followed by that title.
        /// </summary>
        public void Create(GraphPane owner, YAxis axis)
        {
            _axis = axis;

            _min = new UpDownObj();
            // The "#0" format rounds to a whole number, so a minimum of 12.6 is shown as "13".
            _min.Text = axis.Scale.Min.ToString("#0");
            _max = new UpDownObj();
            _max.Text = axis.Scale.Max.ToString("#0");
            _reset = new ButtonObj();

            _min.Link.IsEnabled = true;
            _min.Link.Title = "Min-" + axis.Title.Text;
            _max.Link.IsEnabled = true;
            _max.Link.Title = "Max-" + axis.Title.Text;
            _reset.Link.IsEnabled = true;
            _reset.Link.Title = "Reset-" + axis.Title.Text;

            // Because of this frame, the x, top, bottom, width and height values later passed to
            // LocateAndSize are fractions of the pane.
            _min.Location.CoordinateFrame = CoordType.PaneFraction;
            _max.Location.CoordinateFrame = CoordType.PaneFraction;
            _reset.Location.CoordinateFrame = CoordType.PaneFraction;

            owner.GraphObjList.Add(_min);
            owner.GraphObjList.Add(_max);
            owner.GraphObjList.Add(_reset);
        }

        public void LocateAndSize(float x, float top, float bottom, float width, float height)
        {
            _min.Text = _axis.Scale.Min.ToString("#0");
            _max.Text = _axis.Scale.Max.ToString("#0");

            _min.Location.X = x;
            _min.Location.Width = width;
            _min.Location.Y = bottom;
            _min.Location.Height = height;
            _min.Location.AlignH = AlignH.Left;
            _min.Location.AlignV = AlignV.Center;

            _max.Location.AlignH = AlignH.Left;
            _max.Location.AlignV = AlignV.Center;
            _max.Location.X = x;
            _max.Location.Width = width;
            _max.Location.Y = top;
            _max.Location.Height = height;

            _reset.Text = "Reset";
            _reset.Location.AlignH = AlignH.Center;
            _reset.Location.AlignV = AlignV.Center;
            _reset.Location.X = x;
            _reset.Location.Width = width;
            // The min box and the reset button are both vertically centred, so their centres sit
            // 1.125 heights apart and leave a gap of one eighth of a height. For example, bottom
            // 0.5 and height 0.08 give Y = 0.59.
            _reset.Location.Y = bottom + 9 * height / 8;
            _reset.Location.Height = height;
        }

        /// <summary>
        /// This property can only be set, and it gives all three controls the same visibility.
        /// </summary>
        public bool IsVisible
        {
            set
            {
                if (value)
                {
                    _max.IsVisible = true;
                    _min.IsVisible = true;
                    _reset.IsVisible = true;
                }
                else
                {
                    _max.IsVisible = false;
                    _min.IsVisible = false;
                    _reset.IsVisible = false;
                }
            }
        }

        #endregion
    }
}
