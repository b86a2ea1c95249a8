/*
 * Connects the SCPI core to a USBTMC bridge. Start initialises Tmc, opens the bridge with
 * ScpiCore's write and read handlers plus a handler for special bulk transfers, and starts it
 * working. Stop stops the work and then closes the bridge. A special bulk transfer resets
 * ScpiCore.
 */
using System;
using System.Runtime.InteropServices;
using GarviMex.USBBridge;


namespace GarviMex.SCPIManager
{
    internal class Communicator_Usb
    {
        public static Communicator_Usb Default = new Communicator_Usb();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetBulkTransfer(IntPtr content, int bytes);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool ResponseWrite(IntPtr content, int bytes);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int GetSendPackage(IntPtr resultContent, ref bool isLastPackage, int maxBytes);


        public void Start()
        {
            Tmc.Init();
            // The open result is only printed; StartWork is called whether or not the open
            // succeeded.
            bool res = Tmc.Default.UsbtmcBridge_Open(ScpiCore.ResponseWrite, ScpiCore.ResponseRead, ResponseSpecialBulkTransfer);
            Console.WriteLine($"USBTMC L32 Start:{res}");
            Tmc.Default.UsbtmcBridge_StartWork();
        }
        /// <summary>
        /// The bridge stops working before it is closed, in the reverse order of Start.
        /// </summary>
        public void Stop()
        {
            Tmc.Default.UsbtmcBridge_StopWork();
            Tmc.Default.UsbtmcBridge_Close();
        }
        private const int BufferMaxByteCount = 1024;
        private static bool ResponseSpecialBulkTransfer(IntPtr pContent, int length)
        {
            // At most BufferMaxByteCount bytes are copied, so a 3000-byte transfer yields a
            // 1024-byte array.
            int package_length = length > BufferMaxByteCount ? BufferMaxByteCount : length;
            byte[] data = new byte[package_length];
            System.Runtime.InteropServices.Marshal.Copy(pContent, data, 0, package_length);
            // Any special bulk transfer clears ScpiCore's state, and the handler always reports
            // true.
            ScpiCore.Reset();
            return true;
        }
    }
}
