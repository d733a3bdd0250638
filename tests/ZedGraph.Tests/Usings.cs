extern alias ZedGraphLib;
// Both the library and the packaged core hold ZedGraph.ZedGraphControl: bind the name to the library's.
global using ZedGraphControl = ZedGraphLib::ZedGraph.ZedGraphControl;
