namespace GarviMex.Core.Model
{
    /// <summary>
    /// The over-voltage report of the input protection: which inputs saw too high a voltage.
    /// </summary>
    public class HardwareWarningEventMessageArgs : EventArgs
    {
        public bool Channel1 { get; set; }
        public bool Channel2 { get; set; }
        public bool Channel3 { get; set; }
        public bool Channel4 { get; set; }
        public bool ExtTrigger { get; set; }
    }

    /// <summary>A key of the front panel: its code and whether its lamp is lit.</summary>
    public interface IKeyData
    {
        int Code { get; }

        string Name { get; }

        bool LedOn { get; set; }
    }

    /// <summary>
    /// What differs between the product models in the program's front end: how a model answers a
    /// hardware warning, and its front-panel keys.
    /// </summary>
    public interface IPlatformUI
    {
        void HardwareWarningEventHandler(HardwareWarningEventMessageArgs args);

        void KeyboardInit(List<IKeyData> datas);
    }
}
