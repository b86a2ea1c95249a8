using System;

namespace GarviMex.USBBridge;

/// <summary>
/// USBTMC message IDs the bridge relays: DEV_DEP_MSG_OUT carries a command to the instrument,
/// REQUEST_DEV_DEP_MSG_IN asks for its reply (and the reply, DEV_DEP_MSG_IN, has the same ID).
/// </summary>
internal enum MsgId : byte
{
    MsgOut = 1,
    MsgIn = 2,
}

/// <summary>
/// One USBTMC bulk packet: a 12-byte header (MsgID, bTag, bTagInverse, reserved, TransferSize
/// little-endian, bmTransferAttributes with the EOM bit, 3 reserved) followed by the payload.
/// </summary>
internal class TmcPacket
{
    private const int HeaderSize = 12;
    private readonly byte[] _raw;

    /// <summary>The bytes are copied, so the caller may reuse its buffer for the next transfer.</summary>
    public TmcPacket(byte[] raw)
    {
        _raw = raw == null ? new byte[0] : (byte[])raw.Clone();
        var payload = _raw.Length > HeaderSize ? (int)Math.Min(TransferSize, (uint)(_raw.Length - HeaderSize)) : 0;
        Datas = new byte[payload];
        Array.Copy(_raw, HeaderSize, Datas, 0, payload);
    }

    public MsgId MsgId => _raw.Length > 0 ? (MsgId)_raw[0] : 0;

    public byte TagId => _raw.Length > 1 ? _raw[1] : (byte)0;

    /// <summary>A whole header whose bTagInverse is the one's complement of bTag.</summary>
    public bool IsMsgValid => _raw.Length >= HeaderSize && (byte)(_raw[1] ^ _raw[2]) == 0xFF;

    public uint TransferSize => _raw.Length >= HeaderSize
        ? (uint)(_raw[4] | _raw[5] << 8 | _raw[6] << 16 | _raw[7] << 24)
        : 0;

    /// <summary>The EOM bit of bmTransferAttributes.</summary>
    public bool IsTheLastPacket => _raw.Length >= HeaderSize && (_raw[8] & 0x01) != 0;

    /// <summary>The payload after the header, at most TransferSize bytes.</summary>
    public byte[] Datas { get; }

    /// <summary>
    /// Builds the answer to this packet: the header with this packet's MsgID and bTag, TransferSize
    /// = len and the EOM bit from isLast, then the first len bytes of src, padded with zeros to a
    /// multiple of 4 bytes.
    /// </summary>
    public bool CreatSendBackDatas(byte[] src, int len, out byte[] pkt, bool isLast)
    {
        pkt = null;
        if (src == null || len < 0 || len > src.Length) return false;
        pkt = new byte[HeaderSize + (len + 3) / 4 * 4];
        pkt[0] = (byte)MsgId;
        pkt[1] = TagId;
        pkt[2] = (byte)~TagId;
        pkt[4] = (byte)len;
        pkt[5] = (byte)(len >> 8);
        pkt[6] = (byte)(len >> 16);
        pkt[7] = (byte)(len >> 24);
        pkt[8] = (byte)(isLast ? 0x01 : 0x00);
        Array.Copy(src, 0, pkt, HeaderSize, len);
        return true;
    }
}
