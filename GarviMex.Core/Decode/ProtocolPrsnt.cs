using GarviMex.ComModel;

namespace GarviMex.Core.Decode
{
    /// <summary>
    /// Base of the decode presenters (one class per protocol): the decode settings of one decode
    /// channel, or, with <see cref="IsTrigger"/>, the decoder the serial trigger of the protocol
    /// uses. Setting a property tells the panels (<see cref="IView.UpdateView"/>) and raises
    /// PublisherChanged. The panels copy every public read/write property between presenters of
    /// the same protocol, so those properties are settings only.
    /// </summary>
    public abstract class ProtocolPrsnt : MulticastPrsnt<IProtocolView>, IProtocolPrsnt
    {
        /// <summary>The set of decode presenters this one belongs to (null: a presenter on its own).</summary>
        internal DecodePrsntSet Owner { get; set; }

        /// <summary>Set on the decoder the serial trigger uses (and by the panels on the channel decoder it mirrors).</summary>
        public bool IsTrigger { get; set; }

        /// <summary>The channels the decoder can take its signals from.</summary>
        public List<ChannelId> ActivedChannels { get; set; } = ChannelIdExt.GetAnalogs().Concat(ChannelIdExt.GetDigitals()).ToList();

        public abstract SerialProtocolType ProtocolType { get; }

        public IEnumerable<IProtocolPrsnt> GetChannlesDecodePrsnt() =>
            Owner?.GetChannelPrsnts() ?? Enumerable.Empty<IProtocolPrsnt>();

        public IProtocolPrsnt GetDecodePrsnt(ChannelId id) => Owner?.GetChannelPrsnt(id);

        /// <summary>
        /// The decoder the serial trigger of <paramref name="type"/> uses on <paramref name="dso"/>.
        /// </summary>
        public static IProtocolPrsnt GetTrigSerialDecodePrsnt(DsoPrsnt dso, SerialProtocolType type) =>
            dso == null ? null : DecodePrsntSet.Of(dso).GetTriggerDecodePrsnt(type);

        /// <summary>
        /// The decode presenter in use on the decode channel <paramref name="id"/> of <paramref name="dso"/>.
        /// </summary>
        public static IProtocolPrsnt GetCurrentChannelDecodePrsnt(ChannelId id, DsoPrsnt dso) =>
            dso == null ? null : DecodePrsntSet.Of(dso).GetChannelPrsnt(id);
    }

    /// <summary>
    /// Base of the serial-trigger presenters (one class per protocol). Setting a property tells the
    /// trigger panel and its condition pages and raises PublisherChanged.
    /// </summary>
    public abstract class TrigSerialPrsnt : MulticastPrsnt<ITriggerSerialView>, ITriggerPrsnt
    {
    }
}
