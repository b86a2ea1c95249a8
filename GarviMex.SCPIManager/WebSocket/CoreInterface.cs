/*
 * Holds the host's input and screen-capture callbacks in one static Default instance, which Set
 * fills and the WebSocket behaviors read. Each property is a factory that returns the actual
 * delegate, so callers invoke it twice and must allow for the factory returning null.
 */
using System;

namespace GarviMex.SCPIManager.WebSocket
{
    public class CoreInterface
    {
        public void Set(Func<Action<byte, int>> _Action_KeyboradEventHandler, Func<Action<int, int>> _Action_SetMousePosHandler, Func<Action<uint, int>> _Action_MouseEventHandler, Func<Func<string>> _Func_GetImageBase64String)
        {
            // Set replaces all four factories together; a property read before Set is null.
            Action_KeyboradEventHandler = _Action_KeyboradEventHandler;
            Action_SetMousePosHandler = _Action_SetMousePosHandler;
            Action_MouseEventHandler = _Action_MouseEventHandler;
            Func_GetImageBase64String = _Func_GetImageBase64String;


        }

        //输入键值（3）
        internal Func<Action<byte, int>> Action_KeyboradEventHandler
        {
            get;
            private set;
        }

        //输入鼠标指针坐标（4）
        public Func<Action<int, int>> Action_SetMousePosHandler
        {
            get;
            private set;
        }

        //输入鼠标按钮动作（5）（6）
        public Func<Action<uint, int>> Action_MouseEventHandler
        {
            get;
            private set;
        }

        public Func<Func<string>> Func_GetImageBase64String
        {
            get;
            private set;
        }

        public static CoreInterface Default = new CoreInterface();
    }
}
