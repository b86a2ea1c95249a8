namespace GarviMex.UserControls
{
    /// <summary>
    /// A control whose value the front-panel knob can adjust while it is selected: the knob
    /// binding subscribes to the turn and push events and is told when the control lets go.
    /// </summary>
    public interface IKnob
    {
        /// <summary>Whether a knob turn adjusts this control.</summary>
        bool Adjustable { get; set; }

        /// <summary>Whether the knob adjusts in fine steps.</summary>
        bool FineEnable { get; set; }

        event Action<object, double> KnobMultiLeft;

        event Action<object, double> KnobMultiRight;

        event Action<object, double> PushMuti;

        event Action OnLostKnobEvent;
    }
}
