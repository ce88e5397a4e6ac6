using System.Drawing;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 请求对方的屏幕截图
    /// </summary>
    public class MGetScreen : Msg
    {
        public MGetScreen(string to)
            : base((int)MsgNames.ScreenShare_GetScreen, to)
        {
        }

        public MGetScreen(Data data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 屏幕截图
    /// </summary>
    public class MGetScreenResult : Msg
    {
        public Image Screen;

        public MGetScreenResult(Image screen, string to)
            : base((int)MsgNames.ScreenShare_GetScreenResult, to)
        {
            Screen = screen;
        }

        public MGetScreenResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Screen, io);
            return data;
        }
    }
}
