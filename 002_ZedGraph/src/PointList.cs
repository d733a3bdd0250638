/*
 * Holds the chart's legend points, tracks the bounding box of their X and Y values, and draws and
 * hit-tests them on coordinate, triangular and square panes. Points come from data-source rows: a
 * PolicyAgent computes each row's coordinates and legend. Rows can be keyed by one or more fields,
 * so a reload replaces older points that have the same key. On triangular and square panes Draw
 * must run before DrawFont and FindPoint, because it caches the pane's vertex points in
 * _tmpPoints, which those two methods read. The list-level visibility flag turns off drawing and
 * hit-testing.
 */
using System;
using System.Collections;
using ZedGraph.Algorithm;
using ZedGraph.Legends;
using System.Collections.Generic;
using System.Drawing;

namespace ZedGraph
{
    [Serializable]
    public class PointList : List<LegendPoint>
    {
        /// <summary>
        /// val:_isVisiable is Bool [属性]
        /// </summary>
        public bool IsVisiable
        {
            get { return _isVisiable; }
            set { _isVisiable = value; }
        }

        /// <summary>
        /// These start as inverted sentinels (min at MaxValue, max at MinValue) so the first point
        /// sets all four, and on an empty list MinX &gt; MaxX. DecideMinMax only widens them, so
        /// removing points never shrinks the box.
        /// </summary>
        double _minX = Double.MaxValue;
        double _maxX = Double.MinValue;
        double _minY = Double.MaxValue;
        double _maxY = Double.MinValue;

        /// <summary>
        /// val:_minX  is Double [属性]
        /// </summary>
        public double MinX
        {
            get { return _minX; }
            set { _minX = value; }
        }

        /// <summary>
        /// val:_maxX  is Double [属性]
        /// </summary>
        public double MaxX
        {
            get { return _maxX; }
            set { _maxX = value; }
        }

        /// <summary>
        /// val:_minY  is Double [属性]
        /// </summary>
        public double MinY
        {
            get { return _minY; }
            set { _minY = value; }
        }

        /// <summary>
        /// val:_maxY  is Double [属性]
        /// </summary>
        public double MaxY
        {
            get { return _maxY; }
            set { _maxY = value; }
        }

        /// <summary>
        /// Vertex points of the triangle or square from the last Draw. DrawFont and FindPoint reuse
        /// them, and the field is null until Draw has run on such a pane.
        /// </summary>
        PointF[] _tmpPoints = null;
        private bool _isVisiable = true;

        /// <summary>
        /// target: public ()->()
        /// Function:
        ///   Constructor
        /// Paras  : list{PointList}
        /// </summary>
        /// <param Name="list"></param>
        public PointList(PointList list)
        {
            // Deep copy: each point is cloned and the flag and bounds are copied, but _tmpPoints
            // is not, so the copy needs a Draw before hit-testing on triangular or square panes.
            foreach (LegendPoint o in list)
            {
                this.Add((LegendPoint)o.Clone());
            }
            _isVisiable = list.IsVisiable;
            _minX = list.MinX;
            _maxX = list.MaxX;
            _minY = list.MinY;
            _maxY = list.MaxY;
        }

        ////构造函数
        /// <summary>
        /// target: public ()->()
        /// Function:
        ///   Constructor
        /// </summary>

        public PointList():base()
        {
        }

        /// <summary>
        /// 根据点的坐标更新最大最小值
        /// </summary>
        /// <param Name="x"></param>
        /// <param Name="y"></param>
        private void DecideMinMax(double x, double y)
        {
            // Each test is independent, so a single point can set both a min and a max; on fresh
            // sentinels x = 3 sets both _minX and _maxX to 3.
            if (x > _maxX)
                _maxX = x;
            if (x < _minX)
                _minX = x;
            if (y > _maxY)
                _maxY = y;
            if (y < _minY)
                _minY = y;
        }

        /// <summary>
        /// 利用数据源添加点
        /// </summary>
        /// <param Name="dt">数据源类</param>
        /// <param Name="agent">代理类</param>
        public void AddLegendPoints(IDataSource dt, PolicyAgent agent,string key, int row,bool byGridChecker)
        {
            // Bounds are reset only on an empty list; otherwise new points widen the existing box.
            if (this.Count == 0)
            {
                _minX = Double.MaxValue;
                _maxX = Double.MinValue;
                _minY = Double.MaxValue;
                _maxY = Double.MinValue;
            }
            // Points with an index below tmpCount are the older ones. arrValues gathers the key
            // string of every row added here, and RemoveValues then drops older points whose key
            // matches, so a reload replaces points rather than duplicating them.
            int tmpCount = this.Count;//有关唯一段
            System.Collections.ArrayList arrValues = new System.Collections.ArrayList();//有关唯一段
            // A negative row loads every row and a non-negative row loads just that one; with
            // byGridChecker false, the rows' checked state is ignored.
            if (row < 0)
            {
                for (int i = 0; i < dt.GetRowCount(); i++)
                {
                    if (byGridChecker == false || dt.RowIsChecked(i) == true)
                    AddLegendPoint(dt,i, agent,key,arrValues);
                }
            }
            else
            {
                if (byGridChecker == false || dt.RowIsChecked(row) == true)
                AddLegendPoint(dt, row, agent, key, arrValues);
            }
            RemoveValues(tmpCount, key, arrValues);
        }

        /// <summary>
        /// 根据文字属性KEY VALUE查找某个点
        /// 如果找到则返回 该点
        /// 没有找到则返回 null
        /// </summary>
        /// <param Name="fv"></param>
        /// <returns></returns>
        public LegendPoint Find(string key, string v)
        {
            //[文字属性  ，如：first, last  ，以,隔开]
            string [] properties = key.Split(',');
            //[遍历已确定的数据表格的行]
            for (int i = 0; i < this.Count; i++)
            {
                // A point missing any key field ends the whole search with null, even if later
                // points would match.
                LegendPoint lp = this[i];

                // Builds the key string as field values each followed by a comma, so for key
                // "first,last" v must look like "A,B," with the trailing comma.
                string tmpv =string.Empty;
                //[遍历当前这个点的属性个数]
                for ( int  index = 0 ;index < properties.Length ;index ++ )
                {
                    //[由用户定的属性名  ，找出对应的FieldValue]
                    FieldValue fv = (FieldValue)lp.DataSource[properties[index]];
                    //当key值和fv不存在时说明不存在图上，返回null
                    if (fv == null) return null;
                    tmpv = tmpv + fv.Value + ",";
                }
                if (v == tmpv)
                {
                    return lp;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the older points from the end so that RemoveAt does not shift indices still to be
        /// checked. Points at or after tmpListCount are never removed, even if they share a key
        /// with each other.
        /// </summary>
        public void RemoveValues(int tmpListCount, string key, ArrayList arrValues)
        {
            //[文字属性  ，如：first, last  ，以,隔开]
            string[] properties = key.Split(',');

            //[在新添加点之前确定链表的长度  ，这样就确定哪些数据是先前的数据  ，哪些数据是新的数据]
            for (int i = tmpListCount - 1; i >= 0; i--)
            {
                LegendPoint lp = this[i];
                string tmpFV= string.Empty;
                //[遍历当前这个点的属性个数]
                for (int index = 0; index < properties.Length; index++)
                {
                    //[由用户定的属性名  ，找出对应的FieldValue]
                    FieldValue fv_t = (FieldValue)lp.DataSource[properties[index]];
                    // Missing fields are skipped here, unlike in Find, so a point lacking a field
                    // is compared on the fields it has.
                    if (fv_t != null)
                    {
                        tmpFV = tmpFV + fv_t.Value + ",";
                    }
                }
                //[先前的点若与新添加的记录关键字相同  ，则删除先前的点]
                if (arrValues.Contains(tmpFV ) == true)
                { 
                    this.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// 将记录的关键字值加入到列表中（若列表中已有则不再加入）
        /// </summary>
        /// <param Name="fvs"></param>
        /// <param Name="key">关键字  ，若有多个属性组合  ，则用逗号隔开</param>
        /// <param Name="arrValues">保存已有的值</param>
        protected void InsertUniqueValue(FieldValues fvs, string key,ArrayList arrValues)
        {
            // Every key field must exist in fvs, because fv_t.Value is read without a null check;
            // the string format matches RemoveValues and Find.
            string[] properties = key.Split(',');
            string value = string.Empty;
            for (int index = 0; index < properties.Length; index++)
            {
                //[由用户定的属性名  ，找出对应的FieldValue]
                FieldValue fv_t = (FieldValue)fvs[properties[index]];
                value = value + fv_t.Value + ",";
            }
            if (arrValues.Contains(value) == false)//[如果加入的已经存在  ，则不需要将它再次加入到列表中]
                arrValues.Add(value);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="i"></param>
        /// <param name="agent"></param>
        /// <param name="key">关键字  ，若有多个属性组合  ，则用逗号隔开</param>
        /// <param name="uniqueValues">保存已有的值</param>
        public void AddLegendPoint(IDataSource dr, int i, PolicyAgent agent, string key, ArrayList uniqueValues)
        {
            // Unlike the two-argument overload, this one keeps the point and records its key even
            // when GetLegend fails; the point then keeps the null legend it was built with.
            double x, y, z, z1;
            FieldValues fv = new FieldValues(dr, i);
            // Rows for which CalculateXYZ returns false add nothing and record no key.
            if (agent.CalculateXYZ(fv,out x, out y, out z, out z1) == true)
            {
                LegendPoint lp = new LegendPoint(x, y, z, z1, null,fv);
                this.Add(lp);
                DecideMinMax(x, y);
                InsertUniqueValue(fv, key,uniqueValues);
                LegendObj legend;
                if (agent.GetLegend(lp, out legend) == true)
                    lp.Legend = legend;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="agent"></param>
        /// <param name="control"></param>
        /// <param name="pane"></param>
        public void ReCalPoints(PolicyAgent agent,ZedGraphControl control,GraphPane pane)
        {
            // Rebuilds every point against the given pane: the agent is pointed at the pane first,
            // each point's field values are re-added at the end, and then the first count entries,
            // the old points, are removed. Points that no longer compute or get no legend drop
            // out, and the bounds are widened, not reset.
            agent.SetGraphPane(control,pane);
            int count = this.Count;
            for (int i = 0; i < count; i++)
            {
                LegendPoint lp=this[i];
                AddLegendPoint(lp.DataSource, agent);
            }
            // RemoveRange from 0 works because the rebuilt points were appended after the
            // originals.
            this.RemoveRange(0, count);
        }
        
        /// <summary>
        /// 添加数据
        /// 添加多行数据，到链表中
        /// </summary>
        /// <param name="dt">数据</param>
        /// <param name="agent">代理</param>
        public void AddLegendPoints(IDataSource dt, PolicyAgent agent)
        {
            if (this.Count == 0)
            {
                _minX = Double.MaxValue;
                _maxX = Double.MinValue;
                _minY = Double.MaxValue;
                _maxY = Double.MinValue;
            }

            // Always filters on RowIsChecked, unlike the keyed overload, and does no key-based
            // replacement.
            for (int i = 0; i < dt.GetRowCount(); i++)
            {
                if (dt.RowIsChecked(i) == false)
                    continue;
                AddLegendPoint(dt, i, agent);
            }
        }

        /// <summary>
        /// Gets Chart  PointList with method.
        /// </summary>
        /// <param Name="fvs"></param>
        /// <param Name="agent"></param>
        public void AddLegendPoint(FieldValues fvs, PolicyAgent agent)
        {
            double x, y, z, z1;
            // A point is added, and counted in the bounds, only when both CalculateXYZ and
            // GetLegend succeed.
            if (agent.CalculateXYZ(fvs, out x, out y, out z, out z1) == true)
            {
                LegendObj legend;
                LegendPoint lp = new LegendPoint(x, y, z, z1, null, fvs);
                if (agent.GetLegend(lp, out legend) == true)
                {
                    lp.Legend = legend;
                    this.Add(lp);
                    DecideMinMax(x, y);
                }
            }
        }

        public void AddLegendPoint(IDataSource dr, int i, PolicyAgent agent)
        {
            FieldValues fv = new FieldValues(dr, i);
            // Wraps row i as FieldValues and defers to the two-argument overload, so it shares
            // that overload's legend requirement.
            AddLegendPoint(fv, agent);
        }

        /// <summary>
        /// 添加一个点
        /// </summary>
        /// <param Name="x"></param>
        /// <param Name="y"></param>
        /// <param Name="z"></param>
        /// <param Name="z1"></param>
        /// <param Name="legend"></param>
        /// <param Name="fvs"></param>
        public void AddLegendPoint(double x, double y, double z, double z1, LegendObj legend, FieldValues fvs)
        {
            // Adds the point as given, with no agent and no key bookkeeping; the bounds widen to
            // include it.
            this.Add(new LegendPoint(x, y, z, z1, legend,fvs));
            DecideMinMax(x, y);
        }

        /// <summary>
        /// 添加一个点
        /// </summary>
        /// <param Name="x"></param>
        /// <param Name="y"></param>
        /// <param Name="g"></param>
        /// <param Name="pane"></param>
        /// <param Name="fvs"></param>
        public void AddLegendPoint(double x, double y, Graphics g, GraphPane pane, FieldValues fvs)
        {
            base.Add(new LegendPoint(x, y, g, pane,fvs));
            DecideMinMax(x, y);
        }

        public void DrawFont(Graphics g, GraphPane pane, float scaleFactor)
        {
            // Draws only the labels. For each pane type the marker position comes from that pane's
            // transform, while the label position always goes through TransformCoordPoint with the
            // point's FontLocation.
            if (this._isVisiable == false)
                return;

            PointF pt, pt1;
            switch (pane.PaneType)
            {
                case GraphPaneType.Coord:
                    foreach (LegendPoint v in this)
                    {
                        LegendPoint p = (LegendPoint)v;
                        if (p.IsVisiable == false)
                            continue;
                        pt = p.TransformCoordPoint(pane);

                        pt1 = p.TransformCoordPoint(pane, p.FontLocation);
                        p.DrawFont(g, pane, pt, pt1, scaleFactor);
                    }      
                    break;
                case GraphPaneType.Triagonal:
                    // The triangular layout is read from the first curve, and with no curve or
                    // another curve type no labels are drawn; _tmpPoints comes from the previous
                    // Draw.
                    if (pane.CurveList.Count == 0 || !(pane.CurveList[0] is TriagonalItem))
                        break;
                    TriagonalItem pItem = (TriagonalItem)pane.CurveList[0];
                    //[显示点]
                    foreach (LegendPoint v in this)
                    {
                        LegendPoint p = (LegendPoint)v;
                        if (p.IsVisiable == false)
                            continue;
                        pt = p.TransformTriagonalPoint(pane, pItem , _tmpPoints);

                        pt1 = p.TransformCoordPoint(pane, p.FontLocation);
                        p.DrawFont(g, pane, pt, pt1, scaleFactor);
                    }
                    break;
                case GraphPaneType.Square:
                    // Same as the triangular case, except the first curve must be a SquareItem.
                    if (pane.CurveList.Count == 0 || !(pane.CurveList[0] is SquareItem))
                        break;
                    SquareItem sItem = (SquareItem)pane.CurveList[0];
                    //[点]
                    foreach (LegendPoint v in this)
                    {
                        LegendPoint p = (LegendPoint)v;
                        if (p.IsVisiable == false)
                            continue;
                        pt = p.TransformSquarePoint(pane, sItem, _tmpPoints);

                        pt1 = p.TransformCoordPoint(pane, p.FontLocation);
                        p.DrawFont(g, pane, pt, pt1, scaleFactor);
                    }
                    break;
            }         
        }

        public void Draw(Graphics g, GraphPane pane, float scaleFactor)
        {
            if (this._isVisiable == false)
                return;
            // Coordinate panes draw each point directly. Triangular and square panes first compute
            // the vertex points into _tmpPoints and build one pen from the major tic line, which
            // all points share and the using block disposes.
            switch (pane.PaneType)
            {
                case GraphPaneType.Coord:
                    foreach (LegendPoint v in this)
                    {
                        LegendPoint p = (LegendPoint)v;
                        p.DrawCoord(g, pane, scaleFactor);
                    }
                    break;
                case GraphPaneType.Triagonal:
                    if (pane.CurveList.Count == 0 || !(pane.CurveList[0] is TriagonalItem))
                        break;
                    TriagonalItem pItem = (TriagonalItem)pane.CurveList[0];
                    // If the vertex points cannot be computed, no point is drawn on this pane.
                    if (pItem.GetVertexPoints(pane, out _tmpPoints, 1, scaleFactor) == true)
                    {
                        Pen mPen = pItem.MajorTicLine.GetPen(pane, scaleFactor);
                        using (Pen pen = mPen)
                        {
                            //[点]
                            foreach (LegendPoint v in this)
                            {
                                LegendPoint p = (LegendPoint)v;
                                p.DrawTriagonal(g, pane, pItem, pen, _tmpPoints, scaleFactor);
                            }
                        }
                    }
                    break;
                case GraphPaneType.Square:
                    if (pane.CurveList.Count == 0 || !(pane.CurveList[0] is SquareItem))
                        break;
                    SquareItem sItem = (SquareItem)pane.CurveList[0];                    
                    if (sItem.GetVertexPoints(pane, out _tmpPoints, 1, scaleFactor) == true)
                    {
                        Pen mPen = sItem.MajorTicLine.GetPen(pane, scaleFactor);
                        using (Pen pen = mPen)
                        {
                            //[点]
                            foreach (LegendPoint v in this)
                            {
                                LegendPoint p = (LegendPoint)v;
                                p.DrawSquare(g, pane, sItem, pen, _tmpPoints, scaleFactor);
                            } 
                        }
                    }                        
                    break;
            }
        }

        internal bool FindPoint(PointF mousePt, GraphPane graphPane, Graphics g, float scaleFactor, out int index)
        {
            if (this._isVisiable == false)
            {
                index = -1;
                return false;
            }
            // Returns the index of the first point whose legend bounds or label contain mousePt,
            // testing the legend first. A point without a legend gets an empty rectangle, so it
            // can only be hit through its label.
            switch (graphPane.PaneType)
            {
                case GraphPaneType.Coord:
                    for (index = 0; index < this.Count; index++)
                    {
                        LegendPoint p = this[index];
                        PointF pt = p.TransformCoordPoint(graphPane);
                        PointF pt1 = p.TransformCoordPoint(graphPane, p.FontLocation);
                        RectangleF rectf = p.Legend == null ? RectangleF.Empty : p.Legend.GetBound(pt.X, pt.Y, scaleFactor);
                        if (rectf.Contains(mousePt))
                        {
                            return true;
                        }
                        if (p.PtInFont(g, pt1, mousePt, scaleFactor) == true)
                            return true;
                    }
                    break;
                case GraphPaneType.Triagonal:
                    // Without vertex points from an earlier Draw the triangular positions cannot
                    // be computed, so nothing is hit.
                    if (this._tmpPoints == null)
                        break;
                    if (graphPane.CurveList.Count == 0 || !(graphPane.CurveList[0] is TriagonalItem))
                        break;
                    
                    TriagonalItem pItem = (TriagonalItem)graphPane.CurveList[0];
                    
                    for (index = 0; index < this.Count; index++)
                    {
                        LegendPoint p = this[index];
                        PointF pt = p.TransformTriagonalPoint(graphPane, pItem, _tmpPoints);
                        PointF pt1 = p.TransformCoordPoint(graphPane, p.FontLocation);
                        RectangleF rectf = p.Legend == null ? RectangleF.Empty : p.Legend.GetBound(pt.X, pt.Y, scaleFactor);
                        if (rectf.Contains(mousePt))
                        {
                            return true;
                        }
                        if (p.PtInFont(g, pt1, mousePt, scaleFactor) == true)
                            return true;
                    }
                    break;
                case GraphPaneType.Square:
                    // Same precondition on _tmpPoints as the triangular case.
                    if (this._tmpPoints == null)
                        break;
                    if (graphPane.CurveList.Count == 0 || !(graphPane.CurveList[0] is SquareItem))
                        break;
                    SquareItem sItem = (SquareItem)graphPane.CurveList[0];
                    
                    for (index = 0; index < this.Count; index ++)
                    {
                        LegendPoint p = this[index];
                        PointF pt = p.TransformSquarePoint(graphPane, sItem, _tmpPoints);
                        PointF pt1 = p.TransformCoordPoint(graphPane, p.FontLocation);
                        RectangleF rectf = p.Legend == null ? RectangleF.Empty : p.Legend.GetBound(pt.X, pt.Y, scaleFactor);
                        if (rectf.Contains(mousePt))
                        {
                            return true;
                        }
                        if (p.PtInFont(g, pt1, mousePt, scaleFactor) == true)
                            return true;
                    }
                    break;
            }
            // Reached when no point is hit or the pane setup does not match its type.
            index = -1;
            return false;
        }
    }
}
