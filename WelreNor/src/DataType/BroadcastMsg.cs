/*
 * A broadcast message made of an image, text and a link, read from or written to Data in that
 * order; DataIO is virtual so subclasses can add fields after these.
 */
using System;
using System.Drawing;

namespace WelreNor.DataType
{
    [Serializable]
    public class BroadcastMsg: IDataIO
    {
        public Image Img;
        public string Text;
        public string URL;
        public BroadcastMsg()
        {
        }
        public BroadcastMsg(Image img, string txt, string url)
        {
            Img = img;
            Text = txt;
            URL = url;
        }
        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref Img, io);
            data.IO(ref Text, io);
            data.IO(ref URL, io);
            return data;
        }
    }
}
