/*
 * Opens a serial port at 38400 baud with data and error handlers attached, and lists the machine's
 * port names so a caller can pick one. Init and Release share the single _com port, and the event
 * reports a scanned device as MAC and data strings.
 */
using System.IO.Ports;
using WelreNor.Misc;

namespace WelreNor.BleGateway
{
	public partial class BleGatewayUSB
	{
		public delegate void BleDeviceScannedHandler(string mac, string data);
		public event BleDeviceScannedHandler OnBleDeviceScanned;

		private SerialPort _com;

		public string[] SerialPortNames
		{
			get { return SerialPort.GetPortNames(); }
		}

		public void Init(string portName)
		{
			// Closing the earlier port first lets Init be called again to switch ports without
			// leaving the old one open.
			if (_com != null)
			{
				_com.Close();
				_com = null;
			}

			_com = new SerialPort();
			_com.PortName = portName;
			_com.BaudRate = 38400; //38400
			_com.DataReceived += new SerialDataReceivedEventHandler(_com_DataReceived);
			_com.ErrorReceived += new SerialErrorReceivedEventHandler(_com_ErrorReceived);
			_com.Open();
		}

		private void _com_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			switch (e.EventType)
			{
				case SerialData.Chars:
					break;
				case SerialData.Eof:
					break;
				default: break;
			}
		}

		public void Release()
		{
			_com.Close();
			_com = null;
		}
	}


}
