using System.Runtime.CompilerServices;

namespace ZedGraph
{
    /// <summary>
    /// The graph objects of a <see cref="Selection"/>, beside the curves the packaged class holds.
    /// </summary>
    public static class SelectionMembers
    {
        private static readonly ConditionalWeakTable<Selection, GraphObjList> _graphObjs =
            new ConditionalWeakTable<Selection, GraphObjList>();

        extension( Selection selection )
        {
            /// <summary>The selected graph objects.</summary>
            public GraphObjList GraphObjs
            {
                get { return _graphObjs.GetValue( selection, s => new GraphObjList() ); }
            }

            /// <summary>Makes <paramref name="obj"/> the only selected graph object.</summary>
            public void Select( MasterPane master, GraphObj obj )
            {
                selection.Select( master, new GraphObjList { obj } );
            }

            /// <summary>Makes <paramref name="list"/> the selected graph objects.</summary>
            public void Select( MasterPane master, GraphObjList list )
            {
                foreach ( GraphObj old in selection.GraphObjs )
                    old.IsSelected = false;
                selection.GraphObjs.Clear();
                selection.AddToSelection( master, list );
            }

            public void AddToSelection( MasterPane master, GraphObj obj )
            {
                selection.AddToSelection( master, new GraphObjList { obj } );
            }

            public void AddToSelection( MasterPane master, GraphObjList list )
            {
                foreach ( GraphObj obj in list )
                {
                    if ( !selection.GraphObjs.Contains( obj ) )
                        selection.GraphObjs.Add( obj );
                    obj.IsSelected = true;
                }
                selection.UpdateSelection( master );
            }
        }
    }

    /// <summary>
    /// The control's <see cref="Selection"/>: the tools' ClearSelection calls clear the selected
    /// graph objects as well as the curves.
    /// </summary>
    public class GraphSelection : Selection
    {
        public new void ClearSelection( MasterPane master, bool sendEvent )
        {
            foreach ( GraphObj obj in this.GraphObjs )
                obj.IsSelected = false;
            this.GraphObjs.Clear();
            base.ClearSelection( master, sendEvent );
        }
    }
}
