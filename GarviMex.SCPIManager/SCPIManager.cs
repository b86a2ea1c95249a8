/*
 * Front end the host calls to bring SCPI control up and down. Start loads the command tree through
 * ScpiCore, then starts each transport whose flag is set in the CommunicationType mask. A
 * transport that throws is logged through SysLogger, and the other transports still start. Stop
 * and the web-model methods act on the same WebSocket singleton. Write, Reset and SetAdapter
 * forward to ScpiCore's static state, so every instance shares one response queue and one adapter.
 */
using GarviMex.ScpiAdapter;
using GarviMex.SCPIManager.WebSocket;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace GarviMex.SCPIManager
{
    public class SCPIManager
    {
        /// <summary>
        /// ScpiCore logs through Default.SysLogger, so core errors reach only the logger given to
        /// Start on this instance.
        /// </summary>
        public static SCPIManager Default = new SCPIManager();
        CommunicationType usedCommunicationType = CommunicationType.None;
        public Action<string,string > SysLogger;
        public  static Func<WaveSaveRequest, bool> GetWaveDataFile;
        /// <summary>
        /// Read by ScpiCmdProcessor before any setting command; each Start overwrites it, and null
        /// means not locked.
        /// </summary>
        public static Func<bool> GetKeyBoardLocked;
        /// <summary>Port of the WebSocket server: the SocketPort resource unless the host sets its own before Start.</summary>
        public static int SocketPort = int.Parse(Properties.Resources.SocketPort);
        /// <summary>The port the WebSocket server listens on: SocketPort, or another free port when that was taken.</summary>
        public static int ServerPort => Communicator_WebSocket.Default.ServerPort;
        /// <summary>
        /// Kept from Start so StartWebModel can bring the WebSocket server back with the same
        /// callbacks.
        /// </summary>
        private (Func<Action<byte, int>>, Func<Action<int, int>>, Func<Action<uint, int>>, Func<Func<string>>) _actions;
        public static bool IsWebRunning => IsWebModelRunning();

        /// <summary>
        /// Returns false when the tree cannot be built or the mask is None; once past those checks
        /// it returns true even if a transport threw while starting. The mask is stored before the
        /// checks, so Stop uses it either way.
        /// </summary>
        public bool Start(CommunicationType installCommunicationTypeList,  SortedDictionary<string, ScpiCmdElement> allElements, (Func<Action<byte, int>>, Func<Action<int, int>>, Func<Action<uint, int>>, Func<Func<string>>) actions,string comPort_Name = "COM1", int comPort_Baudrate = 19200, Parity comPort_Parity = Parity.None, int comPort_Databits = 8, StopBits comPort_Stopbits = StopBits.One, char comPort_TerminationChar = '\n',Func<bool> getKeyBoardLocked = null, Action<string,string> sysLogger = null)
        {
            SysLogger = sysLogger;
            GetKeyBoardLocked = getKeyBoardLocked;
            _actions = actions;
            var ret= ScpiCore.SetAllCmdElement(allElements);

            usedCommunicationType = installCommunicationTypeList;
            if(ret == false) return false;
            if (usedCommunicationType == CommunicationType.None) return false;

            if ((usedCommunicationType & CommunicationType.LXI) > 0)
            {
                try
                {
                    Communicator_LXI.Default.Start();
                }
                catch (Exception err)
                {
                    SysLogger?.Invoke(err.Message, "Error");
                }
            }
            if ((usedCommunicationType & CommunicationType.USB) > 0)
            {
                try
                {
                    Communicator_Usb.Default.Start();
                }
                catch (Exception err)
                {
                    SysLogger?.Invoke(err.Message, "Error");
                }
            }

            if ((usedCommunicationType & CommunicationType.WebModel) > 0)
            {
                try
                {
                    // The wave-file callback must be assigned before Start, since its value at
                    // this moment is what gets added to the WebSocket handler.
                    Communicator_WebSocket.GetWaveDataFile += GetWaveDataFile;
                    Communicator_WebSocket.Default.Start(actions.Item1, actions.Item2, actions.Item3, actions.Item4);
                }
                catch (Exception err)
                {
                    SysLogger?.Invoke(err.Message, "Error");
                }
            }

            return true;
        }
        /// <summary>
        /// With onlyWeb true, LXI and USB keep running and only the WebSocket server stops, and
        /// only when WebModel was in the mask.
        /// </summary>
        public void Stop(bool onlyWeb = false)
        {
            if (!onlyWeb)
            {
                if ((usedCommunicationType & CommunicationType.LXI) > 0)
                    Communicator_LXI.Default.Stop();
                if ((usedCommunicationType & CommunicationType.USB) > 0)
                    Communicator_Usb.Default.Stop();
            }

            if ((usedCommunicationType & CommunicationType.WebModel) > 0)
                Communicator_WebSocket.Default.Stop();

        }
        public void Reset()
        {
            ScpiCore.Reset();
        }

        public void Write(byte[] content, int length)
        {
            ScpiCore.Write(content, length);
        }	

        public void UsbTest()
        {
        }

        public void SetAdapter(ScpiAdapter.ScpiAdapter adapter)
        {
            ScpiCore.SetAdapter(adapter);
        }

        /// <summary>
        /// Ignores the mask: returns true at once if the server runs, otherwise starts it with the
        /// callbacks stored by Start and reports whether it is running afterwards.
        /// </summary>
        public bool StartWebModel()
        {
            if(Communicator_WebSocket.Default.IsRunning)
            {
                return true;
            }
            Communicator_WebSocket.Default.Start(_actions.Item1, _actions.Item2, _actions.Item3, _actions.Item4);
            return Communicator_WebSocket.Default.IsRunning;
        }
        private static bool IsWebModelRunning()
        {
            return Communicator_WebSocket.Default.IsRunning;
        }

        public void StopWebModel()
        {
            Communicator_WebSocket.Default.Stop();
        }
    }
}
