/*
 * Saves waveform data on request over WebSocket. Msg carries a JSON-encoded WaveSaveRequest with
 * channel, format and file name. OnMessage hands the request to the static callback installed
 * through SetSaveWaveDataFunc and replies with only a success or failure Code.
 */
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GarviMex.SCPIManager.WebSocket
{
        [Serializable]
        public class WaveSaveRequest
        {
            private int _ChannelID;
            public int ChannelID
            {
                get=>_ChannelID;
                set=>_ChannelID = value;
            }

            private int _Format;
            public int Format
            {
                get=>_Format;
                set=>_Format = value;
            }

            private string _FileName;
            public string FileName
            {
                get=>_FileName;
                set=>_FileName = value;
            }
        }


        internal class SaveWaveData : WebSocketBehavior
        {
             /// <summary>
             /// The field is static, so one callback serves every connection. It must be set before
             /// the first message, because calling a null field throws.
             /// </summary>
             static Func<WaveSaveRequest, bool> saveWaveData;


            public static void SetSaveWaveDataFunc(Func<WaveSaveRequest, bool> getWaveData)
            {
                saveWaveData = getWaveData;
            }
         
            protected override void OnMessage(MessageEventArgs e)
            {
                string JsonMessage;
                var Data = JsonConvert.DeserializeObject<WebData>(e.Data);

                WaveSaveRequest waveSaveRequest = JsonConvert.DeserializeObject<WaveSaveRequest>(Data.Msg);

                // A false result maps to the failure code. Exceptions from deserializing or from
                // the callback are not caught here; only those from Send are.
                if (!saveWaveData(waveSaveRequest))
                {
                    JsonMessage = JsonConvert.SerializeObject(new
                    {
                        Code = (int)CodeType.Failed,
                   });
                }
                else
                {
                    JsonMessage = JsonConvert.SerializeObject(new
                    {
                        Code = (int)CodeType.Succeed,
                    });
                }
                try
                {
                    Send(JsonMessage);
                }
                catch (Exception ex)
                {
                    SCPIManager.Default.SysLogger?.Invoke(ex.Message, "Info");
                }

            }
        }
}
