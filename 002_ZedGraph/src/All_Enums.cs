using System;
using System.Resources;

namespace ZedGraph 
{
	#region Type Enumerations

	/// <summary>
	/// An enumeration type to specify what type of object
	/// a <see cref="HitTest"/> method hit.
	/// </summary>
	public enum HitType
	{
		/// <summary> 
		/// An enumeration value that denotes that the point is not near
		///  this object.  <see cref="CurveItem.HitTest"/> 
		/// </summary>
		HitNothing = 0,
		/// <summary>
		/// An enumeration value that denotes that the point is inside
		/// this object.  That is the point is within the border of this
		/// object.  Note that a point inside an object is considered
		/// to be a <see cref="HitType.HitBody"/> as well.
		/// </summary>
		HitBody = 1,
		/// <summary>
		/// An enumeration value that denotes that the point is on the
		/// border of this object.  This test is based on proximity of 
		/// the point to the border of the object.
		/// </summary>
		HitBorder = 2,
		/// <summary>
		/// An enumeration value that denotes that the point is on the
		/// <see cref="PaneBase.ChartRect"/>.
		/// </summary>
		HitRegion = 3
	}

	/// <summary>
	/// An enumeration type to specify dock styles of Legend lists.
	/// </summary>
	public enum LegendListsDockStyle
	{
		/// <summary> An enumeration value that denotes that the point list is in a floating state. </summary>
		Float = 0,
		/// <summary>
		/// An enumeration value that denotes that the point list is docked left.
		/// </summary>
		Left = 1,
		/// <summary>
		/// An enumeration value that denotes that the point list is docked right.
		/// </summary>
		Right = 2
	}
	/// <summary>
	/// An enumeration type to specify action state.
	/// </summary>
	public enum ExplainedDataType
	{
		/// <summary> An enumeration value that denotes that the point is the explaining. </summary>
		Explaining=1,
		/// <summary>
		/// An enumeration value that denotes that the point is the achieve.
		/// </summary>
		Achieve=2
	}
	/// <summary>
	/// Values 0 to 7 name the eight handle positions around a triangle base, walking left to right
	/// and top to bottom, with the centre skipped. Angle, Body, None and New follow after them.
	/// Code that maps a handle index onto this enum by casting depends on this order and on the
	/// numbers, so insert or renumber members only with care.
	/// </summary>
	public enum ActionType
	{
		/// <summary> An enumeration value that denotes that the point is being on the left top of the trianglebase. </summary>
		ModifyLeftTop = 0,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the center top of the trianglebase.
		/// </summary>
		ModifyCenterTop = 1,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the right top of the trianglebase.
		/// </summary>
		ModifyRightTop = 2,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the left center of the trianglebase.
		/// </summary>
		ModifyLeftCenter = 3,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the right center of the trianglebase.
		/// </summary>
		ModifyRightCenter = 4,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the left bottom of the trianglebase.
		/// </summary>
		ModifyLeftBottom = 5,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the center bottom of the trianglebase.
		/// </summary>
		ModifyCenterBottom = 6,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the right bottom of the trianglebase.
		/// </summary>
		ModifyRightBottom = 7,
		/// <summary>
		/// An enumeration value that denotes that the point is being angle modifying.
		/// </summary>
		Angle = 8,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the body of the trianglebase.
		/// </summary>
		Body = 9,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the nothing.
		/// </summary>
		None = 10,
		/// <summary>
		/// An enumeration value that denotes that the point is being on the new trianglebase.
		/// </summary>
		New = 11
	}
	/// <summary>
	/// An enumeration tpy to specify column's type
	/// </summary>
	public enum ColumnType
	{
		/// <summary> An enumeration value that denotes that the column's type is numberic. </summary>
		Numeric=0,
		/// <summary>
		/// An enumeration value that denotes that the column's type is char.
		/// </summary>
		Char=1,
		/// <summary>
		/// All has the value 2. It is neither Numeric nor Char and asks for every column, whatever
		/// its kind. A caller of IDataSource.GetColumns can pass it to get the complete list of
		/// column names.
		/// </summary>
		All=2
	}
	/// <summary>
	/// An enumeration type to specify the triangle graphpane type.
	/// </summary>
	public enum GraphPaneType
	{
		/// <summary> An enumeration value that denotes that triangle graphpane type is triagonal. </summary>
		Triagonal=0,
		/// <summary>
		/// An enumeration value that denotes that triangle graphpane type is coord.
		/// </summary>
		Coord = 1,
        /// <summary>
        /// An enumeration value that denotes that triangle graphpane type is star.
        /// </summary>
        Star = 2,
        /// <summary>
        /// An enumeration value that denotes that triangle graphpane type is square.
        /// </summary>
        Square = 3
	}
	/// <summary>
	/// An enumeration type to specify explain's type.
	/// </summary>
	public enum ExplainType
	{
		/// <summary> An enumeration value that denotes that explain's type is Layer based. </summary>
		Layer=1,
		/// <summary>
		/// An enumeration value that denotes that explain's type is Point based.
		/// </summary>
		Points = 2
	}
	/// <summary>
	/// An enumeration type to specify legend's type.
	/// </summary>
	public enum LegendType
	{
		/// <summary> An enumeration value that denotes that the legend belong to point. </summary>
		Point=1,
		/// <summary>
		/// An enumeration value that denotes that the legend belong to line.
		/// </summary>
		Line = 2,
		/// <summary>
		/// An enumeration value that denotes that the legend belong to pixel.
		/// </summary>
		Pixel = 3,
		/// <summary>
		/// An enumeration value that denotes that the legend belong to border.
		/// </summary>
		Border = 4,
		/// <summary>
		/// An enumeration value that denotes that the legend belong to legend.
		/// </summary>
		Legend = 5
	}
	#endregion

	/// <summary>
	/// An interface that defines the data source to access the data.
	/// </summary>
    public interface IDataSource
    {
        /// <summary>
        /// Determines whether the row has been checked.
        /// </summary>
        /// <param name="row">index number of the row</param>
        /// <returns>true=check; false=no check</returns>
        bool RowIsChecked(int row);
        /// <summary>
        /// Returns the column's index for a specified column's name.
        /// </summary>
        /// <param name="colName">column's name.</param>
        /// <returns>index number of the column</returns>
        int GetColumnIndex(string colName);
        /// <summary>
        /// Returns the column's data value for a specified row and column in the form of a Double type (64-bit precision)
        /// </summary>
        /// <param name="row">index number of the row.</param>
        /// <param name="col">index number of the column.</param>
        /// <returns>double datatype</returns>
        double GetNumericValue(int row, int col);
        /// <summary>
        /// Returns a value for a specified row and column in String type.
        /// </summary>
        /// <param name="row">index number of the row.</param>
        /// <param name="col">index number of the column.</param>
        /// <returns>string datatype</returns>
        string GetCharValue(int row, int col);
        /// <summary>
        /// Set a value for a specified row and column.
        /// </summary>
        /// <param name="row">index number of the row.</param>
        /// <param name="col">index number of the column.</param>
        /// <param name="value">data value to be set</param>
        void SetValue(int row, int col, string value);
        /// <summary>
        /// Returns an integer representing the total number of rows in the array (column).
        /// </summary>
        /// <returns>number of row</returns>
        int GetRowCount();
        /// <summary>
        /// Returns an integer representing the number of columns.
        /// </summary>
        /// <returns>number of column</returns>
        int GetColumnCount(bool bMini);
        /// <summary>
        /// Returns a string representing the name of the column (field).
        /// </summary>
        /// <param name="col">index number of column</param>
        /// <returns>column's name</returns>
        string GetColumnName(int col);

        /// <summary>
        /// Returns a string array representing the name of the column (field's name) for a specified column's type.
        /// </summary>
        /// <param name="type">Is of enum type <see cref="ColumnType"/></param>
        /// <returns>column's names</returns>
        string[] GetColumns(ColumnType type);

        /// <summary>
        /// Get or set the key string for data source
        /// </summary>
        string Keys { get; set; }
        /// <summary>
        /// Get or set the format string for the performance layer's data format
        /// </summary>
        string FormatString { get; set; }
    }
}
