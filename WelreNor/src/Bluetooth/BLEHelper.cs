/*
 * Estimates distance from signal strength with a log-distance formula, next to shared signal
 * constants.
 */
using System;

namespace WelreNor.Bluetooth
{
	public class BLEHelper
	{
		public static readonly int	 RSSI_OF_SENSITIVITY		= -107;
		public static readonly float RSSI_DECREASE_FACTOR	= 3.1f;
		public static readonly float DISTANCE_SHAKE_FACTOR	= 0.3f;

		//计算与信标的距离，不准确
		public static double CalculateDistance(int rssiAtOneMeter, float rssiDecreaseFactor, int rssi)
		{
			// With rssiAtOneMeter -59, factor 3.1 and rssi -90: a = 31 / 31 = 1, so the result is
			// 10^1 = 10 meters.
			float a = (rssiAtOneMeter - rssi) / (10 * rssiDecreaseFactor);
			return Math.Pow(10, a);
		}
	}
}
