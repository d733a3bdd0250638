namespace ZedGraph
{
    /// <summary>
    /// A page hosted in the properties window (<see cref="frmProperties"/>): the window tells it
    /// of the selected curve, pane and control, and whether its edits apply at once.
    /// </summary>
    public interface IPropertiesPage
    {
        void SelectionChange(CurveItem pSelectedCurveItem);
        void ControlChange(ZedGraphControl pZedGraphControl);
        void PaneChange(GraphPane pSelectedPane);
        void DisplayControlButtons(bool pVisible);
        void SetAutoUpdate(bool pAutoUpdate);
        void InitializeProperties();
    }
}
