using System.Drawing;

namespace ZedGraph
{
    /// <summary>
    /// Класс описывающий курсор.
    /// </summary>
    public class CursorClass
    {
        /// <summary>
        /// Координата X.
        /// </summary>
        public int _X;

        /// <summary>
        /// Координата Y.
        /// </summary>
        public int _Y;

        /// <summary>
        /// Ширина курсора.
        /// </summary>
        public int _Width;

        /// <summary>
        /// Высота курсора.
        /// </summary>
        public int _Heigh;

        /// <summary>
        /// Цвет линии.
        /// </summary>
        public Color _LineColor;

        /// <summary>
        /// Размер текста.
        /// </summary>
        public float _fontSize;

        /// <summary>
        /// Stores each argument unchanged, with no range checks: negative or zero sizes and any
        /// font size are accepted as given. The parameters share the field names, so the fields
        /// must be reached through this.
        /// </summary>
        public CursorClass(int _X, int _Y, int _Width, int _Heigh, Color _LineColor, float _fontSize)
        {
            // The public fields and the properties below share the same storage, so a write
            // through either is seen by the other.
            this._X = _X;
            this._Y = _Y;
            this._Width = _Width;
            this._Heigh = _Heigh;
            this._LineColor = _LineColor;
            this._fontSize = _fontSize;
        }

        /// <summary>
        /// Свойство Х.
        /// </summary>
        public int X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
            }
        }

        /// <summary>
        /// Свойство Y.
        /// </summary>
        public int Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
            }
        }

        /// <summary>
        /// Свойство Width.
        /// </summary>
        public int Width
        {
            get
            {
                return _Width;
            }
            set
            {
                _Width = value;
            }
        }

        /// <summary>
        /// Свойтство Height.
        /// </summary>
        public int Heigh
        {
            // The property keeps the spelling Heigh of its field; callers must use that name.
            get
            {
                return _Heigh;
            }
            set
            {
                _Heigh = value;
            }
        }

        /// <summary>
        /// Свойтство LineColor.
        /// </summary>
        public Color LineColor
        {
            get
            {
                return _LineColor;
            }
            // Color is a value type, so the cursor keeps its own copy of the colour.
            set
            {
                _LineColor = value;
            }
        }

        /// <summary>
        /// Свойство fontSize.
        /// </summary>
        public float fontSize
        {
            // The value is stored as given; zero or a negative size is not rejected here.
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
            }
        }
    }
}
