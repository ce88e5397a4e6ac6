/*
 * Converts text to and from a quoted-printable style encoding whose bytes are gb2312. Decode walks
 * the input line by line, copies printable ASCII, and turns runs of =XX escapes into bytes decoded
 * together as gb2312. It skips the "= " soft break and joins lines with a single space unless a
 * line ends in '='. Encode turns the text into gb2312 bytes, writes printable bytes as they are
 * and all others as =XX, and calls CheckLineLength before each write so that a "= " soft break is
 * inserted near the 76-character limit. Line breaks come out as spaces.
 */
using System;
using System.Text;
using System.IO;

namespace WelreNor.Misc
{
    public class Encoding_QuotedPrintable
    {
        public static string Decode(string input)
        {
            Encoding encoding = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            StringReader reader = new StringReader(input);
            string line = reader.ReadLine();
            while (line != null)
            {
                bool addLineBreakSpace = true;
                // Line text is read through Encoding.ASCII, so any non-ASCII character becomes '?'
                // and is then copied as printable.
                byte[] bytes = Encoding.ASCII.GetBytes(line.ToCharArray());
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Printable ASCII 33 to 126 except '=' (61), plus tab and space, is copied
                    // unchanged.
                    if (((bytes[i] >= 33) && (bytes[i] <= 60)) || ((bytes[i] >= 62) && (bytes[i] <= 126)) || ((bytes[i] == 9) || (bytes[i] == 0x20)))
                    {
                        sb.Append(Convert.ToChar(bytes[i]));
                    }
                    else if (bytes[i] == 0x3d)
                    {
                        // A '=' as the final byte is a soft line break: nothing is appended, and
                        // the next line is joined without a space.
                        if (i == (bytes.Length - 1))
                        {
                            addLineBreakSpace = false;
                            break;
                        }
                        // =3D is the escaped '=' itself.
                        if ((bytes[i + 1] == 0x33) && (bytes[i + 2] == 0x44))
                        {
                            i++;
                            i++;
                            sb.Append("=");
                        }
                        else
                        {
                            // A soft break written as "= " is skipped.
                            if (bytes[i + 1] == 0x20)
                            {
                                i++;
                                continue;
                            }
                            // A run of consecutive "=XX" escapes is gathered and decoded together
                            // as gb2312 bytes, so single-byte and two-byte characters both work.
                            MemoryStream escapedBytes = new MemoryStream();
                            // The loop continues while the next byte is another '=' with two bytes
                            // after it and no following space, so =XX=YY becomes two bytes decoded
                            // in one GetString call; a non-hex pair makes Convert.ToByte throw
                            // FormatException.
                            do
                            {
                                escapedBytes.WriteByte(Convert.ToByte(Convert.ToChar(bytes[i + 1]).ToString() + Convert.ToChar(bytes[i + 2]).ToString(), 0x10));
                                i += 3;
                            }
                            while (((i + 2) < bytes.Length) && (bytes[i] == 0x3d) && (bytes[i + 1] != 0x20));
                            // i already points past the run; stepping back one offsets the for
                            // loop's i++.
                            i--;
                            sb.Append(encoding.GetString(escapedBytes.ToArray()));
                        }
                    }
                }
                line = reader.ReadLine();
                // Each hard line break in the input becomes one space, so the decoded output never
                // contains newlines.
                if ((line != null) && addLineBreakSpace)
                {
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }

        public static string Encode(string input)
        {
            Encoding encoding = Encoding.GetEncoding("gb2312");
            int currentLineLength = 0;
            // Characters that gb2312 cannot represent are replaced by '?' during GetBytes.
            byte[] bytes = encoding.GetBytes(input.ToCharArray());
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if ((bytes[i] == 10) || (bytes[i] == 13))
                {
                    // CR followed by LF counts as one break: a single space is written, the line
                    // length resets, and i skips the LF. GetNextByte returns -1 past the end, so a
                    // final CR fails this test.
                    if ((bytes[i] == 13) && (GetNextByte(i, bytes, 1) == 10))
                    {
                        CheckLineLength(0x4c, ref currentLineLength, 0, sb);
                        sb.Append(" ");
                        currentLineLength = 0;
                        i++;
                    }
                    else
                    {
                        if (bytes[i] == 10)
                        {
                            CheckLineLength(0x4c, ref currentLineLength, 0, sb);
                            sb.Append(" ");
                            currentLineLength = 0;
                        }
                        // A CR without a following LF is kept as the escape =0D.
                        if (bytes[i] == 13)
                        {
                            CheckLineLength(0x4c, ref currentLineLength, 3, sb);
                            sb.Append("=" + ConvertToHex(bytes[i]));
                        }
                    }
                    continue;
                }
                // '=' (61) is excluded here and falls through to the escape at the end of the
                // loop, giving =3D.
                if (((bytes[i] >= 33) && (bytes[i] <= 60)) || ((bytes[i] >= 62) && (bytes[i] <= 126)))
                {
                    CheckLineLength(0x4c, ref currentLineLength, 1, sb);
                    sb.Append(Convert.ToChar(bytes[i]));
                    continue;
                }
                // Tab and space are checked with a length of 0, so they only wrap when the line is
                // already at the limit; afterwards they count as one character.
                if ((bytes[i] == 9) || (bytes[i] == 0x20))
                {
                    CheckLineLength(0x4c, ref currentLineLength, 0, sb);
                    sb.Append(Convert.ToChar(bytes[i]));
                    currentLineLength++;
                    continue;
                }
                CheckLineLength(0x4c, ref currentLineLength, 3, sb);
                sb.Append("=" + ConvertToHex(bytes[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Wraps when adding newStringLength would bring the line to maxLineLength - 1 or beyond,
        /// leaving room for the soft break. With max 76, current 72 and a 3-byte escape, 72+3+1 =
        /// 76 triggers "= " and the new line starts at length 3. With current 71, the line would
        /// grow to 74 without a break. The "= " form matches the soft break that Decode skips.
        /// </summary>
        private static void CheckLineLength(int maxLineLength, ref int currentLineLength, int newStringLength, StringBuilder sb)
        {
            if (((currentLineLength + 1) == maxLineLength) || ((currentLineLength + newStringLength) + 1) >= maxLineLength)
            {
                sb.Append("= ");
                currentLineLength = newStringLength;
            }
            else
            {
                currentLineLength += newStringLength;
            }
        }

        private static int GetNextByte(int index, byte[] bytes, int shiftValue)
        {
            int position = index + shiftValue;
            // Returns -1 for any position outside the array, which no byte value can equal.
            if (((position < 0) || (position > (bytes.Length - 1))) || (bytes.Length == 0))
            {
                return -1;
            }
            return bytes[position];
        }

        private static string ConvertToHex(byte number)
        {
            // Convert.ToString in base 16 drops the leading zero, so 0x0A gives "A", which is
            // padded to "0A"; letters are uppercased.
            string hex = Convert.ToString(number, 0x10).ToUpper();
            if (hex.Length != 2)
            {
                return ("0" + hex);
            }
            return hex;
        }
    }
}
