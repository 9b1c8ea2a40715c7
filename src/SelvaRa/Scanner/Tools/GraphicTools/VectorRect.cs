namespace SelvaRa.Scanner.Tools.GraphicTools
{
	#region Using

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	#endregion
	#region Main Structure

	/// <summary>
	/// Прямоугольник с координатами и размерами с плавающей точкой.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct VectorRect
	{
        #region Fields

        /// <summary>
        /// Sequential layout keeps the fields in the order X, Y, width, height.
        /// </summary>
        private float _x;
        private float _y;        
        private float _width;
        private float _heigth;

        #endregion

        #region Constructors

        /// <summary>
        /// Разрешает создать прямоугольник (x, y, w, h).
        /// </summary>
        public VectorRect(float x, float y, float width, float height)
        {
            this._x      = x;
            this._y      = y;
            this._width  = width;
            this._heigth = height;
        }

    	/// <summary>
    	/// Разрешает создать прямоугольник (location, size).
    	/// </summary>
    	public VectorRect(Vector location, Vector size) :
            this(location.X, location.Y, size.X, size.Y)
        {
        }

        /// <summary>
        /// Создает прямоугольник на основе Rectangle.
        /// </summary>
        public VectorRect(Rectangle rect) :
            this(rect.X, rect.Y, rect.Width, rect.Height)
        {
        }

        /// <summary>
        /// Создает прямоугольник на основе RectangleF.
        /// </summary>
        public VectorRect(RectangleF rect) :
            this(rect.X, rect.Y, rect.Width, rect.Height)
        {
        }

        #endregion

        #region Properies (общедоступные параметры)

        /// <summary>
        /// Возвращает и задает X-координату левого верхнего угла 
        /// </summary>
        public float X
        {
            get { return this._x; }
            set { this._x = value; }
        }

        /// <summary>
        /// Возвращает и задает Y-координату левого верхнего угла 
        /// </summary>
        public float Y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        /// <summary>
        /// Возвращает и задает ширину прямоугольника.
        /// </summary>
        public float Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        /// <summary>
        /// Возвращает и задает высоту прямоугольника.
        /// </summary>
        public float Height
        {
            get { return this._heigth; }
            set { this._heigth = value; }
        }

        /// <summary>
        /// Возвращает и задает координаты (x, y) левого верхнего угла прямоугольника.
        /// </summary>
        public Vector Location
        {
            get { return new Vector(this._x, this._y); }
            // As with any struct, setting Location on a copy, such as one returned by another
            // property, leaves the source rectangle unchanged.
            set { this._x = value.X; this._y = value.Y; }
        }

        /// <summary>
        /// Возвращает и задает размеры прямоугольника (Width, Height).
        /// </summary>
        public Vector Size
        {
            get { return new Vector(this._width, this._heigth); }
            set { this._width = value.X; this._heigth = value.Y; }
        }

        /// <summary>
        /// Возвращает Y-координату верхней строки прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public float Top
        {
            get { return this._y; }
        }

        /// <summary>
        /// Возвращает Y-координату нижней строки прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public float Bottom
        {
            // This is a plain sum, so a negative height puts Bottom above Top until
            // PositiveRectangle is applied.
            get { return (this._y + this._heigth); }
        }

        /// <summary>
        /// Возвращает X-координату левого столбца прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public float Left
        {
            get { return this._x; }
        }

        /// <summary>
        /// Возвращает X-координату правого столбца прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public float Right
        {
            // This is a plain sum, so a negative width puts Right to the left of Left.
            get { return (this._x + this._width); }
        }

        /// <summary>
        /// Возвращает вектор координат верхнего левого угла прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector TopLeft
        {
            get { return new Vector(this.Left, this.Top); }
        }

        /// <summary>
        /// Возвращает вектор координат нижнего левого угла прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector BottomLeft
        {
            get { return new Vector(this.Left, this.Bottom); }
        }

        /// <summary>
        /// Возвращает вектор координат верхнего правого угла прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector TopRight
        {
            get { return new Vector(this.Right, this.Top); }
        }

        /// <summary>
        /// Возвращает вектор координат нижнего правого угла прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector BottomRight
        {
            get { return new Vector(this.Right, this.Bottom); }
        }

        /// <summary>
        /// Возвращает X-координату центрального столбца. Свойство доступно только для чтения.
        /// </summary>
        public float CenterX
        {
            // Example: X = 10 and Width = 30 give 25.
            get { return this._x + this._width / 2; }
        }

        /// <summary>
        /// Возвращает Y-координату центральной строки. Свойство доступно только для чтения.
        /// </summary>
        public float CenterY
        {
            get { return this._y + this._heigth / 2; }
        }

        /// <summary>
        /// Возвращает вектор координат середины верхней строки прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector TopCenter
        {
            get { return new Vector(this.CenterX, this.Top); }
        }

        /// <summary>
        /// Возвращает вектор координат середины нижней строки прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector BottomCenter
        {
            get { return new Vector(this.CenterX, this.Bottom); }
        }

        /// <summary>
        /// Возвращает вектор координат середины левого столбца прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector LeftCenter
        {
            get { return new Vector(this.Left, this.CenterY); }
        }

        /// <summary>
        /// Возвращает вектор координат середины правого столбца прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector RightCenter
        {
            get { return new Vector(this.Right, this.CenterY); }
        }

        /// <summary>
        /// Возвращает вектор координат центра прямоугольника. Свойство доступно только для чтения.
        /// </summary>
        public Vector Center
        {
            get { return new Vector(this.CenterX, this.CenterY); }
        }

        /// <summary>
        /// Показывает, является ли текущий прямоугольник пустым.
        /// </summary>
        [Browsable(false)]
        public bool IsEmpty
        {
            // True only when width and height are both exactly zero. Unlike RectangleF.IsEmpty, a
            // 0 × 5 or negative-size rectangle is not empty.
            get { return (this._width == 0 && this._heigth == 0); }
        }

        #endregion

        #region Methodes и Functions (общедоступные методы)

        /// <summary>
        /// Заменяет системную функцию хеширования.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Возвращает площадь прямоугольника.
        /// </summary>
        public float Area()
        {
            // The result is signed: negative when exactly one side is negative, e.g. width -2 and
            // height 3 give -6.
            return (this._width * this._heigth);
        }

        /// <summary>
        /// Преобразует из одних единиц измерения в другие.
        /// </summary>
        public VectorRect ConvertUnits(Unit fromUnit, Unit toUnit)
        {
            // Uses the same factor as Vector.ConvertUnits: millimetres to internal units turns (0,
            // 0, 10, 20) into about (0, 0, 118.11, 236.22).
            float k = fromUnit.K / toUnit.K;
            return new VectorRect(this._x * k, this._y * k, this._width * k, this._heigth * k);
        }

        /// <summary>
        /// Подсчитывает, содержит ли текущий прямоугольник указанную точку.
        /// </summary>
        public bool Contains(Vector v)
        {
            // RectangleF.Contains includes the left and top edges but not the right and bottom
            // ones. A rectangle with zero or negative size contains no point.
            return ((RectangleF)this).Contains((PointF)v);
        }

        /// <summary>
        /// Создает прямоугольник, размер которого не отрицательный.
        /// </summary>
        public VectorRect PositiveRectangle()
        {
            // Example: X = 10 and Width = -4 give Left 6 and Width 4.
            float left = Math.Min(this.Left, this.Right);
            float top = Math.Min(this.Top, this.Bottom);
            float width = Math.Abs(this.Width);
            float height = Math.Abs(this.Height);

            return new VectorRect(left, top, width, height);
        }

        /// <summary>
        /// Округляет левый верхний угол и размер прямоугольника 
        /// в соответствии с указанными координатами сетки.
        /// </summary>
        public VectorRect Quant(float xGrid, float yGrid)
        {
            // Location and size are snapped separately, so the right edge can move by more than
            // half a step. Example: X = 14, Width = 14, grid 10 gives X = 10, Width = 10, so Right
            // is 20 instead of 28.
            return new VectorRect(this.Location.Quant(xGrid, yGrid), this.Size.Quant(xGrid, yGrid));
        }

        /// <summary>
        /// Округляет левый верхний угол и размер прямоугольника 
        /// в соответствии с указанными координатами сетки по оси X.
        /// </summary>
        public VectorRect QuantX(float xGrid)
        {
            return new VectorRect(this.Location.QuantX(xGrid), this.Size.QuantX(xGrid));
        }

        /// <summary>
        /// Округляет левый верхний угол и размер прямоугольника 
        /// в соответствии с указанными координатами сетки по оси Y.
        /// </summary>
        public VectorRect QuantY(float yGrid)
        {
            return new VectorRect(this.Location.QuantY(yGrid), this.Size.QuantY(yGrid));
        }

        /// <summary>
        /// Подсчитывает, содержит ли текущий прямоугольник пересечение с указанным.
        /// </summary>
        public bool IntersectsWith(VectorRect rect)
        {
            // RectangleF.IntersectsWith uses strict comparisons, so rectangles that only touch
            // along an edge do not intersect.
            return ((RectangleF)this).IntersectsWith((RectangleF)rect);
        }

        #endregion
        #region Operators (общедоступные операторы)

        /// <summary>
        /// Возвращает пересечение двух прямоугольников.
        /// </summary>
        public static VectorRect operator &(VectorRect a, VectorRect b)
        {
            // When the rectangles do not overlap, Intersect sets ra to (0, 0, 0, 0). Rectangles
            // that only touch give a zero-width or zero-height strip.
            RectangleF ra = a;
            RectangleF rb = b;
            ra.Intersect(rb);
            return new VectorRect(ra);
        }

        /// <summary>
        /// Возвращает объединение двух прямоугольников.
        /// </summary>
        public static VectorRect operator |(VectorRect a, VectorRect b)
        {
            RectangleF ra = a;
            RectangleF rb = b;
            // Union takes the outer edges without skipping empty rectangles. Example: (10, 10, 5,
            // 5) | (0, 0, 0, 0) gives (0, 0, 15, 15).
            return new VectorRect(RectangleF.Union(ra, rb));
        }

        /// <summary>
        /// Проверка на совпадение
        /// </summary>
        public override bool Equals(object o)
        {
            // Unboxing null or another type throws, and the catch turns that into false.
            try
            {
                VectorRect v = (VectorRect)o;
                return (this == v);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Проверяет, совпадают ли два прямоугольника.
        /// </summary>
        public static bool operator==(VectorRect v1, VectorRect v2)
        {
            // Compares all four values as exact floats, through Vector ==.
            return ((v1.Location == v2.Location) && (v1.Size == v2.Size));
        }

        /// <summary>
        /// Проверяет, не равны ли два прямоугольника.
        /// </summary>
        public static bool operator!=(VectorRect v1, VectorRect v2)
        {
            return ((v1.Location != v2.Location) || (v1.Size != v2.Size));
        }

        /// <summary>
        /// Преобразует прямоугольник в строку
        /// </summary>
        public override string ToString()
        {
            return "{(" + this.Location.ToString() + ";" + this.Size.ToString() + "}";
        }

        /// <summary>
        /// Действует как преобразование из Rectangle в VectorRect.
        /// </summary>
        public static implicit operator VectorRect (Rectangle rect)
        {
            return new VectorRect(rect);
        }

        /// <summary>
        /// Действует как преобразование из RectangleF в VectorRect.
        /// </summary>
        public static implicit operator VectorRect (RectangleF rect)
        {
            return new VectorRect(rect);
        }

        /// <summary>
        /// Действует как преобразование из VectorRect в RectangleF.
        /// </summary>
        public static implicit operator RectangleF (VectorRect rect)
        {
            return new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// Преобразование
        /// </summary>
        public static explicit operator Rectangle(VectorRect rect)
        {
            // Each value is truncated toward zero: 2.7 gives 2 and -2.7 gives -2. Truncate gives
            // the same result.
            return new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
        }

        #endregion
        #region Methods (другие методы)

        /// <summary>
        /// Обрезает
        /// </summary>
        public Rectangle Truncate()
        {
            return new Rectangle((int)this._x, (int)this._y, (int)this._width, (int)this._heigth);              
        }

        /// <summary>
        /// Округляет
        /// </summary>
        public Rectangle Round()
        {
            // Each value is rounded on its own, with halves going to even. Example: X = 0.5 and
            // Width = 0.5 give X = 0 and Width = 0, though Right = 1.0 would round to 1.
            return new Rectangle((int)Math.Round(this._x, 0), (int)Math.Round(this._y, 0),
                (int)Math.Round(this._width, 0), (int)Math.Round(this._heigth, 0));
        }

        /// <summary>
        /// Изменяет прямоугольник с учетом заданного вектора
        /// </summary>
        /// <param name="vect">Вектор для изменения прямоугольника</param>
        /// <returns>Измененный прямоугольник</returns>
        public VectorRect Inflate(Vector vect)
        {
            // Grows by vect on every side, so each size grows by twice vect, and a negative vect
            // shrinks it. Example: (10, 10, 20, 20) with (2, 3) gives (8, 7, 24, 26).
            return new VectorRect(this.Left - vect.Width, this.Top - vect.Height,
                this.Width + vect.Width * 2, this.Height + vect.Height * 2);
        }

        #endregion
	}
	#endregion
}
