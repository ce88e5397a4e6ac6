/*
 * Records edit actions with their tick offsets from the start of recording. Playback uses a 10 ms
 * timer and applies the Redo of each frame once that much time has passed since playback started.
 * The frame list is sent as a count followed by each frame, and reading appends to the frames
 * already held.
 */
using System;
using System.Collections.Generic;
using System.Timers;
namespace WelreNor.DataType.VG
{
	public class VGMovie : INetworkPackageSupport
	{
		public DateTime TimeLength
		{
			get {
                // Frames are appended in time order, so the last frame's offset is the length; the
                // ticks are wrapped in a DateTime, and an empty movie gives tick 0.
                if (this._movie.Count > 0)
                {
                    return new DateTime(_movie[_movie.Count - 1].RelativeTime);
                }
                return new DateTime(0);
			}
		}
		public int FrameCount
		{
			get { return _movie.Count; }
		}
		private IVGEditor _vgEditor;
		private List<VGMovieFrame> _movie = new List<VGMovieFrame>();
		private DateTime _startRecordingTime;
		private bool _isRecording;
		private int _currentFrameIndex = -1;
		private DateTime _startPlayingTime;
		/// <summary>
		/// 播放所用的计时器
		/// </summary>
		private System.Timers.Timer _timer4Play;

		public VGMovie(IVGEditor vgEditor)
		{
			this._vgEditor = vgEditor;
		}
		public void Clear()
		{
			_movie.Clear();
		}
		
		public void StartRecord()
		{
			_isRecording = true;
			_startRecordingTime = DateTime.Now;
		}
		public void StopRecord()
		{
			_isRecording = false;
		}
		public void RecordFrame(VGActionPair vgaPair)
		{
			if (this._isRecording)
			{
				//计算出距离开始录制的相对时间
				long actionTime = DateTime.Now.Ticks - this._startRecordingTime.Ticks;
				_movie.Add(new VGMovieFrame(actionTime, vgaPair));
			}
		}

		public DateTime CurrentPlayingRelativeTime
		{
			get
			{
				if (_currentFrameIndex >= 0 && _currentFrameIndex < _movie.Count)
				{
					return new DateTime(_movie[_currentFrameIndex].RelativeTime);
				}
				// The index starts at -1 before any frame is played, so reading this then throws.
				throw new Exception();
			}
			set
			{
				long relativeTime = value.Ticks;
				// Picks the first frame strictly later than the value: with frames at 0, 100 and
				// 200 ticks, a value of 150 gives index 2; a value past the last frame leaves the
				// index unchanged.
				for (int i = 0; i < _movie.Count; i++)
				{
					VGMovieFrame frame = _movie[i];
					if (relativeTime <frame.RelativeTime)
					{
						_currentFrameIndex = i ;
						break;
					}
				}
			}
		}
		public void StartPlay()
		{
			if (_timer4Play==null)
			{
				// The playback start time is reset only when a new timer is made, and StopPlay
				// discards the timer; the frame index is never reset.
				_startPlayingTime = DateTime.Now;
				// A 10 ms System.Timers.Timer. Its Elapsed is marshalled to the paint panel's UI
				// thread, so one frame is applied at a time and the data set is changed there.
				_timer4Play = new System.Timers.Timer(10);
				_timer4Play.SynchronizingObject = _vgEditor.VGPaintPanel;
				_timer4Play.Elapsed += new ElapsedEventHandler(_timer4Play_Elapsed);
			}
			_timer4Play.Start();


		}
		public void StopPlay()
		{
			if (_timer4Play != null)
			{
				_timer4Play.Stop();
				_timer4Play.Dispose();
				_timer4Play = null;
			}
		}
		void _timer4Play_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (_currentFrameIndex < _movie.Count - 1)
			{
				long timeStamp = DateTime.Now.Ticks - this._startPlayingTime.Ticks;
				VGMovieFrame nextFrame = this._movie[_currentFrameIndex + 1];
				// At most one frame is applied per tick, so frames due at the same moment are
				// applied on successive ticks.
				if (timeStamp >= nextFrame.RelativeTime)
				{
					this._vgEditor.VGDataSet.DoVGAction(nextFrame.VGAPair.Redo);
					_vgEditor.VGPaintPanel.Invalidate();
					this._currentFrameIndex++;
				}
			}
			else
			{
				// After the last frame has been applied, the next tick stops and disposes the
				// timer.
				StopPlay();
			}
		}
		public void WriteToNetworkPackage(Data package)
		{
			package.WriteInt(this._movie.Count);
			foreach (VGMovieFrame frame in this._movie)
			{
				frame.WriteToNetworkPackage(package);
			}
		}
		public void ReadFromNetworkPackage(Data package)
		{
			int count = package.ReadInt();
			for (int i = 0; i < count; i++)
			{
				VGMovieFrame frame = new VGMovieFrame();
				frame.ReadFromNetworkPackage(package);
				this._movie.Add(frame);
			}
		}
		
	}

}
