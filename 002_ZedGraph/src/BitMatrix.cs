/*
 * Stores a two-dimensional grid of bits as one BitArray per x index, each YSize bits long, so a
 * cell is read or written as this[x][y].
 */
using System.Collections;

namespace ZedGraph
{
    /// <summary>
    /// Bit wise storage of 2 dimensional arrays of binary data
    /// uses <see cref="BitArray"/> to store bits
    /// </summary>
    class BitMatrix
    {
        BitArray[] _data;

        private int _xSize;
        public int XSize
        {
            get { return _xSize; }
        }

        private int _ySize;
        public int YSize
        {
            get { return _ySize; }
        }

        public BitMatrix(int x, int y)
        {
            _xSize = x;
            _ySize = y;
            // A negative x or y makes these allocations throw.
            _data = new BitArray[_xSize];
            for (int i = 0; i < _xSize; i++)
            {
                _data[i] = new BitArray(_ySize);
            }
        }

        /// <summary>
        /// Returns the stored array itself, so writes through it change the matrix.
        /// </summary>
        public BitArray this[int i]
        {
            get { return _data[i]; }
        }

        public void Clear()
        {
            for (int i = 0; i < _xSize; i++)
            {
                _data[i].SetAll(false);
            }
        }
    }
}
