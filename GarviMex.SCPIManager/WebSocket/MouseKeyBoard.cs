/*
 * Turns WebSocket input messages into keyboard and mouse calls on the host through CoreInterface.
 * Code is read as a hexadecimal number. Two values select key press or release, with Msg as the
 * key byte. Otherwise the value is parsed as a MouseEventFlag. A Move with two or six
 * comma-separated numbers positions the pointer after scaling, and other flags are passed on as
 * raw mouse events.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace GarviMex.SCPIManager.WebSocket
{
    internal class MouseKeyBoard : WebSocketBehavior
    {
        private const int WEB_KEY_ACTION_INPUT = 0xFFFF;
        private const int WEB_KEY_ACTION_RELEASE = 0xFFFE;
        private const uint MouseEventF_LEFTUP = 0x0004;
        private const uint MouseEventF_MIDDLEUP = 0x0010;
        private const uint MouseEventF_RIGHTUP = 0x0040;

        protected override void OnMessage(MessageEventArgs e)
        {
            var Data = JsonConvert.DeserializeObject<WebData>(e.Data);
            // Code is hexadecimal, so FFFF gives 65535 and matches the key-input action. A Code
            // that is not valid hex makes Convert throw FormatException.
            var Action = Convert.ToInt32(Data.Code, 16);
            var Action_str = Action.ToString();

            //通过键盘输入键值
            if (Action == WEB_KEY_ACTION_INPUT && byte.TryParse(Data.Msg, out byte _key))
            {
                CoreInterface.Default.Action_KeyboradEventHandler.Invoke()?.Invoke(_key, 0);
                return;
            }

            //通过键盘松开键值
            if (Action == WEB_KEY_ACTION_RELEASE && byte.TryParse(Data.Msg, out _key))
            {
                CoreInterface.Default.Action_KeyboradEventHandler.Invoke()?.Invoke(_key, 2);
                return;
            }

            //通过鼠标输入指针位置
            if (System.Enum.TryParse(Action_str, out MouseEventFlag Action_obj))
            {
                var Axy = Data.Msg.Split(',');


                if (Axy.Count() == 2 && Action_obj == MouseEventFlag.Move &&
                    int.TryParse(Axy[0].Replace("\"", ""), out var x) && int.TryParse(Axy[1].Replace("\"", ""), out var y))
                {
                    // In the two-number form, coordinates are scaled from the web canvas size to
                    // the device screen size held in resources. For example, x 400 on an 800-wide
                    // canvas with a 1024-wide screen gives 512.
                    x = (int)((x / double.Parse(Properties.Resources.WebScreenX)) * double.Parse(Properties.Resources.DefaultScreenX));
                    y = (int)((y / double.Parse(Properties.Resources.WebScreenY)) * double.Parse(Properties.Resources.DefaultScreenY));

                    CoreInterface.Default.Action_SetMousePosHandler.Invoke()?.Invoke(x, y);

                }
                else if (Axy.Count() == 6 && Action_obj == MouseEventFlag.Move &&
                    int.TryParse(Axy[0].Replace("\"", ""), out x) && int.TryParse(Axy[1].Replace("\"", ""), out y) &&
                    double.TryParse(Axy[2].Replace("\"", ""), out var px) && double.TryParse(Axy[3].Replace("\"", ""), out var py) &&
                    double.TryParse(Axy[4].Replace("\"", ""), out var sx) && double.TryParse(Axy[5].Replace("\"", ""), out var sy))
                {
                    // The six-number form carries x and y, then the source extent px, py, then the
                    // target extent sx, sy. A point within 3 of the source's right or bottom edge
                    // releases all three buttons instead of moving the pointer.
                    if (x >= ((int)px - 3) || y >= ((int)py - 3))
                    {
                        CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_LEFTUP, 0);
                        CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_MIDDLEUP, 0);
                        CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_RIGHTUP, 0);
                    }
                    else
                    {
                        x = (int)((x / px) * sx);
                        y = (int)((y / py) * sy);
                        // After scaling, a point within 3 of the left or top edge also releases
                        // all buttons. For example, x 2 of 800 on a 1024 screen scales to 2.56,
                        // truncated to 2.
                        if (x <= 3 || y <= 3)
                        {
                            CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_LEFTUP, 0);
                            CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_MIDDLEUP, 0);
                            CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_RIGHTUP, 0);
                        }
                        else
                            CoreInterface.Default.Action_SetMousePosHandler.Invoke()?.Invoke(x, y);
                    }
                }
                else
                {
                    // Any other flag value is passed straight to the mouse handler as a raw event.
                    CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke((uint)Action_obj, 0);
                    //Through this trick can resolve the double click problem, but i don't know why.
                    if (Action_obj == MouseEventFlag.LeftUp)
                    {
                        // A second LeftUp is sent 150 ms later on a pool thread. The task is not
                        // awaited, so OnMessage returns before it runs.
                        _ = Task.Run(async () =>
                        {
                            await Task.Delay(150);
                            CoreInterface.Default.Action_MouseEventHandler.Invoke()?.Invoke(MouseEventF_LEFTUP, 0);
                        });
                    }
                }

                return;
            }
        }
    }
}
