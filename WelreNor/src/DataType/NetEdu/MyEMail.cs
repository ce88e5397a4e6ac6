/*
 * Serializable holder of an address, a Pwd string and a Using flag, all kept in public fields.
 */
using System;

namespace WelreNor.DataType.NetEdu
{
	[Serializable]
	public class MyEmail
	{
		public string Addr;
		public string Pwd;
		public bool Using;
		public MyEmail()
		{ }
	}
}
