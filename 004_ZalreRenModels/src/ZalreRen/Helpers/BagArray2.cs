/*
 * Stores class items in a fixed MaxHeight-by-MaxWidth grid. Only cells inside a Width-by-Height
 * window that are also among the first SlotsEnabled cells, counted row by row, are reachable.
 * Reads outside that area return null and writes there are ignored, so callers can resize the
 * usable area by setting Width, Height and SlotsEnabled. Width and Height must stay within
 * MaxWidth and MaxHeight, because only they are checked before indexing.
 */
namespace ZalreRen.Helpers
{
    public class BagArray2<T> where T : class 
    {
        private T[,] _array;

        private int _width;
        private int _height;
        /// <summary>
        /// These start at 0, so no cell is reachable until SlotsEnabled, Width and Height are set.
        /// </summary>
        private int _slotsEnabled;

        public BagArray2(int maxWidth, int maxHeight)
        {
            _array = new T[maxHeight, maxWidth];
            MaxWidth = maxWidth;
            MaxHeight = maxHeight;
        }


        public int MaxWidth { get; }
        public int MaxHeight { get; }

        public int Width
        {
            get => _width;
            set => _width = value;
        }

        public int Height
        {
            get => _height;
            set => _height = value;
        }

        public int SlotsEnabled
        {
            get => _slotsEnabled;
            set => _slotsEnabled = value;
        }

        public T this[int u,int v]
        {
            get
            {
                // The first index selects the row and the second the column, so they are passed to
                // IsInRange column first.
                if (IsInRange(v, u))
                {                   
                    return _array[u, v];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (IsInRange(v, u))
                {
                    _array[u,v] = value;         
                }
            }
        }

        /// <summary>
        /// 转到索引
        /// </summary>
        /// <param name="u">x</param>
        /// <param name="v">y</param>
        /// <returns></returns>
        public int GetIndex(int u, int v)
        {
            return v * Width + u;
        }

        /// <summary>
        /// 索引转到xy
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public (int u, int v) GetIndex2(int index)
        {
            return (index % Width, index / Width);
        }

        public bool IsInRange(int u, int v)
        {
            int index = GetIndex(u, v);
            // Cells are enabled in row-major order. With Width 4 and SlotsEnabled 6, cell (1,1)
            // has index 5 and is usable, while (2,1), with index 6, is not.
            if (index >= SlotsEnabled)
            {
                return false;
            }
            return u >= 0 && u < _width && v >= 0 && v < _height;
        }

    }
}
