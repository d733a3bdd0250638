using System;

namespace ZedGraph {
    #region Complex Class
    /// <summary>Encapsulates complex number for Fourier transform.</summary>
    public struct Complex {
        /// <summary>
        /// The fields are public and mutable because the DFT writes them in place.
        /// </summary>
        public double real;
        public double imag;

        /// <summary>Constructor for Complex class.</summary>
        /// <param name="x">A real part of the complex number.</param>
        /// <param name="y">A imaginary part of the complex number.</param>
        public Complex(double x, double y) {
            // A struct constructor must set both fields before returning.
            this.real = x;
            this.imag = y;
        }

        /// <summary>Get a real part of the complex number.</summary>
        public double Real {
            get {
                return this.real;
            }
        }

        /// <summary>Gets a imaginary part of the complex number.</summary>
        public double Imaginary {
            get {
                return this.imag;
            }
        }

        #region Mathematical Functions
        /// <summary>The magnitude of a complex number is just the square root of the value of the number times its complex conjugate. The magnitude is the length of the complex number considered as a two-dimensional vector.</summary>
        /// <returns></returns>
        public double Magnitude() {
            // The length of (real, imag) as a vector, e.g. 3 + 4i gives 5.
            return Math.Sqrt(this.real * this.real + this.imag * this.imag);
        }

        /// <summary>The method does the same thing as Magnitude() without the square root calculations. It exists for speed as the square root calculations can be expensive at times.</summary>
        /// <returns></returns>
        public double SquaredMagnitude() {
            return real * real + imag * imag;
        }

        /// <summary>The phase of a complex number is the angle between the vector defined by the complex number and the Real axis, in radians. Here the c# Math.Atan2() function is used to find the phase. This function finds the angle in all four quadrants correctly, unlike an ordinary arctangent function.</summary>
        /// <returns></returns>
        public double Phase() {
            // Atan2 returns radians in the range -π to π, and 0 for a zero value.
            return Math.Atan2(this.imag, this.real);
        }

        /// <summary>Method is used to find the power of a complex time vector signal such as a voltage or current.</summary>
        /// <returns></returns>
        public double Power() {
            return this.real * this.real + this.imag * this.imag;
        }
        #endregion
        #region Operators
        /// <summary>Method performs complex number addition.</summary>
        /// <param name="c1">First number.</param>
        /// <param name="c2">Second number.</param>
        /// <returns></returns>
        public static Complex operator +(Complex c1, Complex c2) {
            return new Complex(c1.real + c2.real, c1.imag + c2.imag);
        }

        /// <summary>Method performs complex number subtraction.</summary>
        /// <param name="c1">First number.</param>
        /// <param name="c2">Second number.</param>
        /// <returns></returns>
        public static Complex operator -(Complex c1, Complex c2) {
            return new Complex(c1.real - c2.real, c1.imag - c2.imag);
        }

        /// <summary>Method performs complex number multiplication.</summary>
        /// <param name="c1">First number.</param>
        /// <param name="c2">Second number.</param>
        /// <returns></returns>
        public static Complex operator *(Complex c1, Complex c2) {
            // (a+bi)(c+di) = (ac-bd) + (ad+bc)i, e.g. (1+2i)(3+4i) = -5+10i.
            return new Complex(c1.real * c2.real - c1.imag * c2.imag,
                               c1.real * c2.imag + c1.imag * c2.real);
        }

        #endregion
    }
    #endregion
}
