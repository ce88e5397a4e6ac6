using System.IO.Ports;
using WelreNor.Misc;

namespace WelreNor.BleGateway
{
	public partial class BleGatewayUSB
	{
		private void _com_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
		{
			Logger.WriteLine("串口" + ((SerialPort)sender).PortName + "错误：" + e.EventType, true, "E");
		}
	}
}
