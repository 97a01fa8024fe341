/*
 * Packs a BitArray into bytes, rounding the count up, so 10 bits give 2 bytes and the unused high
 * bits of the last byte stay 0.
 */
using System.Collections;

namespace ZalreRen.Helpers
{
    public static class BitArrayHelper
    {
        public static byte[] ToBytes(this BitArray bitArray)
        {
            int byteCount = bitArray.Length / 8;
            if (bitArray.Length % 8 > 0)
            {
                byteCount++;
            }

            byte[] bytes = new byte[byteCount];
            bitArray.CopyTo(bytes, 0);
            return bytes;
        }
    }
}
