/*
 * Turns three bytes into a signed integer by reading the low 20 bits (the low four bits of b1,
 * then b2 and b3) as a two's-complement value.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.Misc
{
    public class HP203xHelper
    {
        public static int CalculateYuanma_HP203B(byte b1, byte b2, byte b3)
        {
            // Bit 3 of b1 is bit 19 of the 20-bit value, its sign bit; when it is clear, the
            // result is just the 20 bits, at most 524287.
            if ((b1 & 0x08) == 0)
            {
                //正数
                return ((b1 & 0x0f) << 16) | ((b2 & 0xff) << 8) | (b3 & 0xff);
            }
            else
            {
                //负数;
                int iValue = (b1 << 16) | (b2 << 8) | b3;

                // Inverting the low 20 bits, adding one and negating equals the 20-bit value minus
                // 1048576. Bytes 0x0F, 0xFF, 0xFF give -1, and 0x08, 0x00, 0x00 give -524288; the
                // upper four bits of b1 are ignored.
                List<int> list = new List<int>();

                for (int i = 0; i < 20; i++)
                {
                    list.Add((iValue >> i) & 0x01);
                }
                //逐位取反
                for (int i = 0; i < 20; i++)
                {
                    list[i] = list[i] == 0 ? 1 : 0;
                }

                iValue = 0;
                for (int i = 0; i < 20; i++)
                {
                    iValue = iValue + (int)(Math.Pow(2, i) * list[i]);
                }
                iValue++;
                iValue = 0 - iValue;
                return iValue;
            }
        }
    }
}
