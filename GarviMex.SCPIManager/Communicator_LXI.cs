/*
 * Bridges a native VXI-11 (LXI) server library to the SCPI core: Start runs a port-mapper thread
 * and a service thread, registers two managed callbacks, and Stop shuts down both threads. The
 * native side calls LXI_ResponseWrite with each incoming command and LXI_ResponseRead to collect
 * the reply. Both callbacks forward to ScpiCore, so that is where commands are parsed and
 * answered. Start must come before Stop, and a second Start while threads exist does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;

namespace GarviMex.SCPIManager
{
    internal class Communicator_LXI
    {
        internal static Communicator_LXI Default = new Communicator_LXI();
        /// <summary>
        /// The same limit is passed to VXI_Init2 and to ScpiCore.ResponseRead, so the native buffer
        /// and the reply writer agree on the largest reply size.
        /// </summary>
        const int MaxBufferLength = 5000030;

        [DllImport("PortmapDLL.dll", EntryPoint = "PortmapSevice")]
        private static extern void PortmapSevice();
        [DllImport("PortmapDLL.dll", EntryPoint = "PortmapStop")]
        private static extern void PortmapStop();


        [DllImport("UA6DSOVXI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "VXI_Init")]
        static extern int VXI_Init(ResponseWrite responseWrite_in, ResponseRead responseRead_in);

        [DllImport("UA6DSOVXI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "VXI_Init2")]
        static extern int VXI_Init2(ResponseWrite responseWrite_in, ResponseRead responseRead_in, int MaxBufferLength);
        [DllImport("UA6DSOVXI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "VXI_ServiceFunc")]
        static extern void VXI_ServiceFunc();
        [DllImport("UA6DSOVXI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "VXI_Test")]
        static extern int VXI_Test();
        [DllImport("UA6DSOVXI.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "VXI_Stop")]
        static extern void VXI_Stop();

        Thread Thread_VXI_Server = null;
        Thread Thread_VXI_PortMap = null;
        /// <summary>
        /// The delegates are kept in static fields because native code holds function pointers to
        /// them; a delegate that is only a temporary argument could be garbage-collected while the
        /// service thread still calls it.
        /// </summary>
        static ResponseWrite RW_call_delegate = null;
        static ResponseRead RR_call_delegate = null;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int ResponseWrite(IntPtr cmd, int bytes);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int ResponseRead(IntPtr result);

        internal void Start()
        {
            // Either thread being set means a start has already happened, so repeated calls never
            // create a second port mapper or server.
            if (Thread_VXI_Server != null) return;
            if (Thread_VXI_PortMap != null) return;

            // The port mapper starts before the VXI server is initialised.
            Thread_VXI_PortMap = new Thread(PortmapSevice);
            Thread_VXI_PortMap.Start();
            RW_call_delegate = LXI_ResponseWrite;
            RR_call_delegate = LXI_ResponseRead;
            // The return code from VXI_Init2 is not checked.
            VXI_Init2(RW_call_delegate, RR_call_delegate, MaxBufferLength);

            // VXI_ServiceFunc runs on its own thread so Start returns at once.
            Thread_VXI_Server = new Thread(VXI_ServiceFunc);
            Thread_VXI_Server.Start();

        }

        internal void Stop()
        {
            if (Thread_VXI_Server != null)
            {
                try
                {
                    // The native stop is signalled first so the service call can return on its
                    // own; the thread then gets up to one second before Abort is called.
                    VXI_Stop();
                    Thread_VXI_Server.Join(1000);
                    Thread_VXI_Server.Abort();
                }
                catch (Exception ex) { SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info"); }
                // The field is cleared even when stopping threw, so a later Start can run again.
                Thread_VXI_Server = null;
            }
            if (Thread_VXI_PortMap != null)
            {
                try
                {
                    // The port mapper is stopped after the VXI server, which is the reverse of the
                    // start order.
                    PortmapStop();
                    Thread_VXI_PortMap.Join(1000);
                    Thread_VXI_PortMap.Abort();
                }
                catch (Exception ex) { SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info"); }
                Thread_VXI_PortMap = null;
            }
        }

        int LXI_ResponseWrite(IntPtr cmd, int bytes)
        {
            // The raw command pointer and its byte count go straight to ScpiCore; the native side
            // always gets 0 back.
            ScpiCore.ResponseWrite(cmd, bytes);
            return 0;
        }
        int LXI_ResponseRead(IntPtr result)
        {
            bool IsLastPackage = true;

            // ScpiCore fills the native result buffer and returns the number of bytes written,
            // which becomes the callback's result. The last-package flag it sets is not passed on.
            int receiveLen = ScpiCore.ResponseRead(result, ref IsLastPackage, MaxBufferLength);
            return receiveLen;
        }

    }
}
