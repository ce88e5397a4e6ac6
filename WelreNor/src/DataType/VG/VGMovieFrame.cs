/*
 * One recorded action pair stamped with its tick offset, written as a long followed by the pair
 * and read back in the same order.
 */
namespace WelreNor.DataType.VG
{
	/// <summary>
	/// 动画帧数据
	/// </summary>
	internal class VGMovieFrame:INetworkPackageSupport
	{
		/// <summary>
		/// 该帧相对于录制开始时刻过去的时间（以Ticks计）
		/// </summary>
		public long RelativeTime;
		/// <summary>
		/// 该帧的操作。在该帧之前的操作被记录在VGAPair.Undo中，该帧之后的被记录在VGAPair.Redo中。
		/// </summary>
		public VGActionPair VGAPair;
		public VGMovieFrame()
		{ }
		public VGMovieFrame(long relativeTime,VGActionPair vgaPair)
		{
			this.RelativeTime = relativeTime;
			this.VGAPair = vgaPair;
		}
		public void WriteToNetworkPackage(Data package)
		{
			package.WriteLong(this.RelativeTime);
			this.VGAPair.WriteToNetworkPackage(package);
		}
		public void ReadFromNetworkPackage(Data package)
		{
			this.RelativeTime = package.ReadLong();
			// The parameterless constructor leaves VGAPair null, so a new pair is made before
			// reading into it.
			VGAPair = new VGActionPair();
			VGAPair.ReadFromNetworkPackage(package);
		}
		
	}


}
