namespace GarviMex.U2.Figure.GPU
{
    /// <summary>
    /// Published on the event bus when a visual trigger area is double-clicked: the area's name
    /// (the trigger settings open on it).
    /// </summary>
    public class VisualTriggerPlotArgs : EventArgs
    {
        public string Name { get; set; }
    }
}
