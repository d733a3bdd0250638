namespace ZedGraph.Legends
{
	/// <summary>
	/// Command codes that ShapeParser hands to the command classes; each value is the case of the
	/// class's Do() that runs it.
	/// </summary>
	public static class CmdType
	{
		// CSetVariableCmd
		public const int GotoXY = 0;
		public const int SetCanvasSize = 1;
		public const int MoveX = 2;
		public const int MoveY = 3;
		public const int SetValue = 4;
		public const int AddValue = 5;
		public const int SetDir = 6;
		public const int PushDC = 7;
		public const int PopDC = 8;
		// CEllipseCmd
		public const int Cir = 0;
		public const int Tri = 1;
		public const int Rectangle = 2;
		public const int Ell = 3;
		// CLineCmd
		public const int LineC = 0;
		public const int LineAbsolute = 1;
		// CSetObjectCmd
		public const int SetPen = 0;
		public const int SetBrush = 1;
		// CBeginPathCmd and CMultiDraw (stored only)
		public const int BeginPath = 0;
		public const int EndPath = 1;
		public const int FillPath = 2;
		public const int ClipPath = 3;
		public const int Multiangular = 0;
	}
}
