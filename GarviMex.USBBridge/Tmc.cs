/*
 * Defining DEBUG keeps the Debug.WriteLine calls below in the build. Tmc connects one USB device
 * to host callbacks. Open finds the device by friendly name and reads its version and abilities
 * over endpoint 0. It then starts ReadThread, which starts XferThread. XferThread keeps QUEUE_SIZE
 * overlapped bulk-in reads pending and turns each completed read into a TmcPacket in _tmcRecives.
 * ReadThread takes packets from that queue, passes MsgOut payloads to the ResponseWrite callback
 * and answers MsgIn packets with data from the GetSendPackage callback, in 248-byte pieces. The
 * _working and _updating flags end every loop, and the update methods move the device through its
 * boot modes to program firmware.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyUSB;

namespace GarviMex.USBBridge;

public class Tmc
{
    /// <summary>
    /// Number of bulk-in reads kept pending at once, and the number of slots XferData cycles
    /// through before it recomputes the transfer rate.
    /// </summary>
    private const int QUEUE_SIZE = 64;
    private const byte CyUsbDeviceMask = 0x01;
    private const byte TargetDevice = 0x00;
    /// <summary>
    /// In a USB setup packet's request type, 0x40 marks a vendor request and 0x80 the
    /// device-to-host direction; here they are set as separate endpoint 0 properties.
    /// </summary>
    private const byte ReqTypeVendor = 0x40;
    private const byte DirToDevice = 0x00;
    private const byte DirToHost = 0x80;

    private int _failures;
    private DateTime _lastReadTime;
    private CyUSBDevice _myDevice;
    private int _successes;
    /// <summary>
    /// Average bytes per millisecond since XferData started, rounded down to a multiple of 100.
    /// </summary>
    private long _xferRate;
    private byte[] _receiveBuffer = new byte[1024 * 1024];
    private CyControlEndPoint _curEndpt0;
    private CyBulkEndPoint _curEndptIn;
    private CyBulkEndPoint _curEndptOut;
    /// <summary>
    /// Counts packets ReadThread has taken from the queue; it is never reset.
    /// </summary>
    private uint _gotBuferCount;
    /// <summary>
    /// Counts the continuation pieces sent for the current split reply; reset when a new read
    /// request starts.
    /// </summary>
    private uint _requestBackCount;
    /// <summary>
    /// Each MsgIn payload is copied to the start of this buffer, clamped to the packet's data
    /// length.
    /// </summary>
    private byte[] _sendBuffer = new byte[1024 * 1024];
    /// <summary>
    /// The GetSendPackage callback is given a 1 MiB limit, so the replies it writes and the
    /// split-reply offsets stay within the first MiB of this 8 MiB buffer.
    /// </summary>
    private byte[] _getBackBuffer = new byte[1024 * 1024 * 8];
    /// <summary>
    /// Byte length of the reply being split, the upBack value from the first request.
    /// </summary>
    private uint _totalDataForReadRequest;
    /// <summary>
    /// Set from the TransferSize of the MsgIn packet that started a split reply; used as the end
    /// bound in the first continuation test.
    /// </summary>
    private uint _totalReadRequestCount;

    private USBDeviceList _usbDevices;
    /// <summary>
    /// Little-endian value the tick thread reads from the first four bytes of each endpoint 0 poll.
    /// </summary>
    private uint _usbOutSize;
    private Task _workTask;
    private Task _tickTask;

    /// <summary>
    /// True from Open's device scan until Close; the transfer, dispatch and tick loops run only
    /// while it is set.
    /// </summary>
    private bool _working;
    /// <summary>Endpoint 0 is set up by properties before each request, so one request at a time.</summary>
    private readonly object _endpt0Lock = new();
    public Action<Exception,string> HandleException;
    public static Tmc Default;
    /// <summary>
    /// Set by the update methods to end the session loops; Open clears it again.
    /// </summary>
    private bool _updating;
    /// <summary>
    /// Filled by the transfer thread and drained by ReadThread. Both lock it while using it.
    /// </summary>
    private Queue<TmcPacket> _tmcRecives = new();
    private ResponseWrite _responseWrite;
    private GetSendPackage _responseRead;
    private Version _version;
    /// <summary>
    /// Set only by RefreshDeviceTree, to the mode of the first matching device; a scan that matches
    /// nothing leaves the previous value.
    /// </summary>
    public UsbState UsbState;

    private Tmc()
    {
    }

    public int Failures => _failures;

    public int Successes => _successes;

    public long XferRate => _xferRate;

    public bool DeviceConnected => _myDevice != null;

    public FirmwareAbility FirmwareAbility { get; private set; }
    public FirmwareState FirmwareRunState { get; private set; }

    /// <summary>
    /// Creates the single instance the rest of the program reaches through Default; the constructor
    /// is private.
    /// </summary>
    public static void Init()
    {
        Default = new Tmc();
    }

    /// <summary>
    /// Returns false when a session is already running or no device is found. When the device has
    /// no bulk endpoints, or isUpdate is set, it returns true after the endpoint 0 queries and
    /// starts no loops.
    /// </summary>
    public bool UsbtmcBridge_Open(ResponseWrite responseWriteIn, GetSendPackage getSendPackageIn,
        GetBulkTransfer getBulkTransgerIn,
        bool isUpdate = false)
    {
        _curEndpt0 = null;
        _curEndptIn = null;
        _curEndptOut = null;

        // A new device list is built and its attach and remove handlers are subscribed before the
        // running-session check below.
        _usbDevices = new USBDeviceList(CyUsbDeviceMask);
        _usbDevices.DeviceRemoved += USBDevices_DeviceRemoved;
        _usbDevices.DeviceAttached += USBDevices_DeviceAttached;

        if (_workTask != null || _working) return false;
        _responseWrite = responseWriteIn;
        _responseRead = getSendPackageIn;
        // The working flag is set before the device scan, so the attach and remove handlers no
        // longer rescan on their own. If no device is found, the flag is cleared again and Open
        // returns false.
        _working = true;
        // Clears the flag that a previous firmware update left set, so the loops of this session
        // can run.
        _updating = false;
        RefreshDeviceTree();
        if (_myDevice == null)
        {
            _working = false;
            return false;
        }

        // Runs before any loop starts, so these endpoint 0 requests are made without _endpt0Lock.
        UsbtmcBridge_QueryVersion();
        if (_version != null && _version.IsValid)
            if (_version.IsNewestThanThis("1.0.2.0"))
                UsbtmcBridge_QueryAbility();

        if (_curEndptIn == null || _curEndptOut == null) return true;

        if (isUpdate) return true;

        Default._lastReadTime = DateTime.Now;
        // ReadThread starts XferThread itself, so this one task owns both the dispatch loop and
        // the transfer loop.
        _workTask = Task.Factory.StartNew(ReadThread);
        // The tick thread runs only when the queried abilities include SupportSetupHoldingHands;
        // with no ability data it is not started.
        if (FirmwareAbility != null && FirmwareAbility.Abilitys.Contains(GarviMex.USBBridge.FirmwareAbilitys.SupportSetupHoldingHands))
        {
            _tickTask = Task.Factory.StartNew(USBTickThread);
        }
        return true;
    }

    public bool UsbtmcBridge_Close()
    {
        // Clearing the flag stops both the dispatch loop and the transfer loop. Wait() then blocks
        // until ReadThread has returned, and ReadThread until the transfer thread has cancelled its
        // reads, so none is left on the pipe to take the packets of the next session.
        _working = false;
        _workTask?.Wait();
        _workTask = null;
        _curEndpt0 = null;
        _curEndptIn = null;
        _curEndptOut = null;
        _usbDevices = null;
        return true;
    }

    public void UsbtmcBridge_StartWork()
    {
        // Sends an 8-byte zero-filled vendor request with code 0xc1. It does nothing without a
        // device or endpoint 0. The lock keeps the tick thread from changing the endpoint's
        // properties between this setup and the Write.
        if (!DeviceConnected || _curEndpt0 == null) return;
        lock (_endpt0Lock)
        {
            _curEndpt0.Target = TargetDevice;
            _curEndpt0.ReqType = ReqTypeVendor;
            _curEndpt0.Direction = DirToDevice;
            _curEndpt0.ReqCode = 0xc1;
            _curEndpt0.Value = 0;
            _curEndpt0.Index = 0;
            var bytes = 8;
            var data = new byte[bytes];
            _curEndpt0.Write(ref data, ref bytes);
        }
    }

    /// <summary>
    /// Same as StartWork with request code 0xc0.
    /// </summary>
    public void UsbtmcBridge_StopWork()
    {
        if (!DeviceConnected || _curEndpt0 == null) return;
        lock (_endpt0Lock)
        {
            _curEndpt0.Target = TargetDevice;
            _curEndpt0.ReqType = ReqTypeVendor;
            _curEndpt0.Direction = DirToDevice;
            _curEndpt0.ReqCode = 0xc0;
            _curEndpt0.Value = 0;
            _curEndpt0.Index = 0;

            var bytes = 8;
            var data = new byte[bytes];
            _curEndpt0.Write(ref data, ref bytes);
        }
    }

    /// <summary>
    /// Rebuilds the device list and picks the first device, in list order, whose trimmed friendly
    /// name contains one of the two boot strings or whose name starts with the app prefix. It sets
    /// UsbState to match and takes that device's endpoints.
    /// </summary>
    private void RefreshDeviceTree()
    {
        CyUSBDevice tempFx3 = null;
        _usbDevices = new USBDeviceList(CyUsbDeviceMask);
        if (_usbDevices == null) return;

        lock (_usbDevices)
        {
            for (int i = 0; i < _usbDevices.Count; i++)
            {
                if (_usbDevices[i] is not CyUSBDevice cyUsbDevice) continue;

                // The boot checks come first for each device, so a boot loader or boot programmer
                // listed before an app device is the one chosen.
                if (cyUsbDevice.FriendlyName.Trim().Contains("USB BootLoader Device"))
                {
                    UsbState = UsbState.IsBootLoader;
                    tempFx3 = cyUsbDevice;
                    break;
                }
                else if (cyUsbDevice.FriendlyName.Trim().Contains("USB BootProgrammer Device"))
                {
                    UsbState = UsbState.IsBootProgrammer;
                    tempFx3 = cyUsbDevice;
                    break;
                }
                
                if (!cyUsbDevice.FriendlyName.StartsWith("GHzScope")) continue;
                UsbState = UsbState.IsApp;
                tempFx3 = cyUsbDevice;
                break;
            }

            // When nothing matches, the method returns here and keeps the old _myDevice, endpoints
            // and UsbState. This is why the update wait loops see the old mode until the new one
            // appears.
            if (tempFx3 == null) return;
            _curEndpt0 = tempFx3.ControlEndPt;
            _curEndptIn = tempFx3.BulkInEndPt;
            // Bulk transfers time out after 50 ms.
            if (_curEndptIn != null) _curEndptIn.TimeOut = 50;
            _curEndptOut = tempFx3.BulkOutEndPt;
            if (_curEndptOut != null) _curEndptOut.TimeOut = 50;

            // A device counts as connected only when it has a control endpoint; otherwise
            // _myDevice is cleared and DeviceConnected becomes false.
            if (_curEndpt0 != null)
            {
                _myDevice = tempFx3;
            }
            else
                _myDevice = null;
        }
    }

    private bool TransferCheck()
    {
        if (!DeviceConnected) return false;
        return true;
    }

    /// <summary>
    /// Polls endpoint 0 with vendor request 0xff about every millisecond until an update starts,
    /// the session closes, or a device removal clears endpoint 0.
    /// </summary>
    private void USBTickThread()
    {
        if (!DeviceConnected)
        {
            Console.WriteLine($"启动进程失败...{DeviceConnected}");
            return;
        }
        while (!_updating && _working && _curEndpt0 != null)
        {
            var bytes = 8;
            var data = new byte[bytes];
            lock (_endpt0Lock)
            {
                _curEndpt0.Target = TargetDevice;
                _curEndpt0.ReqType = ReqTypeVendor;
                _curEndpt0.Direction = DirToDevice;
                _curEndpt0.ReqCode = 0xff;
                _curEndpt0.Value = 0;
                _curEndpt0.Index = 0;
                _curEndpt0.Read(ref data, ref bytes);
            }
            // Bytes 0 to 3 form a little-endian value; for example 0x10, 0x02, 0x00, 0x00 gives
            // 0x0210 = 528. The other four bytes are ignored.
            _usbOutSize = data[0];
            _usbOutSize += ((uint)data[1]) << 8;
            _usbOutSize += ((uint)data[2]) << 16;
            _usbOutSize += ((uint)data[3]) << 24;
            Thread.Sleep(1);
        }
    }

    /// <summary>
    /// Writes the whole reply synchronously on the bulk-out endpoint. size is passed by ref, so the
    /// logged size is the value the call leaves in it.
    /// </summary>
    private void SendBackData(byte[] backMsg, int size, int tagId, MsgId msgId)
    {
        _curEndptOut.XferData(ref backMsg, ref size);
        Console.WriteLine(
            $"Time:{DateTime.Now}, [IN] TAGID:0x{tagId:X2} , MSGID:0x{(byte)msgId:X2} ,Back DataSize:{size}");
    }

    /// <summary>
    /// Dispatch loop: takes one packet per pass and acts on its MsgId. It waits for the transfer
    /// thread before returning.
    /// </summary>
    private void ReadThread()
    {
        var dataThread = new Thread(XferThread)
        {
            IsBackground = true,
            Priority = ThreadPriority.Highest
        };
        // The transfer thread starts before the endpoint check below, so it is already running if
        // that check returns early.
        dataThread.Start();

        var len = 1024;

        if (_myDevice == null || _curEndptOut == null)
        {
            Console.WriteLine("ReadThread 启动进程失败... ");
            return;
        }

        _curEndptOut.TimeOut = 50;
        while (!_updating && _working)
        {
            // Sleeps before each pass even when packets are waiting, so the loop handles at most
            // one packet per sleep.
            Thread.Sleep(1);
            TmcPacket package;
            lock (_tmcRecives)
            {
                if (_tmcRecives.Count <= 0) continue;
                _gotBuferCount++;
                package = _tmcRecives.Dequeue();
            }
            // Packets that fail validation or carry no data are dropped without a reply.
            if (!package.IsMsgValid || package.TransferSize == 0) continue;
            switch (package.MsgId)
            {
                case MsgId.MsgOut:
                    if (_responseWrite == null) break;
                    // A host write discards any split reply still pending. This is the only place
                    // _waitForReadRequest is cleared.
                    _waitForReadRequest = false;
                    _nextIdForReadRequest = 0;
                    // TransferSize is never zero here, so len is always the transfer size clamped
                    // to the data array's length.
                    if (package.TransferSize != 0) len = package.TransferSize > package.Datas.Length ? package.Datas.Length : (int)package.TransferSize;
                    // The array stays pinned only while the callback runs, so the callback must
                    // not keep the pointer.
                    var pinData = GCHandle.Alloc(package.Datas, GCHandleType.Pinned);
                    try
                    {
                        _responseWrite.Invoke(BytesToIntptr(package.Datas), len);
                    }
                    finally
                    {
                        pinData.Free();
                    }
                    Console.WriteLine(
                        $"Time:{DateTime.Now}, [OUT] TAGID:0x{package.TagId:X2} , MSGID:0x{(byte)package.MsgId:X2} ,DataSize:{package.TransferSize}");
                    break;
                case MsgId.MsgIn:
                    if (_responseRead == null) break;
                    // Starts as the packet's own flag. The callback may change it through its ref
                    // parameter, and only the single-piece reply uses it.
                    var isLast = package.IsTheLastPacket;
                    {
                        // 把接收到的数据放入发送缓存
                        var iLen = package.TransferSize > package.Datas.Length
                            ? package.Datas.Length
                            : (int)package.TransferSize;
                        Buffer.BlockCopy(package.Datas, 0, _sendBuffer, 0, iLen);
                    }
                    // 处理上次传输未完的数据
                    if (_waitForReadRequest == false)
                    {
                        _nextIdForReadRequest = 0;
                        _totalReadRequestCount = 0;
                        _requestBackCount = 0;
                        // Called only at the start of a read request. The host writes up to 1 MiB
                        // into _getBackBuffer and returns the byte count. A zero return skips only
                        // this request.
                        int upBack;
                        var pinBack = GCHandle.Alloc(_getBackBuffer, GCHandleType.Pinned);
                        try
                        {
                            upBack = _responseRead.Invoke(BytesToIntptr(_getBackBuffer), ref isLast, 1024 * 1024);
                        }
                        finally
                        {
                            pinBack.Free();
                        }
                        if (upBack == 0) break;
                        // The reply is split when it is larger than 248 bytes. For example, a
                        // 1000-byte reply goes out as 248 bytes now and the rest on later requests.
                        var bMutilSend = upBack > 248;
                        if (bMutilSend)
                        {
                            // 需要分包发送
                            const uint mutilSendMaxCount = 248;
                            // 这是通知设备总共需要发送的请求个数
                            _totalReadRequestCount = package.TransferSize;
                            byte[] backMsg;
                            // 创建包
                            if (!package.CreatSendBackDatas(_getBackBuffer, (int)mutilSendMaxCount, out backMsg, false))
                                return;
                            // 检查包的长度
                            if (backMsg == null) return;
                            SendBackData(backMsg, backMsg.Length, package.TagId, package.MsgId);
                            Debug.WriteLine(
                                $"L938:len:{backMsg.Length} ,TotalUpBack:{upBack},TotalReadRequestCount:{_totalReadRequestCount}");
                            // _nextIdForReadRequest 下次从此处开始发送
                            _nextIdForReadRequest = mutilSendMaxCount;
                            _waitForReadRequest = true;
                            _totalDataForReadRequest = (uint)upBack;
                        }
                        else
                        {
                            if (!package.CreatSendBackDatas(_getBackBuffer, upBack, out var backMsg, isLast))
                                return;
                            if (backMsg == null) return;
                            SendBackData(backMsg, backMsg.Length, package.TagId, package.MsgId);
                        }

                        break;
                    }

                    // 上次传输剩余部分传输
                    uint needSendCount = 0;
                    // 最大化传输数量
                    const uint maxTranferCount = 248;
                    // 传输标志位
                    var isLastPackaged = false;
                    // 分包发送请求
                    if (_totalReadRequestCount - (_nextIdForReadRequest - 1) < maxTranferCount)
                    {
                        //需要传输的数据
                        needSendCount = _totalReadRequestCount - _nextIdForReadRequest;
                        // The first test compares against _totalReadRequestCount, the second
                        // against _totalDataForReadRequest. The arithmetic is unsigned, so when
                        // the first difference would be negative it wraps to a large value and the
                        // test fails.
                        isLastPackaged = true;
                    }
                    else if (_totalDataForReadRequest > _nextIdForReadRequest + maxTranferCount - 1)
                    {
                        //需要传输的数据
                        needSendCount = maxTranferCount;
                    }
                    else
                    {
                        needSendCount = (_totalDataForReadRequest - _nextIdForReadRequest);
                        isLastPackaged = true;
                    }

                    // Example, with reply length 1000 and a first-request TransferSize of 1000.
                    // After the first 248 bytes, requests send 248 (offset 248 to 496), 248 (to
                    // 744) and 248 (to 992), and the fourth sends the last 8, flagged last. A
                    // later MsgIn with nothing left gets zero here, which ends ReadThread.
                    if (needSendCount == 0) return;
                    // Copies the piece out of _getBackBuffer starting at the current offset.
                    var tempDatas = new byte[needSendCount];
                    for (uint i = 0; i < needSendCount; i++)
                        tempDatas[i] = _getBackBuffer[_nextIdForReadRequest + i];
                    byte[] needSendDatas;
                    if (!package.CreatSendBackDatas(tempDatas, (int)needSendCount, out needSendDatas,
                            isLastPackaged)) return;
                    if (needSendDatas == null) return;
                    _requestBackCount++;
                    Debug.WriteLine($"L1002:len:{needSendDatas.Length} ,NeedSendCount:{needSendCount},Total:{_totalDataForReadRequest}");
                    Debug.WriteLine($"L1003:_isLast:{isLastPackaged} ,RequestBackCount:{_requestBackCount}");
                    SendBackData(needSendDatas, needSendDatas.Length, package.TagId, package.MsgId);
                    Debug.WriteLine("L1004:Transfer Done");
                    // Moves the offset forward; the waiting state stays set even after the last
                    // piece.
                    _nextIdForReadRequest += needSendCount;

                    break;
            }
        }
        // The transfer loop checks the same two flags as this loop, so it ends soon after this one
        // and the join returns.
        dataThread.Join();
    }

    /// <summary>
    /// Returns the address of element 0. The array is not pinned here, so callers pin it for the
    /// duration of the callback.
    /// </summary>
    private static IntPtr BytesToIntptr(byte[] array)
    {
        return Marshal.UnsafeAddrOfPinnedArrayElement(array, 0);
    }

    /// <summary>
    /// When any PnP Device has been attached to the USB
    /// </summary>
    private void USBDevices_DeviceAttached(object sender, EventArgs e)
    {
        // Rescans only when no session is running; during a session the endpoints taken at Open
        // stay in use.
        Console.WriteLine("设备插入\n");
        if (!_working) RefreshDeviceTree();
    }

    private void USBDevices_DeviceRemoved(object sender, EventArgs e)
    {
        // Clears the endpoints on any removal but leaves _myDevice, so DeviceConnected stays true.
        // The tick loop stops on the null endpoint 0, and the transfer loop returns at its next
        // null check.
        _curEndpt0 = null;
        _curEndptIn = null;
        _curEndptOut = null;
        if (!_working) RefreshDeviceTree();
        Console.WriteLine("设备拔出\n");
    }

    public void XferThread()
    {
        // Entry point of the high-priority background transfer thread: sets up the read slots and
        // runs the loop until the session flags end it.
        var cBufs = new byte[QUEUE_SIZE][];
        var xBufs = new byte[QUEUE_SIZE][];
        var oLaps = new byte[QUEUE_SIZE][];
        var pktsInfo = new ISO_PKT_INFO[QUEUE_SIZE][];

        GCHandle hnd = GCHandle.Alloc(cBufs[0], GCHandleType.Pinned);
        GCHandle xHnd = GCHandle.Alloc(xBufs[0], GCHandleType.Pinned);
        GCHandle pktsHnd = GCHandle.Alloc(pktsInfo[0], GCHandleType.Pinned);
        GCHandle oHnd = GCHandle.Alloc(oLaps[0], GCHandleType.Pinned);
        try
        {
            LockNLoad(cBufs, xBufs, oLaps, pktsInfo);
        }
        catch (NullReferenceException exc)
        {
            // Only a NullReferenceException is caught, for example when a device removal clears
            // _curEndptIn mid-loop. It is logged and passed to HandleException if one is set, and
            // then the thread ends.
            var stackTrace = exc.StackTrace;
            Debug.WriteLine($"Error:{exc.GetBaseException()},{stackTrace}");
            HandleException?.Invoke(exc,stackTrace);

        }

        // clean up our pinned memory handles
        hnd.Free();
        xHnd.Free();
        pktsHnd.Free();
        oHnd.Free();
    }

    /// <summary>
    /// Prepares QUEUE_SIZE read slots, each with a command buffer, a data buffer of one max packet
    /// and an OVERLAPPED block with its own event. All are pinned because the driver writes into
    /// them while reads are pending. After XferData returns, the events are closed and the pins are
    /// freed.
    /// </summary>
    public unsafe void LockNLoad(byte[][] cBufs, byte[][] xBufs, byte[][] oLaps, ISO_PKT_INFO[][] pktsInfo)
    {
        var i = 0;
        var j = i;
        var cmdHandle = new GCHandle[QUEUE_SIZE];
        var xHandle = new GCHandle[QUEUE_SIZE];
        var pktsHandle = new GCHandle[QUEUE_SIZE];
        var overlapHandle = new GCHandle[QUEUE_SIZE];

        for (; i < QUEUE_SIZE; i++)
        {
            // QUEUE element byte array is containing control and data (no inheritance only indexing!)
            // Endpoint read requests Size should be a multiple of the Max packet size of the endpoint
            cBufs[i] = new byte[38 + (_curEndptIn.XferMode == XMODE.BUFFERED ? _curEndptIn.MaxPktSize : 0)];

            // The transfer buffer is passed in separately and as pinned memory
            // cannot be garbage collected!
            xBufs[i] = new byte[_curEndptIn.MaxPktSize];
            // The overlap buffer is the larger of the library's signal allocation size and the
            // native OVERLAPPED size, so either fits.
            var maxOverlapSize = Math.Max(CyConst.OverlapSignalAllocSize, sizeof(OVERLAPPED));
            oLaps[i] = new byte[maxOverlapSize];

            cmdHandle[i] = GCHandle.Alloc(cBufs[i], GCHandleType.Pinned);
            xHandle[i] = GCHandle.Alloc(xBufs[i], GCHandleType.Pinned);
            pktsHandle[i] = GCHandle.Alloc(pktsInfo[i], GCHandleType.Pinned);
            overlapHandle[i] = GCHandle.Alloc(oLaps[i], GCHandleType.Pinned);
            // The OVERLAPPED is copied out of the pinned buffer, given a new event, and copied
            // back. CreateEvent with zero arguments makes an auto-reset, initially unsignalled
            // event.
            var overlapVal = new OVERLAPPED();
            overlapVal =
                (OVERLAPPED)Marshal.PtrToStructure(overlapHandle[i].AddrOfPinnedObject(), typeof(OVERLAPPED));
            overlapVal.hEvent = PInvoke.CreateEvent(0, 0, 0, 0);
            Marshal.StructureToPtr(overlapVal, overlapHandle[i].AddrOfPinnedObject(), true);
            var cmdSizeRequest = _curEndptIn.MaxPktSize;

            // A slot whose read fails to start is counted, but XferData resets the failure count
            // when it begins.
            if (_curEndptIn.BeginDataXfer(ref cBufs[i], ref xBufs[i], ref cmdSizeRequest, ref oLaps[i]) == false)
                _failures++;
        }
        XferData(cBufs, xBufs, oLaps, pktsInfo, overlapHandle);
        for (j = 0; j < QUEUE_SIZE; j++)
        {
            var ol = new OVERLAPPED();
            ol = (OVERLAPPED)Marshal.PtrToStructure(overlapHandle[j].AddrOfPinnedObject(), typeof(OVERLAPPED));
            PInvoke.CloseHandle(ol.hEvent);
            cmdHandle[j].Free();
            xHandle[j].Free();
            pktsHandle[j].Free();
            overlapHandle[j].Free();
            cBufs[j] = null;
            xBufs[j] = null;
            oLaps[j] = null;
        }

        GC.Collect();
    }

    /// <summary>
    /// Waits on the slots in ring order. Each finished read is queued as a packet, and the slot is
    /// re-armed at once with a new read of MaxPktSize bytes.
    /// </summary>
    public void XferData(byte[][] cBufs, byte[][] xBufs, byte[][] oLaps, ISO_PKT_INFO[][] pktsInfo,
        GCHandle[] handleOverlap)
    {
        var k = 0;
        var len = 0;
        // The counters and rate start again for each session; totalBytes and baseTime are not
        // reset inside the loop, so the rate is an average over the whole session.
        _successes = 0;
        _failures = 0;
        _xferRate = 0;
        double totalBytes = 0;
        var baseTime = DateTime.Now;
        long loopCount = 0;
        var overLap = new OVERLAPPED();
        while (_working && !_updating)
        {
            loopCount++;
            overLap = (OVERLAPPED)Marshal.PtrToStructure(handleOverlap[k].AddrOfPinnedObject(), typeof(OVERLAPPED));
            // If the read does not finish within 500 ms, Abort cancels the endpoint's pending
            // reads and the code waits up to 500 ms more for this slot's event. FinishDataXfer
            // then reports the cancelled read.
            if (!_curEndptIn.WaitForXfer(overLap.hEvent, 500))
            {
                if (_curEndptIn == null) return;
                _curEndptIn?.Abort();
                PInvoke.WaitForSingleObject(overLap.hEvent, 500);
            }

            if (_curEndptIn.FinishDataXfer(ref cBufs[k], ref xBufs[k], ref len, ref oLaps[k]))
            {
                totalBytes += len;
                _successes++;
                // The packet is built from xBufs[k], the same array the re-arm below hands back to
                // the driver.
                lock (_tmcRecives) _tmcRecives.Enqueue(new TmcPacket(xBufs[k]));
            }
            else
            {
                _failures++;
            }

            if (_curEndptIn == null) return;

            len = _curEndptIn.MaxPktSize;
            if (_curEndptIn.BeginDataXfer(ref cBufs[k], ref xBufs[k], ref len, ref oLaps[k]) == false) _failures++;

            k++;
            // Example: 2,468,000 bytes over 1000 ms gives 2468, which is stored as 2400.
            if (k == QUEUE_SIZE)
            {
                k = 0;
                var timeSpan = DateTime.Now - baseTime;
                _xferRate = (long)(totalBytes / timeSpan.TotalMilliseconds);
                _xferRate = (_xferRate / 100) * 100;
            }

            Thread.Sleep(0);
        }

        // Cancels the reads still pending, so none stays on the pipe after the session.
        _curEndptIn?.Abort();
    }

    private void UsbtmcBridge_QueryAbility()
    {
        if (UsbState != UsbState.IsApp || _curEndpt0 == null) return;
        if(!_version.IsValid || !_version.IsNewestThanThis("1.0.2.0"))
            return;
        _curEndpt0.Target = TargetDevice;
        _curEndpt0.ReqType = ReqTypeVendor;
        _curEndpt0.Direction = DirToHost;
        _curEndpt0.ReqCode = 0xda;
        _curEndpt0.Value = 0;
        _curEndpt0.Index = 0;
        var bytes = 4;
        var data = new byte[bytes];
        _curEndpt0.XferData(ref data, ref bytes);
        var retVal = (uint)(data[3] << 24) + (uint)(data[2] << 16) + (uint)(data[1] << 8) + data[0];
        FirmwareAbility = new FirmwareAbility(retVal);
    }
    private void UsbtmcBridge_QueryRunState()
    {
        if (UsbState != UsbState.IsApp || _curEndpt0 == null) return;
        if(!_version.IsValid || _version.IsNewestThanThis("1.0.2.0"))
            return;
        _curEndpt0.Target = TargetDevice;
        _curEndpt0.ReqType = ReqTypeVendor;
        _curEndpt0.Direction = DirToHost;
        _curEndpt0.ReqCode = 0xd9;
        _curEndpt0.Value = 0;
        _curEndpt0.Index = 0;
        var bytes = 4;
        var data = new byte[bytes];
        _curEndpt0.XferData(ref data, ref bytes);
        var retVal = (uint)(data[3] << 24) + (uint)(data[2] << 16) + (uint)(data[1] << 8) + data[0];
        FirmwareRunState = new FirmwareState(retVal);
    }

    #region 自定义函数

    private bool UsbtmcBridge_AbilityFuncCheck()
    {
        if (UsbState != UsbState.IsApp || _curEndptIn == null)return false;
        if(!_version.IsValid|| _version.IsNewestThanThis("1.0.2.0"))
            return false;
        return true;
    }

    private void UsbtmcBridge_BulkClear()
    {
        if (!UsbtmcBridge_AbilityFuncCheck()) return;
        if (_curEndptIn != null && _curEndptIn != null)
        {
        }
    }

    /// <summary>
    /// Returns -1 when AbilityFuncCheck fails; otherwise reads two bytes little-endian, so 0x00,
    /// 0x02 gives 512.
    /// </summary>
    private int UsbtmcBridge_QueryPackLen()
    {
        if (!UsbtmcBridge_AbilityFuncCheck()) return -1;
        _curEndpt0.Target = TargetDevice;
        _curEndpt0.ReqType = ReqTypeVendor;
        _curEndpt0.Direction = DirToHost;
        _curEndpt0.ReqCode = 0x20;
        _curEndpt0.Value = 0;
        _curEndpt0.Index = 0;
        var bytes = 2;
        var data = new byte[bytes];
        _curEndpt0.XferData(ref data, ref bytes);
        return (data[1] << 8) + data[0];
    }

    /// <summary>
    /// Reads 24 bytes with request 0xba and builds the Version from all of them as ASCII, whatever
    /// the device actually filled.
    /// </summary>
    private void UsbtmcBridge_QueryVersion()
    {
        if (!DeviceConnected || _curEndpt0 == null) return;
        _curEndpt0.Target = TargetDevice;
        _curEndpt0.ReqType = ReqTypeVendor;
        _curEndpt0.Direction = DirToHost;
        _curEndpt0.ReqCode = 0xba;
        _curEndpt0.Value = 0;
        _curEndpt0.Index = 0;
        var bytes = 24;
        var data = new byte[bytes];
        _curEndpt0.XferData(ref data, ref bytes);
        _version =new Version(Encoding.ASCII.GetString(data));
    }

    /// <summary>
    ///     获取当前USB桥的版本
    /// </summary>
    /// <returns></returns>
    public string UsbtmcBridge_GetVersion()
    {
        // Callers get the string "NULL" when no device or version is known.
        if (_myDevice == null || _version == null)
            return "NULL";
        return _version.VersionStr;
    }

    #endregion

    #region FmUpdate

    /// <summary>
    ///     执行升级工作
    /// </summary>
    /// <param name="imageDatas"></param>
    /// <param name="isCrossUpdate">是否为系统内部升级</param>
    /// <param name="result"></param>
    /// <returns></returns>
    private bool DoUpdateWork(List<byte> imageDatas, bool isCrossUpdate, out string result)
    {
        // Finds the device to program and downloads the image to its I2C EEPROM. For a cross
        // update, the download is bracketed by vendor requests 0xa1 and 0xaf.
        var count = 20;
        CyFX3Device fx = null;
        var findDevice = false;
        // The counter is decremented before the check, so the scan runs 19 times, one second
        // apart, before giving up. A match needs an FX3 device whose name ends with the boot
        // programmer string and whose product ID is 0x4720.
        if (!isCrossUpdate)
        {
            while (!findDevice)
            {
                RefreshDeviceTree();
                Thread.Sleep(1000);
                count--;
                if (count == 0)
                {
                    result = "BootProgrammerDeviceNotFound";
                    return false;
                }

                for (var i = 0; i < _usbDevices.Count; i++)
                {
                    fx = _usbDevices[i] as CyFX3Device;
                    if (fx == null) continue;
                    if (!fx.FriendlyName.EndsWith("USB BootProgrammer Device")) continue;
                    if (fx.ProductID != 0x4720) continue;
                    result = "BootProgrammerDeviceFound";
                    findDevice = true;
                    break;
                }
            }
        }
        else
        {
            // The cross path uses the first listed device and needs UsbState to be app mode.
            if (_usbDevices.Count < 1 || UsbState != UsbState.IsApp)
            {
                result = "更新失败,找不到内部APP";
                return false;
            }
            fx = _usbDevices[0] as CyFX3Device;
            if (fx == null)
            {
                result = "fx3 is null";
                return false;
            }

            var bytes = 8;
            var data = new byte[8];
            // Value and Index are not set, so these requests carry whatever the previous request
            // on this endpoint left.
            fx.ControlEndPt.Target = TargetDevice;
            fx.ControlEndPt.ReqType = ReqTypeVendor;
            fx.ControlEndPt.ReqCode = 0xa1;
            fx.ControlEndPt.Direction = DirToHost;
            var xOk = fx.ControlEndPt.XferData(ref data, ref bytes);
            if (!xOk)
            {
                result = "L125更新失败,ControlEndPt Failed";
                return false;
            }
        }

        // Polls UsbState every 500 ms with no time limit; this method does not rescan inside the
        // loop.
        while (!isCrossUpdate && !(UsbState == UsbState.IsBootProgrammer))
        {
            Debug.WriteLine("Flash_L133");
            Thread.Sleep(500);
        }

        var fwStatus = fx.DownloadFw(imageDatas, FX3_FWDWNLOAD_MEDIA_TYPE.I2CE2PROM,
            isCrossUpdate);
        var ret = false;
        if (fwStatus == FX3_FWDWNLOAD_ERROR_CODE.SUCCESS)
        {
            result = "OK";
            ret = true;
        }
        else
        {
            result = "Programming of I2C EEPROM " + fx.GetFwErrorString(fwStatus);
        }

        // A non-cross update returns the download result here, with no closing request.
        if (!isCrossUpdate) return ret;
        {
            var bytes = 8;
            var data = new byte[8];
            fx.ControlEndPt.Target = TargetDevice;
            fx.ControlEndPt.ReqType = ReqTypeVendor;
            fx.ControlEndPt.ReqCode = 0xaf;
            fx.ControlEndPt.Direction = DirToHost;
            var okRet = fx.ControlEndPt.XferData(ref data, ref bytes);
            if (okRet) return ret;
            result = "L159更新失败,ControlEndPt Failed";
            return false;
        }
    }

    /// <summary>
    ///     执行升级工作
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="isCrossUpdate">是否为系统内部升级</param>
    /// <param name="result"></param>
    /// <returns></returns>
    private bool DoUpdateWork(string filePath, bool isCrossUpdate, out string result)
    {
        // File-based form of the EEPROM update. It makes up to 29 passes, one second apart,
        // rescanning and looking for a device whose name contains findDeviceName.
        var count = 30;
        CyFX3Device fx = null;
        var findDeviceName = isCrossUpdate ? "USB-TMC" : "GHzGarviMex USB BootProgrammer Device";
        while (true)
        {
            Thread.Sleep(1000);
            RefreshDeviceTree();
            var btl = _usbDevices;
            count--;
            if (count == 0)
            {
                result = isCrossUpdate ? "DeviceNotFound" : "BootProgrammerDeviceNotFound";
                return false;
            }

            fx = null;
            // After a successful scan _myDevice is set, so the device chosen by RefreshDeviceTree
            // is used directly; the cast throws if it is not an FX3 device.
            if (_myDevice != null)
            {
                fx = (CyFX3Device)_myDevice;
            }
            else
            {
                for (var i = 0; i < btl.Count; i++)
                {
                    fx = btl[i] as CyFX3Device;
                    if (fx != null && fx.FriendlyName.Contains("USB-Serial"))
                    {
                        fx = null;
                        continue;
                    }

                    if (fx == null || !fx.FriendlyName.Contains(findDeviceName)) continue;
                    if (fx.ProductID != 0x4720) continue;
                    result = isCrossUpdate ? "DeviceNotFound" : "BootProgrammerDeviceNotFound";
                    fx = null;
                    break;
                }
            }

            // The search ends only when the chosen device's name contains the sought name.
            if (fx != null)
                if (fx.FriendlyName.Contains(findDeviceName))
                    break;
        }
        if (fx == null)
        {
            result = "L216 更新失败,Device Not Found ";
            return false;
        }
        //system update progrom
        if (isCrossUpdate)
        {
            var bytes = 8;
            var data = new byte[8];
            fx.ControlEndPt.Target = TargetDevice;
            fx.ControlEndPt.ReqType = ReqTypeVendor;
            fx.ControlEndPt.ReqCode = 0xa1;
            fx.ControlEndPt.Direction = DirToHost;
            var okRet = fx.ControlEndPt.XferData(ref data, ref bytes);
            if (!okRet)
            {
                result = "L231 更新失败,ControlEndPt Failed";
                return false;
            }
        }
        // The cross path sends 0xa1 before and 0xaf after this download, the same as the
        // list-based form.
        var fwStatus = fx.DownloadFw(filePath, FX3_FWDWNLOAD_MEDIA_TYPE.I2CE2PROM, isCrossUpdate);

        var ret = false;
        if (fwStatus == FX3_FWDWNLOAD_ERROR_CODE.SUCCESS)
        {
            result = "OK";
            ret = true;
        }
        else
            result = "Programming of I2C EEPROM " + fx.GetFwErrorString(fwStatus);

        if (!isCrossUpdate) return ret;
        {
            var bytes = 8;
            var data = new byte[8];
            fx.ControlEndPt.Target = TargetDevice;
            fx.ControlEndPt.ReqType = ReqTypeVendor;
            fx.ControlEndPt.ReqCode = 0xaf;
            fx.ControlEndPt.Direction = DirToHost;
            var okRet = fx.ControlEndPt.XferData(ref data, ref bytes);
            if (okRet) return ret;
            result = "L244更新失败,ControlEndPt Failed";
            return false;
        }
    }

    /// <summary>
    ///     初始化升级过程
    /// </summary>
    /// <param name="defaultImgPath"></param>
    /// <param name="images"></param>
    /// <param name="isCrossUpdate"></param>
    /// <param name="msg"></param>
    public bool StartUpdateImage(string defaultImgPath, List<byte> images, bool isCrossUpdate, out string msg)
    {
        // Runs a full update from the image bytes: stops the session loops, switches the device to
        // its boot loader (unless cross), loads defaultImgPath to RAM, programs the EEPROM, sends
        // 0xe0 and waits up to 30 s for app mode.
        if (images == null||images.Count==0)
        {
            msg = "固件数据为空";
            return false;
        }

        var fx = (CyFX3Device)_myDevice;
        if (fx == null)
        {
            msg = "找不到设备";
            return false;
        }
        // The update ends the session's loops; the tick thread's polls of endpoint 0 end before
        // the update's own requests are set up on it, and the transfer thread has cancelled its
        // reads and closed their events before the device restarts (and signals the reads it holds).
        _updating = true;
        _tickTask?.Wait();
        _workTask?.Wait();
        
        // 如果不是跨平台更新，则进入到bootLoader中，更新完全部后在进入到执行实体
        if (UsbState == UsbState.IsApp)
        {
            if (!isCrossUpdate)
            {
                var baseTime = DateTime.Now;

                var ep = fx.ControlEndPt;
                if (ep != null)
                {
                    ep.Target = TargetDevice;
                    ep.ReqType = ReqTypeVendor;
                    ep.ReqCode = 0xbc;
                    ep.Value = 0x2;
                    ep.Index = 0;

                    var cmdSize = 8;
                    var cmd = new byte[cmdSize];
                    ep.Write(ref cmd, ref cmdSize);
                    Thread.Sleep(1000);
                    // Rescans every 500 ms for up to 60 s. UsbState stays IsApp until the boot
                    // loader device is found, because a scan that matches nothing keeps the old
                    // state.
                    while (DateTime.Now - baseTime < TimeSpan.FromSeconds(60))
                    {
                        RefreshDeviceTree();
                        if (UsbState == UsbState.IsBootLoader) break;
                        Thread.Sleep(500);
                    }
                }

                if (UsbState != UsbState.IsBootLoader)
                {
                    msg = "设备需要重启-not in bootLoader";
                    return false;
                }
            }
            else
            {
                var ep = fx.ControlEndPt;
                if (ep != null)
                {
                    ep.Target = TargetDevice;
                    ep.ReqType = ReqTypeVendor;
                    ep.ReqCode = 0xc3;
                    ep.Value = 0x2;
                    ep.Index = 0;
                    ep.Direction = DirToHost;
                    var cmdSize = 8;
                    var cmd = new byte[cmdSize];
                    ep.Write(ref cmd, ref cmdSize);
                    Thread.Sleep(50);
                }
            }
        }

        // RefreshDeviceTree has replaced _myDevice with the boot loader device, so the RAM image
        // goes to that device.
        if (!isCrossUpdate)
        {
            fx = (CyFX3Device)_myDevice;
            var bootRet = fx.DownloadFw(defaultImgPath, FX3_FWDWNLOAD_MEDIA_TYPE.RAM, false);
            // Only the FAILURE code stops the update; any other non-success code goes on to
            // DoUpdateWork after the 5 s wait.
            if (bootRet == FX3_FWDWNLOAD_ERROR_CODE.FAILURE)
            {
                msg = $"L335更新失败,code:{bootRet}";
                return false;
            }
            Thread.Sleep(5000);
        }

        var ret = DoUpdateWork(images, isCrossUpdate, out msg);
        if(!ret) return false;
        fx = (CyFX3Device)_myDevice;
        // The restart request 0xe0 goes to whatever device the last scan selected.
        var ep2 = fx.ControlEndPt;
        if (ep2 != null)
        {
            ep2.Target = TargetDevice;
            ep2.ReqType = ReqTypeVendor;
            ep2.ReqCode = 0xe0;
            ep2.Value = 0x2;
            ep2.Index = 0;
            var cmdSize = 8;
            var cmd = new byte[cmdSize];
            ep2.Write(ref cmd, ref cmdSize);
        }

        var baseTime2 = DateTime.Now;
        // Rescans each second for up to 30 s, and succeeds only once an app-mode device is found.
        while (DateTime.Now - baseTime2 < TimeSpan.FromSeconds(30))
        {
            RefreshDeviceTree();
            if (UsbState == UsbState.IsApp) break;
            Thread.Sleep(1000);
        }

        if(UsbState == UsbState.IsApp)
            return true;
        msg = "L370更新失败,code:USB内APP更新后未启动";
        return false;
    }

    /// <summary>
    ///     初始化升级过程
    /// </summary>
    /// <param name="defaultImgPath"></param>
    /// <param name="filePath"></param>
    /// <param name="isCrossUpdate"></param>
    /// <param name="getResult"></param>
    public void StartUpdateImage(string defaultImgPath, string filePath,  bool isCrossUpdate,
        Action<bool, string> getResult)
    {
        // The single | evaluates both File.Exists calls; a missing file in either path fails the
        // call.
        if (!File.Exists(filePath) | !File.Exists(defaultImgPath))
        {
            getResult?.Invoke(false, "文件不存在");
            return;
        }

        // Unlike the list form, this sets the flag without waiting for the session tasks to end.
        _updating = true;
        // 如果不是跨平台更新，则进入到bootLoader中，更新完全部后在进入到执行实体
        var fx = (CyFX3Device)_myDevice;
        if (UsbState == UsbState.IsApp)
        {
            if (!isCrossUpdate)
            {
                var baseTime = DateTime.Now;

                var ep = fx.ControlEndPt;
                if (ep != null)
                {
                    ep.Target = TargetDevice;
                    ep.ReqType = ReqTypeVendor;
                    ep.ReqCode = 0xbc;
                    ep.Value = 0x2;
                    ep.Index = 0;

                    var cmdSize = 128;
                    var cmd = new byte[cmdSize];
                    ep.Write(ref cmd, ref cmdSize);
                    ep = null;
                    fx = null;
                    // Clearing _myDevice lets the wait below tell when a scan has found a device
                    // again.
                    _myDevice = null;
                    while (DateTime.Now - baseTime < TimeSpan.FromSeconds(60))
                    {
                        RefreshDeviceTree();
                        Thread.Sleep(500);
                        if (UsbState == UsbState.IsBootLoader) break;
                    }
                }

                if (UsbState != UsbState.IsBootLoader)
                {
                    getResult?.Invoke(false, "设备需要重启-not in bootLoader");
                    return;
                }
            }
            else
            {
                var ep = fx.ControlEndPt;
                if (ep != null)
                {
                    ep.Target = TargetDevice;
                    ep.ReqType = ReqTypeVendor;
                    ep.ReqCode = 0xc3;
                    ep.Value = 0x2;
                    ep.Index = 0;
                    var cmdSize = 128;
                    var cmd = new byte[cmdSize];
                    ep.Write(ref cmd, ref cmdSize);
                    Thread.Sleep(50);
                }
            }
        }

        if (!isCrossUpdate)
        {
            Thread.Sleep(3500);
            // Waits with no time limit until _myDevice is set again.
            while (_myDevice == null)
            {
                Thread.Sleep(200);
            }

            fx = (CyFX3Device)_myDevice;
            var bootRet = fx.DownloadFw(defaultImgPath, FX3_FWDWNLOAD_MEDIA_TYPE.RAM, false);
            Thread.Sleep(3500);
            // As in the list form, only the FAILURE code stops here.
            if (bootRet == FX3_FWDWNLOAD_ERROR_CODE.FAILURE)
            {
                getResult?.Invoke(false, $"L467更新失败,code:{bootRet}");
                return;
            }
        }

        // The restart request 0xe0 is sent only after a successful non-cross update that leaves
        // the device in boot programmer mode. The callback always gets the DoUpdateWork result and
        // message.
        var ret = DoUpdateWork(filePath, isCrossUpdate, out var msg);
        if (ret)
            if (!isCrossUpdate && UsbState == UsbState.IsBootProgrammer)
            {
                fx = (CyFX3Device)_myDevice;
                var ep = fx.ControlEndPt;
                if (ep != null)
                {
                    ep.Target = TargetDevice;
                    ep.ReqType = ReqTypeVendor;
                    ep.ReqCode = 0xe0;
                    ep.Value = 0x2;
                    ep.Index = 0;
                    var cmdSize = 128;
                    var cmd = new byte[cmdSize];
                    ep.Write(ref cmd, ref cmdSize);
                }
            }

        getResult?.Invoke(ret, msg);
    }

    /// <summary>
    /// False when there is no device or it is not an FX3 device; otherwise returns the library's
    /// boot loader check.
    /// </summary>
    private bool IsBootLoaderIsRunning()
    {
        if (_myDevice == null || _myDevice is not CyFX3Device) return false;

        var fx = (CyFX3Device)_myDevice;
        var run = fx.IsBootLoaderRunning();
        return run;
    }

    #endregion


    /// <summary>
    /// Writes the trimmed serial number as three vendor requests: 0xa1 with no data, 0xad with the
    /// ASCII bytes, then 0xaf with no data. It stops at the first failed request and returns false.
    /// </summary>
    public bool UsbtmcBridge_WriteSN(string sn)
    {
        if (string.IsNullOrWhiteSpace(sn)) return false;
        sn = sn.Trim();
        if (_myDevice == null || _curEndpt0 == null)
            return false;
        // ASCII gives one byte per character, with non-ASCII characters replaced, so the check
        // limits the payload to 256 bytes.
        if (sn.Length == 0 || sn.Length > 256)
            return false;
        // The tick thread polls endpoint 0 between requests: the three go as one.
        lock (_endpt0Lock)
        {
            var buff = new byte[32];
            var len = 0;
            _curEndpt0.Target = TargetDevice;
            _curEndpt0.ReqType = ReqTypeVendor;
            _curEndpt0.Direction = DirToDevice;
            _curEndpt0.ReqCode = 0xa1;
            _curEndpt0.Value = 0;
            _curEndpt0.Index = 0;
            var isOk = _curEndpt0.XferData(ref buff, ref len);
            if (!isOk) return false;

            _curEndpt0.ReqCode = 0xad;
            buff = Encoding.ASCII.GetBytes(sn);
            len = buff.Length;
            isOk = _curEndpt0.XferData(ref buff, ref len);
            if (!isOk) return false;

            _curEndpt0.ReqCode = 0xaf;
            len = 0;
            isOk = _curEndpt0.XferData(ref buff, ref len);
            return isOk;
        }
    }

    /// <summary>
    /// Fills the buffer at resultContent with up to maxBytes bytes and returns how many it wrote;
    /// it may change isLastPackage through the ref parameter.
    /// </summary>
    public delegate int GetSendPackage(IntPtr resultContent, ref bool isLastPackage, int maxBytes);

    public delegate bool GetBulkTransfer(IntPtr content, int bytes);

    /// <summary>
    /// Receives a pointer to the payload and its byte count; the pointer is valid only during the
    /// call.
    /// </summary>
    public delegate bool ResponseWrite(IntPtr cmd, int bytes);

#region Dynamic Frame

    /// <summary>
    /// True while a split reply has pieces left to send on later MsgIn packets.
    /// </summary>
    private bool _waitForReadRequest = false;
    /// <summary>
    /// Offset in _getBackBuffer of the next piece of a split reply.
    /// </summary>
    private uint _nextIdForReadRequest = 0;

    #endregion
}
