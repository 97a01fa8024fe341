/*
 * Stores a width-by-height grid of flags in one BitArray, row by row, at index v * width + u. It
 * can export the grid as packed bytes through BitArrayHelper.ToBytes.
 */
using System.Collections;

namespace ZalreRen.Helpers
{
    public class BitArray2
    {
        private readonly BitArray _bitArray;
        private readonly int _width;
        private readonly int _height;

        public int Width => _width;

        public int Height => _height;

        public BitArray2(int width, int height)
        {
            _width = width;
            _height = height;
            _bitArray = new BitArray(width * height);
        }
        
        public BitArray2(int width, int height, byte[] b)
        {
            _width = width;
            _height = height;
            // The bit count comes from the bytes, eight per byte, so a 10-cell grid loaded from 2
            // bytes holds 16 bits.
            _bitArray = new BitArray(b);
        }

        /// <summary>
        /// Both coordinates must be zero or greater.
        /// </summary>
        public bool HasCell(int u,int v)
        {
            return v * _width + u < _bitArray.Length && u >= 0 && v >= 0;
        }

        public bool this[int u, int v]
        {
            get => _bitArray[v * _width + u];
            set => _bitArray[v * _width + u] = value;
        }

        public byte[] ToBytes()
        {
            return BitArrayHelper.ToBytes(_bitArray);
        }
    }
}
