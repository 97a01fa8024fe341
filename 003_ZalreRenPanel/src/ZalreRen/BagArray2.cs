/*
 * Stores class references in a fixed-size 2D array that is allocated at construction. Width,
 * Height and SlotsEnabled define an adjustable active window inside that array. Indexer reads and
 * writes go through IsInRange, so access outside the window returns null or is ignored instead of
 * throwing. GetIndex and GetIndex2 convert between (u,v) and a row-major linear index based on the
 * current Width.
 */
namespace ZalreRen
{
    /*
        一个 [ , ] 数组的包装，维度为 [u,v]
        优点：连续的内存（数组元素相邻）
    */
    public class BagArray2<T> where T : class
    {
        private T[,] _array;
        private int _width;
        private int _height;
        /// <summary>
        /// Caps the usable slots by linear index, so the last row of the window can be only partly
        /// enabled.
        /// </summary>
        private int _slotsEnabled;

        public BagArray2(int maxWidth, int maxHeight)
        {
            _array = new T[maxWidth, maxHeight];
            MaxWidth = maxWidth;
            MaxHeight = maxHeight;
        }
        
        public int MaxWidth { get; }
        public int MaxHeight { get; }
        
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
        
        public int SlotsEnabled 
        {
            get
            {
                return _slotsEnabled;
            }
            set
            {
                _slotsEnabled = value;
            }
        }

        public T this[int u, int v] 
        {
            get 
            {
                if (IsInRange(u, v))
                {
                    return _array[u, v];
                }
                // Null means either an empty slot or a position outside the window.
                return null;
            }
                
            set
            {
                // Writes outside the window are silently dropped.
                if (IsInRange(u, v))
                {
                    _array[u, v] = value;
                }
            }
        }

        public int GetIndex(int u, int v)
        {
            // With Width 4, (u=1, v=2) gives 2*4+1 = 9.
            return v * Width + u;
        }

        public (int,int) GetIndex2(int index)
        {
            // Inverse of GetIndex and needs a nonzero Width: 9 with Width 4 gives (1,2).
            return (index%Width, index/Width);
        }
        
        public void Clear()
        {
            // Walks the full maximum bounds rather than the window, and leaves Width, Height and
            // SlotsEnabled unchanged.
            for (int x = 0; x < MaxWidth; x++)
            {
                for (int y = 0; y < MaxHeight; y++)
                {
                    _array[x, y] = null;
                }
            }
        }

        public bool IsInRange(int u, int v)
        {
            // With Width 4, Height 3 and SlotsEnabled 10, (2,2) maps to index 10 and is rejected
            // even though it lies inside the 4x3 window.
            if (GetIndex(u, v) >= SlotsEnabled)
            {
                return false;
            }
            return u >= 0 && u < _width && v >= 0 && v < _height;
        }
    }
}
