// The tests reach the internal spline (SmoothCurve) the way GraphRegion does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ZedGraph.Tests")]
