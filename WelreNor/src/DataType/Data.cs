/*
 * Serializes values into an in-memory byte list and reads them back, with no type tags, so a
 * reader must ask for the same types in the same order the writer used. Writes always append to
 * the end of the list, while reads take bytes from a read cursor that each Read call advances.
 * Each supported type has a WriteX/ReadX pair and Write/Read overloads that delegate to them. It
 * also has an IO overload that picks the direction from an IOMode, so one IDataIO routine can both
 * save and load an object. Integers are little-endian, strings are UTF-8 with a 16-bit length,
 * collections carry a 32-bit count, and the whole buffer can be RC2-encrypted or decrypted in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.UI.Forms;

namespace WelreNor.DataType {
	/// <summary>
	/// 二进制数据类
	/// </summary>
	public class Data {

		/// <summary>
		/// Builds a new buffer by letting the object serialize itself: its DataIO routine runs in
		/// WriteIntoData mode against the fresh instance, which is then returned. Throws unless
		/// ConvertEx.Valid holds.
		/// </summary>
		public static Data CreateFrom(IDataIO dataObject) {
			if (!ConvertEx.Valid) {
				throw new Exception();
			}

			var ret = new Data();
			dataObject.DataIO(ret, IOMode.WriteIntoData);
			return ret;
		}

		/// <summary>
		/// True once the read cursor has reached or passed the end of the buffer; an empty buffer
		/// reports true at once.
		/// </summary>
		public bool IsReadEnd {
			get {
				return _readCursorPos >= _data.Count;
			}
		}

		/// <summary>
		/// Backing store for every serialized byte; Encrypt and Decrypt replace this list with a
		/// new one rather than editing it in place.
		/// </summary>
		private List<byte> _data;

		/// <summary>
		/// Index of the next byte to read. Every Read method advances it by the bytes it consumes,
		/// and a read past the end fails in the list indexer with ArgumentOutOfRangeException.
		/// </summary>
		private int _readCursorPos;

		private int _writeCursorPos;

		/// <summary>
		/// One RC2 instance shared by every Data object; each Encrypt or Decrypt call builds its
		/// own transform from it.
		/// </summary>
		private static readonly SymmetricAlgorithm s_sa = SymmetricAlgorithm.Create("RC2");

		/// <summary>
		/// Sixteen bytes gives a 128-bit RC2 key.
		/// </summary>
		private static readonly byte[] s_sa_Key = new byte[16];

		/// <summary>
		/// Eight bytes because RC2 works on 64-bit blocks, and the IV must be one block long.
		/// </summary>
		private static readonly byte[] s_sa_IV = new byte[8];

		/// <summary>
		/// The getter returns a copy. The setter replaces the contents but leaves both cursors
		/// where they were, so call ResetReadCursor before reading the new contents.
		/// </summary>
		public byte[] Stream {
			get { return _data.ToArray(); }
			set { _data.Clear(); _data.AddRange(value); }
		}

		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		public Data() {
			_data = new List<byte>();
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="bs">已经填好的Byte数组</param>
		public Data(byte[] bs) {
			// The list constructor copies bs, so later changes to the array don't reach this
			// buffer; the read cursor starts at 0.
			_data = new List<byte>(bs);
		}

		#endregion

		#region 加密解密

		/// <summary>
		/// 加密
		/// </summary>
		public void Encrypt() {
			// The whole buffer goes through an RC2 encrypting CryptoStream into a MemoryStream.
			// With the default PKCS7 padding, 10 plaintext bytes become 16 bytes of ciphertext.
			// Neither cursor is touched.
			using (MemoryStream ms = new MemoryStream()) {
				using (CryptoStream encStream = new CryptoStream(ms, s_sa.CreateEncryptor(s_sa_Key, s_sa_IV), CryptoStreamMode.Write)) {
					byte[] bs = _data.ToArray();
					encStream.Write(bs, 0, bs.Length);
				}

				// The ciphertext is taken only after the CryptoStream is disposed, because
				// disposing flushes the final padded block. MemoryStream.ToArray still works after
				// the CryptoStream has closed ms.
				_data = new List<byte>(ms.ToArray());
			}
		}

		/// <summary>
		/// 解密
		/// </summary>
		public void Decrypt() {
			List<byte> decedBytes = new List<byte>();

			// Decrypted bytes are pulled one at a time until ReadByte returns -1, and the
			// decryptor strips the padding. If the key or data don't match, the stream throws a
			// CryptographicException before the swap below, so _data keeps the ciphertext.
			using (CryptoStream decStream = new CryptoStream(new MemoryStream(_data.ToArray()), s_sa.CreateDecryptor(s_sa_Key, s_sa_IV), CryptoStreamMode.Read)) {
				while (true) {
					int b = decStream.ReadByte();
					if (b < 0) {
						break;
					}

					decedBytes.Add((byte)b);
				}
			}

			// The cursors are not reset, so reading the plaintext from the start needs
			// ResetReadCursor first.
			_data = decedBytes;
		}

		#endregion

		#region 游标维护

		/// <summary>
		/// 重新设置数据指针为初始位置
		/// </summary>
		public void ResetReadCursor() {
			// Needed after assigning Stream, after Decrypt, or to reread a buffer from its
			// beginning.
			_readCursorPos = 0;
		}

		/// <summary>
		/// 重新设置数据指针为初始位置
		/// </summary>
		public void ResetWriteCursor() {
			_writeCursorPos = 0;
		}

		/// <summary>
		/// 移动数据指针的位置。
		/// </summary>
		/// <param name="count">长度</param>
		public void MoveReadCursor(int count) {
			// Has no bounds check; a negative count moves the cursor back, and a position past the
			// end only fails on the next read.
			_readCursorPos += count;
		}

		/// <summary>
		/// 移动数据指针的位置。
		/// </summary>
		/// <param name="count">长度</param>
		public void MoveWriteCursor(int count) {
			_writeCursorPos += count;
		}

		/// <summary>
		/// 获取读游标的内部位置
		/// </summary>
		/// <returns></returns>
		public int GetReadCursor() {
			return _readCursorPos;
		}

		/// <summary>
		/// 获取写游标的内部位置
		/// </summary>
		/// <returns></returns>
		public int GetWriteCursor() {
			return _writeCursorPos;
		}

		/// <summary>
		/// 设置写光标的内部位置
		/// </summary>
		/// <param name="pos"></param>
		public void SetWriteCursor(int pos) {
			_writeCursorPos = pos;
		}

		/// <summary>
		/// 设置读光标的内部位置
		/// </summary>
		/// <param name="pos"></param>
		public void SetReadCursor(int pos) {
			// Positions are byte offsets into _data, so the value must sit on the boundary of a
			// field the writer wrote there.
			_readCursorPos = pos;
		}

		#endregion

		#region 数据的维护和修改方法

		/// <summary>
		/// 移除已读的部分
		/// </summary>
		public void RemoveBytesWhichHaveBeenReaded() {
			// Drops the consumed prefix and rebases the cursor, so unread bytes stay next in line.
			// Example: 10 bytes with the cursor at 6 leaves 4 bytes and the cursor at 0. A cursor
			// beyond Count makes RemoveRange throw.
			_data.RemoveRange(0, _readCursorPos);
			_readCursorPos = 0;
		}

		/// <summary>
		/// 附加
		/// </summary>
		/// <param name="stream">数据</param>
		/// <param name="dataLen">数据的长度</param>
		public void Append(byte[] stream, uint dataLen) {
			// Copies the first dataLen bytes of stream with no length prefix. If dataLen exceeds
			// stream.Length, IndexOutOfRangeException is thrown partway, after the earlier bytes
			// have already been appended.
			for (uint i = 0; i < dataLen; ++i) {
				WriteByte(stream[i]);
			}
		}

		#endregion

		#region 写入

		/// <summary>
		/// Appends at the end of _data and returns this so writes can be chained.
		/// </summary>
		public Data WriteByte(byte value) {
			_data.Add(value);
			return this;
		}
		public byte ReadByte() {
			// The post-increment returns the byte at the current position and then moves the
			// cursor on by one.
			return _data[_readCursorPos++];
		}

		public void Write(byte value) {
			WriteByte(value);
		}
		/// <summary>
		/// Read overloads return this so reads can be chained, such as data.Read(out a).Read(out
		/// b).
		/// </summary>
		public Data Read(out byte value) {
			value = ReadByte();
			return this;
		}
		/// <summary>
		/// WriteIntoData appends v, ReadFromData overwrites v from the buffer, and any other mode
		/// throws. Most later IO overloads use the same dispatch.
		/// </summary>
		public Data IO(ref byte v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// The array is stored as a 4-byte count followed by the raw bytes. Null and empty arrays
		/// both produce a count of 0, which ReadBytes turns back into null.
		/// </summary>
		public void WriteBytes(byte[] bs) {
			if (bs == null) {
				WriteInt(0);
				return;
			}

			WriteInt(bs.Length);
			_data.AddRange(bs);
		}
		/// <summary>
		/// Reads the count written by WriteBytes, then that many bytes. A count of 0 yields null
		/// rather than an empty array, and a negative count makes the array allocation throw
		/// OverflowException.
		/// </summary>
		public byte[] ReadBytes() {
			int count = ReadInt();
			if (count == 0) {
				return null;
			}

			byte[] bs = new byte[count];
			for (int i = 0; i < count; ++i) {
				bs[i] = ReadByte();
			}

			return bs;
		}
		/// <summary>
		/// This overload lets the IO methods call this.Write(v) and reach the writer for v's type
		/// through overload resolution.
		/// </summary>
		public void Write(byte[] value) {
			WriteBytes(value);
		}
		public Data Read(out byte[] value) {
			value = ReadBytes();
			return this;
		}
		public Data IO(ref byte[] v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Reads exactly readByteCount raw bytes with no prefix, pairing with WriteBytesByCount;
		/// the count must come from the caller or from an earlier field.
		/// </summary>
		public Data ReadBytesByCount(int readByteCount, out byte[] bytes) {
			bytes = new byte[readByteCount];
			for (int i = 0; i < readByteCount; ++i) {
				bytes[i] = ReadByte();
			}

			return this;
		}

		public void WriteBytesByCount(int writeByteCount, byte[] bytes) {
			// A negative count, a null array or a count past the array end is rejected before any
			// byte is written, so a bad call leaves the buffer unchanged.
			if (writeByteCount < 0 || bytes == null || writeByteCount > bytes.Length) {
				throw new Exception();
			}

			for (int i = 0; i < writeByteCount; ++i) {
				WriteByte(bytes[i]);
			}
		}

		/// <summary>
		/// Nests another buffer's whole contents as a length-prefixed byte array; that buffer's
		/// cursors are not stored.
		/// </summary>
		public Data WriteData(Data value) {
			WriteBytes(value.Stream);
			return this;
		}
		public Data ReadData() {
			// ReadBytes gives null for a zero count. Replacing it with an empty array lets an
			// empty nested buffer come back as an empty Data, because the list constructor would
			// throw on null.
			return new Data(ReadBytes() ?? new byte[0]);
		}
		public void Write(Data value) {
			WriteData(value);
		}
		public Data Read(out Data value) {
			value = ReadData();
			return this;
		}
		public Data IO(ref Data v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public void WriteBool(bool value) {
			if (value) {
				_data.Add(1);
			} else {
				_data.Add(0);
			}
		}
		public bool ReadBool() {
			// Only the byte 1 reads as true; any other value, including 2, reads as false.
			return _data[_readCursorPos++] == 1;
		}
		public void Write(bool value) {
			WriteBool(value);
		}
		public Data Read(out bool value) {
			value = ReadBool();
			return this;
		}
		public Data IO(ref bool v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public void WriteChar(char value) {
			// Keeps only the low eight bits of the char: 'A' (65) becomes the byte 65. ReadChar
			// widens that byte back into a char.
			this.WriteByte((byte)value);
		}
		public char ReadChar() {
			return (char)ReadByte();
		}
		public void Write(char value) {
			WriteChar(value);
		}
		public Data Read(out char value) {
			value = ReadChar();
			return this;
		}
		public Data IO(ref char v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Little-endian: 0x01020304 is appended as 04 03 02 01. For negative values the arithmetic
		/// shift brings in sign bits, but the mask keeps each byte in 0..255, so -1 is appended as
		/// FF FF FF FF.
		/// </summary>
		public Data WriteInt(int value) {

			int _1 = (value) & 0xFF;
			int _2 = (value >> 8) & 0xFF;
			int _3 = (value >> 16) & 0xFF;
			int _4 = (value >> 24) & 0xFF;

			_data.Add((byte)_1);
			_data.Add((byte)_2);
			_data.Add((byte)_3);
			_data.Add((byte)_4);

			return this;
		}
		public int ReadInt() {

			// Reassembles the bytes from low to high. The fourth byte shifted by 24 lands in the
			// sign bit, so FF FF FF FF comes back as -1.
			int _1 = _data[_readCursorPos++];
			int _2 = _data[_readCursorPos++] << 8;
			int _3 = _data[_readCursorPos++] << 16;
			int _4 = _data[_readCursorPos++] << 24;

			return _1 | _2 | _3 | _4;
		}
		public Data Write(int value) {
			return WriteInt(value);
		}
		public Data Read(out int value) {
			value = ReadInt();
			return this;
		}
		public Data IO(ref int v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Uses the same layout as WriteInt, so a uint and an int with the same bits produce
		/// identical bytes.
		/// </summary>
		public void WriteUInt(uint value) {

			byte _1 = (byte)((value) & 0xFF);
			byte _2 = (byte)((value >> 8) & 0xFF);
			byte _3 = (byte)((value >> 16) & 0xFF);
			byte _4 = (byte)((value >> 24) & 0xFF);

			_data.Add(_1);
			_data.Add(_2);
			_data.Add(_3);
			_data.Add(_4);
		}

		public uint ReadUInt() {

			// Each byte is widened to uint before shifting, so the top byte fills bit 31 without
			// passing through a signed int.
			uint _1 = _data[_readCursorPos++];
			uint _2 = ((uint)_data[_readCursorPos++]) << 8;
			uint _3 = ((uint)_data[_readCursorPos++]) << 16;
			uint _4 = ((uint)_data[_readCursorPos++]) << 24;

			return _1 | _2 | _3 | _4;
		}

		public void Write(uint value) {
			this.WriteUInt(value);
		}
		public Data Read(out uint value) {
			value = ReadUInt();
			return this;
		}
		public Data IO(ref uint v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public void WriteShort(short value) {

			// Two bytes, low first: -2 is appended as FE FF.
			int _1 = (value) & 0xFF;
			int _2 = (value >> 8) & 0xFF;

			_data.Add((byte)_1);
			_data.Add((byte)_2);
		}
		public short ReadShort() {

			// Casting the high byte, shifted left by 8, to short restores the sign. Bytes FE FF
			// combine as 0x00FE | 0xFF00, which as a short is -2.
			short _1 = _data[_readCursorPos++];
			short _2 = (short)(_data[_readCursorPos++] << 8);

			return (short)(_1 | _2);
		}
		public void Write(short value) {
			WriteShort(value);
		}
		public Data Read(out short value) {
			value = ReadShort();
			return this;
		}
		public Data IO(ref short v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public void WriteLong(long value) {

			// Eight bytes, little-endian, the same scheme as WriteInt extended to 64 bits.
			long _1 = (value) & 0xFF;
			long _2 = (value >> 8) & 0xFF;
			long _3 = (value >> 16) & 0xFF;
			long _4 = (value >> 24) & 0xFF;
			long _5 = (value >> 32) & 0xFF;
			long _6 = (value >> 40) & 0xFF;
			long _7 = (value >> 48) & 0xFF;
			long _8 = (value >> 56) & 0xFF;

			_data.Add((byte)_1);
			_data.Add((byte)_2);
			_data.Add((byte)_3);
			_data.Add((byte)_4);
			_data.Add((byte)_5);
			_data.Add((byte)_6);
			_data.Add((byte)_7);
			_data.Add((byte)_8);
		}
		public long ReadLong() {

			// Each byte is widened to long before shifting. Shift counts on an int are masked to
			// five bits, so an int shifted by 32 would not move and the upper bytes would overlap
			// the lower ones.
			long _1 = _data[_readCursorPos++];
			long _2 = ((long)_data[_readCursorPos++]) << 8;
			long _3 = ((long)_data[_readCursorPos++]) << 16;
			long _4 = ((long)_data[_readCursorPos++]) << 24;
			long _5 = ((long)_data[_readCursorPos++]) << 32;
			long _6 = ((long)_data[_readCursorPos++]) << 40;
			long _7 = ((long)_data[_readCursorPos++]) << 48;
			long _8 = ((long)_data[_readCursorPos++]) << 56;

			return _1 | _2 | _3 | _4 | _5 | _6 | _7 | _8;
		}
		public void Write(long value) {
			WriteLong(value);
		}
		public Data Read(out long value) {
			value = ReadLong();
			return this;
		}
		public Data IO(ref long v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// The float is stored as text through WriteString rather than as raw bits. ToString here
		/// and float.Parse in ReadFloat both use the current culture, so writer and reader need the
		/// same number format.
		/// </summary>
		public void WriteFloat(float value) {
			if (!ConvertEx.Valid) {
				throw new Exception();
			}

			WriteString(value.ToString());
		}
		public float ReadFloat() {

			// A string that float.Parse can't read throws a FormatException, after the string's
			// bytes have already been consumed.
			return float.Parse(ReadString());
		}
		public Data Write(float value) {
			WriteFloat(value);
			return this;
		}
		public Data Read(out float value) {
			value = ReadFloat();
			return this;
		}
		/// <summary>
		/// ConvertEx.Valid is checked before dispatch, so IO needs it in both directions, while a
		/// direct ReadFloat call does not check it.
		/// </summary>
		public Data IO(ref float v, IOMode io) {
			if (!ConvertEx.Valid) {
				throw new Exception();
			}

			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Uses the same text encoding as WriteFloat, with double.ToString and double.Parse.
		/// </summary>
		public void WriteDouble(double value) {
			if (!ConvertEx.Valid) {
				throw new Exception();
			}

			WriteString(value.ToString());
		}
		public double ReadDouble() {

			return double.Parse(ReadString());
		}
		public Data Write(double value) {
			WriteDouble(value);
			return this;
		}
		public Data Read(out double value) {
			value = ReadDouble();
			return this;
		}
		public Data IO(ref double v, IOMode io) {
			if (!ConvertEx.Valid) {
				throw new Exception();
			}

			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a 4-byte count, then each element as 8 bytes. Null is written as count 0 and
		/// reads back as an empty array, not null.
		/// </summary>
		public void WriteLongArray(long[] value) {

			int len = 0;
			if (value != null) {
				len = value.Length;
			}

			WriteInt(len);
			for (int i = 0; i < len; ++i) {
				WriteLong(value[i]);
			}
		}

		/// <summary>
		/// Elements are collected into a list and then copied out; a count of 0 gives an empty
		/// array.
		/// </summary>
		public long[] ReadLongArray() {
			var list = new List<long>();

			int len = ReadInt();

			for (int i = 0; i < len; ++i) {
				list.Add(ReadLong());
			}

			return list.ToArray();
		}

		public void Write(long[] value) {
			WriteLongArray(value);
		}
		public Data Read(out long[] value) {
			value = ReadLongArray();
			return this;
		}
		public Data IO(ref long[] v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Has the same layout as WriteLongArray, so data written here can be read back with
		/// ReadLongArray and the other way round.
		/// </summary>
		public void WriteLongList(List<long> value) {

			int len = 0;
			if (value != null) {
				len = value.Count;
			}

			WriteInt(len);
			for (int i = 0; i < len; ++i) {
				WriteLong(value[i]);
			}
		}

		public List<long> ReadLongList() {
			var list = new List<long>();

			int len = ReadInt();

			for (int i = 0; i < len; ++i) {
				list.Add(ReadLong());
			}

			return list;
		}

		public void Write(List<long> value) {
			WriteLongList(value);
		}
		public Data Read(out List<long> value) {
			value = ReadLongList();
			return this;
		}
		public Data IO(ref List<long> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then two bytes per element. Null is written as count 0 and becomes an
		/// empty list on reading.
		/// </summary>
		public Data WriteShortList(List<short> shortList) {
			int len = 0;
			if (shortList != null) {
				len = shortList.Count;
			}

			WriteInt(len);
			for (int i = 0; i < len; ++i) {
				WriteShort(shortList[i]);
			}

			return this;
		}
		public Data Write(List<short> v) {
			return this.WriteShortList(v);
		}

		public List<short> ReadShortList() {
			var list = new List<short>();

			int len = ReadInt();

			for (int i = 0; i < len; ++i) {
				list.Add(ReadShort());
			}

			return list;
		}
		public Data Read(out List<short> sl) {
			sl = ReadShortList();
			return this;
		}
		public Data IO(ref List<short> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes the UTF-8 bytes after a 16-bit length. Null is written as an empty string and
		/// reads back as an empty string, not null. The limit is ushort.MaxValue bytes, not
		/// characters, and it is checked before anything is appended.
		/// </summary>
		public void WriteString(string value) {

			if (value == null) {
				value = "";
			}

			var bs = Encoding.UTF8.GetBytes(value);

			if (bs.Length > ushort.MaxValue) {
				throw new ArgumentException("value");
			}

			// Lengths above short.MaxValue wrap negative in the cast but keep their bits. For
			// example, 40000 is stored as the short -25536 (bytes 40 9C).
			WriteShort((short)bs.Length);

			_data.AddRange(bs);
		}
		public string ReadString() {

			// Reading the short back as ushort lets lengths 32768..65535 round-trip; -25536
			// becomes 40000 again.
			int len = (ushort)ReadShort();

			// Decodes len bytes starting at the read cursor, then advances past them. A length
			// beyond the remaining bytes makes GetString throw ArgumentOutOfRangeException.
			var str = Encoding.UTF8.GetString(_data.ToArray(), _readCursorPos, len);
			_readCursorPos += len;

			return str;
		}
		public void Write(string value) {
			WriteString(value);
		}
		public Data Read(out string value) {
			value = ReadString();
			return this;
		}
		public Data IO(ref string v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then each string; a null element is written as an empty string, because
		/// WriteString maps null that way.
		/// </summary>
		public void WriteStringArray(string[] value) {
			if (value == null) {
				WriteInt(0);
			} else {
				WriteInt(value.Length);
			}

			if (value != null) {
				foreach (var val in value) {
					WriteString(val);
				}
			}
		}
		/// <summary>
		/// A null array written as count 0 comes back as an empty array.
		/// </summary>
		public string[] ReadStringArray() {
			var list = new List<string>();

			int len = ReadInt();

			for (int i = 0; i < len; ++i) {
				list.Add(ReadString());
			}

			return list.ToArray();
		}
		public void Write(string[] value) {
			WriteStringArray(value);
		}
		public Data Read(out string[] value) {
			value = ReadStringArray();
			return this;
		}
		public Data IO(ref string[] v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Has the same layout as WriteStringArray, so string arrays and lists are interchangeable
		/// in the buffer.
		/// </summary>
		public void WriteStringList(List<string> value) {

			if (value == null) {
				WriteInt(0);
			} else {
				WriteInt(value.Count);
			}

			if (value != null) {
				foreach (var s in value) {
					WriteString(s);
				}
			}
		}
		public List<string> ReadStringList() {
			var list = new List<string>();

			int len = ReadInt();

			for (int i = 0; i < len; ++i) {
				list.Add(ReadString());
			}

			return list;
		}
		public void Write(List<string> value) {
			WriteStringList(value);
		}
		public Data Read(out List<string> value) {
			value = ReadStringList();
			return this;
		}
		public Data IO(ref List<string> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Stores the endpoint as its ToString text; null is written as an empty string, which
		/// ReadIPEndPoint maps back to null.
		/// </summary>
		public void WriteIPEndPoint(IPEndPoint value) {

			if (value != null) {
				WriteString(value.ToString());
			} else {
				WriteString("");
			}
		}
		public IPEndPoint ReadIPEndPoint() {

			var str = this.ReadString();

			if (str.Length == 0) {
				return null;
			}

			// Splitting at the last colon makes the port always the final field. An IPv6 text such
			// as [addr]:port keeps its inner colons in the address part, and Trim removes the
			// brackets before IPAddress.Parse. Text with no colon gives idx -1, and Substring then
			// throws.
			int idx = str.LastIndexOf(':');
			string[] arr = { str.Substring(0, idx).Trim('[', ']'), str.Substring(idx + 1) };

			return new IPEndPoint(IPAddress.Parse(arr[0]), int.Parse(arr[1]));
		}
		public void Write(IPEndPoint value) {
			WriteIPEndPoint(value);
		}
		public Data Read(out IPEndPoint value) {
			value = ReadIPEndPoint();
			return this;
		}
		public Data IO(ref IPEndPoint v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// value must not be null, because its Count is read with no null check. Individual
		/// endpoints may be null and are written as empty strings.
		/// </summary>
		public void WriteIPEndPointList(List<IPEndPoint> value) {
			WriteInt(value.Count);
			for (int i = 0; i < value.Count; ++i) {
				WriteIPEndPoint(value[i]);
			}
		}
		public List<IPEndPoint> ReadIPEndPointList() {

			int len = ReadInt();

			var ret = new List<IPEndPoint>();
			for (int i = 0; i < len; ++i) {
				ret.Add(ReadIPEndPoint());
			}

			return ret;
		}
		public void Write(List<IPEndPoint> value) {
			WriteIPEndPointList(value);
		}
		public Data Read(out List<IPEndPoint> value) {
			value = ReadIPEndPointList();
			return this;
		}
		public Data IO(ref List<IPEndPoint> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Each entry writes its LAN endpoint and then its WAN endpoint, and ReadIPEndPointExList
		/// reads them back in that order. A null list is written as count 0.
		/// </summary>
		public Data WriteIPEndPointExList(IPEndPointExList value) {

			if (value == null) {
				WriteInt(0);
			} else {
				WriteInt(value.Count);
			}

			if (value != null) {
				foreach (var v in value) {
					WriteIPEndPoint(v.LAN);
					WriteIPEndPoint(v.WAN);
				}
			}

			return this;
		}
		public Data Write(IPEndPointExList v) {
			return this.WriteIPEndPointExList(v);
		}

		/// <summary>
		/// A count of 0 yields an empty list, so a null list written earlier comes back empty.
		/// </summary>
		public IPEndPointExList ReadIPEndPointExList() {

			var ret = new IPEndPointExList();

			int len = this.ReadInt();
			for (int i = 0; i < len; ++i) {
				var addr = new IPEndPointEx();
				addr.LAN = this.ReadIPEndPoint();
				addr.WAN = this.ReadIPEndPoint();
				ret.Add(addr);
			}

			return ret;
		}

		public Data Read(out IPEndPointExList v) {
			v = ReadIPEndPointExList();
			return this;
		}

		public Data IO(ref IPEndPointExList v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// DateTime.ToBinary packs the ticks and the Kind into one long, so FromBinary restores the
		/// Kind too. A Local value is stored as UTC and converted back to the reading machine's
		/// local time.
		/// </summary>
		public void WriteDateTime(DateTime value) {
			WriteLong(value.ToBinary());
		}

		public DateTime ReadDateTime() {
			long dt = ReadLong();
			return DateTime.FromBinary(dt);
		}

		public void Write(DateTime value) {
			WriteDateTime(value);
		}

		public Data Read(out DateTime value) {
			value = ReadDateTime();
			return this;
		}
		public Data IO(ref DateTime v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// 写入颜色
		/// </summary>
		/// <param name="value">颜色</param>
		public Data WriteColor(Color value) {
			// ToArgb packs alpha, red, green and blue into one int. Color.FromArgb restores the
			// components but not a known-color name, so a named color reads back as an unnamed one
			// with the same value.
			this.WriteInt(value.ToArgb());
			return this;

		}
		public Data Write(Color v) {
			return this.WriteColor(v);
		}

		/// <summary>
		/// 读取颜色
		/// </summary>
		/// <returns>颜色</returns>
		public Color ReadColor() {
			return Color.FromArgb(this.ReadInt());
		}
		public Data Read(out Color v) {
			v = this.ReadColor();
			return this;
		}
		public Data IO(ref Color v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// 写入字体
		/// </summary>
		/// <param name="value">字体</param>
		public Data WriteFont(Font value) {
			// Writes the family name, then the size and style as ints. The size cast truncates, so
			// 10.5 is stored and restored as 10, and the font's unit is not stored.
			this.WriteString(value.FontFamily.Name);
			this.WriteInt((int)value.Size);
			this.WriteInt((int)value.Style);
			return this;
		}
		public Data Write(Font v) {
			return this.WriteFont(v);
		}

		/// <summary>
		/// 读取字体
		/// </summary>
		/// <returns>字体</returns>
		public Font ReadFont() {
			string fontName = this.ReadString();
			// The stored int is widened back to float for the constructor, which treats it as a
			// size in points.
			float emSize = this.ReadInt();
			FontStyle fontStyle = (FontStyle)this.ReadInt();

			Font ret = null;
			try {
				// A family name that isn't installed normally doesn't throw here; a different
				// family is substituted instead, which is why the name is compared below.
				ret = new Font(fontName, emSize, fontStyle);
			}
			catch (Exception e) {
				// A constructor error is shown in a message box, with the error text as the
				// caption, and null is returned. Callers must accept a null Font, though the
				// font's bytes are already consumed, so later reads stay aligned.
				MessageBox.Show("", e.Message);
				return null;
			}

			// A substituted family shows up as a different name. The font is still returned, but a
			// warning naming the missing font is added to the global message form.
			if (ret == null || ret.FontFamily.Name != fontName) {
				string msg = "【系统缺少字体“" + fontName + "”，请安装此字体后，再使用本软件】";
				Form_GlobalMessage.AppendMessageAndShowForm("警告", msg, true);
			}

			return ret;
		}
		public Data Read(out Font v) {
			v = this.ReadFont();
			return this;
		}
		public Data IO(ref Font v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			}
			else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			}
			else {
				throw new Exception();
			}
		}

		public Data WritePoint(Point value) {

			WriteInt(value.X);
			WriteInt(value.Y);

			return this;
		}
		public Data Write(Point v) {
			return this.WritePoint(v);
		}

		public Point ReadPoint() {

			int x = ReadInt();
			int y = ReadInt();

			return new Point(x, y);
		}
		public Data Read(out Point v) {
			v = ReadPoint();
			return this;
		}
		public Data IO(ref Point v, IOMode io) {
			// Unlike the other IO overloads, any mode other than ReadFromData writes here, so an
			// unknown mode never throws.
			if (io == IOMode.ReadFromData) {
				v = this.ReadPoint();
			} else {
				this.WritePoint(v);
			}
			return this;
		}

		public Data WritePointF(PointF value) {

			// Each coordinate is written as float text through WriteFloat, so this needs
			// ConvertEx.Valid and the same culture on the reading side.
			WriteFloat(value.X);
			WriteFloat(value.Y);

			return this;
		}
		public Data Write(PointF v) {
			return this.WritePointF(v);
		}

		public PointF ReadPointF() {

			float x = ReadFloat();
			float y = ReadFloat();

			return new PointF(x, y);
		}
		public Data Read(out PointF v) {
			v = ReadPointF();
			return this;
		}
		public Data IO(ref PointF v, IOMode io) {
			if (io == IOMode.ReadFromData) {
				v = this.ReadPointF();
			} else {
				this.WritePointF(v);
			}
			return this;
		}

		public Data WritePointList(List<Point> value) {

			int count = 0;
			if (value != null) {
				count = value.Count;
			}

			// The count is written even for a null list, so a null list reads back as an empty
			// one.
			WriteInt(count);

			if (value != null) {
				// The list is locked while it is enumerated, so other code that locks on the same
				// list can't change it during the write.
				lock (value) {
					foreach (var v in value) {
						WritePoint(v);
					}
				}
			}

			return this;
		}
		public Data Write(List<Point> v) {
			return this.WritePointList(v);
		}

		public List<Point> ReadPointList() {

			int count = ReadInt();

			var list = new List<Point>();

			for (int i = 0; i < count; ++i) {
				list.Add(ReadPoint());
			}

			return list;
		}
		public Data Read(out List<Point> v) {
			v = ReadPointList();
			return this;
		}
		public Data IO(ref List<Point> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public Data WriteSize(Size value) {

			// Writes Width and then Height, 4 bytes each.
			WriteInt(value.Width);
			WriteInt(value.Height);

			return this;
		}
		public Data Write(Size v) {
			return this.WriteSize(v);
		}

		public Size ReadSize() {

			int width = ReadInt();
			int height = ReadInt();

			return new Size(width, height);
		}
		public Data Read(out Size v) {
			v = ReadSize();
			return this;
		}
		public Data IO(ref Size v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public Data WriteSizeF(SizeF value) {

			// Both dimensions are written as float text, as in WritePointF.
			WriteFloat(value.Width);
			WriteFloat(value.Height);

			return this;
		}
		public Data Write(SizeF v) {
			return this.WriteSizeF(v);
		}

		public SizeF ReadSizeF() {

			float width = ReadFloat();
			float height = ReadFloat();

			return new SizeF(width, height);
		}
		public Data Read(out SizeF v) {
			v = ReadSizeF();
			return this;
		}
		public Data IO(ref SizeF v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public Data WriteRectangle(Rectangle value) {
			// Writes the Point and then the Size, so a rectangle becomes four ints in X, Y, Width,
			// Height order.
			WritePoint(value.Location);
			WriteSize(value.Size);
			return this;
		}
		public Data Write(Rectangle v) {
			return this.WriteRectangle(v);
		}

		public Rectangle ReadRectangle() {
			var location = ReadPoint();
			var size = this.ReadSize();
			return new Rectangle(location, size);
		}
		public Data Read(out Rectangle v) {
			v = ReadRectangle();
			return this;
		}
		public Data IO(ref Rectangle v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes the location and then the size, as four float strings.
		/// </summary>
		public Data WriteRectangleF(RectangleF value) {
			WritePointF(value.Location);
			WriteSizeF(value.Size);
			return this;
		}

		public Data Write(RectangleF v) {
			return this.WriteRectangleF(v);
		}

		public RectangleF ReadRectangleF() {
			var location = ReadPointF();
			var size = this.ReadSizeF();
			return new RectangleF(location, size);
		}

		public Data Read(out RectangleF v) {
			v = ReadRectangleF();
			return this;
		}

		public Data IO(ref RectangleF v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a presence flag and, when an image is present, its PNG encoding as a
		/// length-prefixed byte array. PNG is used whatever the image's own format was.
		/// </summary>
		public Data WriteImage(Image img) {
			if (img == null) {
				WriteBool(false);
			}
			else {
				WriteBool(true);

				using (MemoryStream ms = new MemoryStream()) {
					// Locking img keeps other code that locks on the same image from using it
					// while Save runs.
					lock (img) {
						img.Save(ms, ImageFormat.Png);
					}

					this.WriteBytes(ms.ToArray());
				}
			}

			return this;
		}

		public Data WriteImage(Image img, bool limitImageSize) {
			if (limitImageSize) {
				// The image that is written is whatever ImageHelper.LimitImageSize returns, not
				// necessarily the one passed in.
				img = ImageHelper.LimitImageSize(img, 240000);
			}

			this.WriteImage(img);

			return this;
		}

		public Data Write(Image img) {
			return this.WriteImage(img);
		}

		public Image ReadImage() {
			bool hasImage = this.ReadBool();
			if (hasImage) {
				// Image.FromStream needs its stream to stay open for the image's lifetime, so this
				// MemoryStream is left with the image instead of being disposed.
				var ms = new MemoryStream(this.ReadBytes());
				return Image.FromStream(ms);
			} else {
				return null;
			}
		}

		public Data Read(out Image v) {
			v = this.ReadImage();
			return this;
		}
		/// <summary>
		/// A null image is allowed in both directions; it is carried only by the false presence
		/// flag.
		/// </summary>
		public Data IO(ref Image v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then a key string and a value string for each entry. A null dictionary
		/// becomes count 0 and reads back as an empty dictionary.
		/// </summary>
		public Data WriteString2StringDictionary(Dictionary<string, string> value) {
			if (value == null) {
				this.WriteInt(0);
			} else {
				this.WriteInt(value.Count);
				if (value != null) {
					foreach (KeyValuePair<string, string> p in value) {
						this.WriteString(p.Key);
						this.WriteString(p.Value);
					}
				}
			}

			return this;
		}
		public Data Write(Dictionary<string, string> value) {
			return this.WriteString2StringDictionary(value);
		}

		public Dictionary<string, string> ReadString2StringDictionary() {
			var dict = new Dictionary<string, string>();

			var len = this.ReadInt();
			for (int i = 0; i < len; ++i) {
				// Arguments are evaluated left to right, so the key string is read before the
				// value string, matching the write order. A repeated key makes Add throw.
				dict.Add(this.ReadString(), this.ReadString());
			}

			return dict;
		}

		public Data Read(out Dictionary<string, string> v) {
			v = ReadString2StringDictionary();
			return this;
		}
		public Data IO(ref Dictionary<string, string> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Each value goes through Write(float), so it is stored as float text and needs
		/// ConvertEx.Valid.
		/// </summary>
		public Data WriteString2FloatDictionary(Dictionary<string, float> value) {
			if (value == null) {
				this.WriteInt(0);
			} else {
				this.WriteInt(value.Count);
				if (value != null) {
					foreach (KeyValuePair<string, float> p in value) {
						this.Write(p.Key);
						this.Write(p.Value);
					}
				}
			}

			return this;
		}
		public Data Write(Dictionary<string, float> value) {
			return this.WriteString2FloatDictionary(value);
		}

		public Dictionary<string, float> ReadString2FloatDictionary() {
			var dict = new Dictionary<string, float>();

			var len = this.ReadInt();
			for (int i = 0; i < len; ++i) {
				dict.Add(this.ReadString(), this.ReadFloat());
			}

			return dict;
		}

		public Data Read(out Dictionary<string, float> v) {
			v = ReadString2FloatDictionary();
			return this;
		}

		public Data IO(ref Dictionary<string, float> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			}
			else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			}
			else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Each image goes through WriteImage with the given limit flag and is followed by its int
		/// value. A null dictionary becomes count 0.
		/// </summary>
		public Data WriteImage2IntDictionay(Dictionary<Image, int> images, bool limitImageSize) {

			if (images == null) {
				this.WriteInt(0);
			} else {
				this.WriteInt(images.Count);
			}

			if (images != null) {
				foreach (KeyValuePair<Image, int> p in images) {
					this.WriteImage(p.Key, limitImageSize);
					this.WriteInt(p.Value);
				}
			}

			return this;
		}
		/// <summary>
		/// This overload always passes true, so images written through Write or IO are limited in
		/// size.
		/// </summary>
		public Data Write(Dictionary<Image, int> images) {
			return this.WriteImage2IntDictionay(images, true);
		}

		public Dictionary<Image, int> ReadImage2IntDictionay() {
			var dict = new Dictionary<Image, int>();

			var len = this.ReadInt();
			for (int i = 0; i < len; ++i) {
				// The image is read before its int value, matching the write order. Each read
				// produces a new Image object, and images compare by reference, so the keys don't
				// collide.
				dict.Add(this.ReadImage(), this.ReadInt());
			}

			return dict;
		}

		public Data Read(out Dictionary<Image, int> v) {
			v = ReadImage2IntDictionay();
			return this;
		}
		public Data IO(ref Dictionary<Image, int> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		public Data WriteString2ImageDictionay(Dictionary<string, Image> images, bool limitImageSize) {

			if (images == null) {
				this.WriteInt(0);
			} else {
				this.WriteInt(images.Count);
			}

			if (images != null) {
				foreach (KeyValuePair<string, Image> p in images) {
					this.WriteString(p.Key);
					this.WriteImage(p.Value, limitImageSize);
				}
			}

			return this;
		}
		public Data Write(Dictionary<string, Image> images) {
			return this.WriteString2ImageDictionay(images, true);
		}

		public Dictionary<string, Image> ReadString2ImageDictionay() {
			var dict = new Dictionary<string, Image>();

			var len = this.ReadInt();
			for (int i = 0; i < len; ++i) {
				// A repeated string key makes Add throw.
				dict.Add(this.ReadString(), this.ReadImage());
			}

			return dict;
		}

		public Data Read(out Dictionary<string, Image> v) {
			v = ReadString2ImageDictionay();
			return this;
		}
		public Data IO(ref Dictionary<string, Image> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then a 4-byte key and an 8-byte value for each entry.
		/// </summary>
		public Data WriteInt2LongDictionary(Dictionary<int, long> value) {

			int count = 0;
			if (value != null) {
				count = value.Count;
			}

			this.WriteInt(count);
			if (value != null) {
				foreach (var p in value) {
					this.WriteInt(p.Key);
					this.WriteLong(p.Value);
				}
			}

			return this;
		}
		public Data Write(Dictionary<int, long> value) {
			return this.WriteInt2LongDictionary(value);
		}

		public Dictionary<int, long> ReadInt2LongDictionary() {

			var ret = new Dictionary<int, long>();

			int count = this.ReadInt();
			for (int i = 0; i < count; ++i) {
				int k = this.ReadInt();
				long v = this.ReadLong();

				// Assigning through the indexer means a repeated key keeps its last value instead
				// of throwing.
				ret[k] = v;
			}


			return ret;
		}
		public Data Read(out Dictionary<int, long> v) {
			v = this.ReadInt2LongDictionary();
			return this;
		}
		public Data IO(ref Dictionary<int, long> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then an 8-byte key and a 4-byte value for each entry; null becomes count
		/// 0.
		/// </summary>
		public void WriteLong2Int(Dictionary<long, int> value) {

			int count = 0;
			if (value != null) {
				count = value.Count;
			}

			this.WriteInt(count);
			if (value != null) {
				foreach (var p in value) {
					this.WriteLong(p.Key);
					this.WriteInt(p.Value);
				}
			}
		}

		public Dictionary<long, int> ReadLong2Int() {

			var ret = new Dictionary<long, int>();

			int count = this.ReadInt();
			for (int i = 0; i < count; ++i) {
				long k = this.ReadLong();
				int v = this.ReadInt();

				ret[k] = v;
			}


			return ret;
		}
		public void Write(Dictionary<long, int> value) {
			WriteLong2Int(value);
		}
		public Data Read(out Dictionary<long, int> value) {
			value = ReadLong2Int();
			return this;
		}
		public Data IO(ref Dictionary<long, int> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then an 8-byte key and a length-prefixed string for each entry; a null
		/// value string is stored as an empty string.
		/// </summary>
		public void WriteLong2String(Dictionary<long, string> value) {

			int count = 0;
			if (value != null) {
				count = value.Count;
			}

			this.WriteInt(count);
			if (value != null) {
				foreach (var p in value) {
					this.WriteLong(p.Key);
					this.WriteString(p.Value);
				}
			}
		}

		public Dictionary<long, string> ReadLong2String() {

			var ret = new Dictionary<long, string>();

			int count = this.ReadInt();
			for (int i = 0; i < count; ++i) {
				long k = this.ReadLong();
				string v = this.ReadString();

				ret[k] = v;
			}


			return ret;
		}
		public void Write(Dictionary<long, string> value) {
			WriteLong2String(value);
		}
		public Data Read(out Dictionary<long, string> value) {
			value = ReadLong2String();
			return this;
		}
		public Data IO(ref Dictionary<long, string> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Each value is a nested short list with its own count; a null value list is written as an
		/// empty one and reads back empty.
		/// </summary>
		public Data WriteInt2ShortList(Dictionary<int, List<short>> value) {

			int count = 0;
			if (value != null) {
				count = value.Count;
			}

			this.WriteInt(count);
			if (value != null) {
				foreach (var p in value) {
					this.WriteInt(p.Key);
					this.WriteShortList(p.Value);
				}
			}

			return this;
		}
		public Data Write(Dictionary<int, List<short>> v) {
			return this.WriteInt2ShortList(v);
		}

		public Dictionary<int, List<short>> ReadInt2ShortList() {

			var ret = new Dictionary<int, List<short>>();

			int count = this.ReadInt();
			for (int i = 0; i < count; ++i) {
				int k = this.ReadInt();
				List<short> v = this.ReadShortList();

				// Add throws if a key repeats.
				ret.Add(k, v);
			}


			return ret;
		}
		public Data Read(out Dictionary<int, List<short>> v) {
			v = this.ReadInt2ShortList();
			return this;
		}
		public Data IO(ref Dictionary<int, List<short>> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// Writes a count, then a key string and an 8-byte DateTime for each entry.
		/// </summary>
		public Data WriteString2DateTimeDictionary(Dictionary<string, DateTime> value) {

			if (value == null) {
				this.WriteInt(0);

			} else {
				this.WriteInt(value.Count);

				foreach (var p in value) {

					this.WriteString(p.Key);
					this.WriteDateTime(p.Value);
				}
			}

			return this;
		}
		public Data Write(Dictionary<string, DateTime> v) {
			return this.WriteString2DateTimeDictionary(v);
		}

		public Dictionary<string, DateTime> ReadString2DateTimeDictionary() {

			var ret = new Dictionary<string, DateTime>();

			int count = this.ReadInt();
			for (int i = 0; i < count; ++i) {
				string key = this.ReadString();
				DateTime value = this.ReadDateTime();

				// A repeated key keeps its last value.
				ret[key] = value;
			}

			return ret;
		}
		public Data Read(out Dictionary<string, DateTime> v) {
			v = this.ReadString2DateTimeDictionary();
			return this;
		}
		public Data IO(ref Dictionary<string, DateTime> v, IOMode io) {
			if (io == IOMode.WriteIntoData) {
				this.Write(v);
				return this;
			} else if (io == IOMode.ReadFromData) {
				return this.Read(out v);
			} else {
				throw new Exception();
			}
		}

		/// <summary>
		/// This IO overload has no WriteX/ReadX pair. Writing needs a non-null dictionary, because
		/// Count is read directly. Reading merges into the dictionary passed in instead of creating
		/// a new one, so it must already exist; names already in it are overwritten and other
		/// entries are kept. Any other mode does nothing and returns this.
		/// </summary>
		public Data IO(ref Dictionary<string, Color> colorNameValues, IOMode io) {

			if (io == IOMode.WriteIntoData) {
				this.WriteInt(colorNameValues.Count);
				foreach (var p in colorNameValues) {
					WriteString(p.Key);
					WriteColor(p.Value);
				}
			}
			else if (io == IOMode.ReadFromData) {

				var count = this.ReadInt();
				for (int i = 0; i < count; ++i) {
					string name = this.ReadString();
					var color = this.ReadColor();
					colorNameValues[name] = color;
				}
			}

			return this;
		}

		#endregion
	}
}
