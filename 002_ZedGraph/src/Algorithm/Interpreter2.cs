/*
 * Parses an infix formula string into a tree of VFFormelElement nodes that are evaluated on
 * demand. DoFormula resets the error flag and bracket depth, then Zuteilung recurses over the
 * text. At each level it strips an outer bracket pair and recognises a number, PI, a single-letter
 * variable or a three-letter function, or else splits at the lowest-ranked operator outside
 * brackets. Leaves hold constants or a slot in the shared variable table, so SetVariable before
 * reading Value changes the result without reparsing. Parser state lives in static fields shared
 * by every recursion level, so each value is read before the next recursive call overwrites it.
 */
using System;

namespace ZedGraph.Algorithm
{
    public abstract class Interpreter2
    {
        /// <summary>
        /// Maps a one-character variable name to its slot: its position in this string is the index
        /// into values, so "x" is 0 and "z" is 9.
        /// </summary>
        static string vars = "xabcdefgyz";
        /// <summary>
        /// Ten variable values shared by all parsed formulas; VFVariableElement reads them when
        /// evaluated, not when parsed.
        /// </summary>
        static double[] values = new double[10];
        static string zc;
        /// <summary>
        /// Set by any failed sub-expression and cleared only by a non-empty DoFormula call, so one
        /// bad part marks the whole formula.
        /// </summary>
        static bool _fehler = false;
        /// <summary>
        /// Scratch values reused by every recursion level of Zuteilung; klammer is the bracket
        /// depth that both GetKlammer and the operator scan count in.
        /// </summary>
        static int pos;
        static int klammer;
        static int ebene;
        static int index;
        static double res;


        static bool TryVariable(string Op, out int ind)
        {
            int Index = vars.IndexOf(Op);
            if (Index != -1)
            {
                ind = Index;
                return true;
            }
            else
            {
                ind = -1;
                return false;
            }
        }

        /// <summary>
        /// Returns the index where the bracket depth first returns to zero, counting from start in
        /// the shared klammer field, so it assumes depth zero on entry. For "(x+1)*2" from 0 the
        /// depth stays 1 until the ")" at 4, which is returned. If the depth never reaches zero the
        /// result is start, and a non-bracket at start returns start at once.
        /// </summary>
        static int GetKlammer(string Op, int start)
        {
            int i = start, max = Op.Length;
            int res = i;
            for (int l = start; l < max; l++)
            {
                switch (Op.Substring(l, 1))
                {
                    case "(":
                        klammer++;
                        break;
                    case ")":
                        klammer--;
                        break;
                }
                if (klammer == 0)
                {
                    res = l; break;
                }
            }
            return res;
        }

   /// <summary>
   /// Tries, in order: outer brackets, number, PI, variable, function call, binary operator.
   /// Anything else sets the error flag and yields a 0 constant, so the returned tree is never
   /// null.
   /// </summary>
   static VFFormelElement Zuteilung(string Op)
        {
            if (Op.Length == 0)
            {
            }
            else
            {
                #region Der eventuelle Zeichenkettenanfang und das Zeichenkettenende "(", ")"
                // Removes one enclosing pair only when the "(" at 0 matches the last character;
                // "(a)+(b)" stays whole because its first bracket closes at 2.
                if (Op.Length > 1 && Op.StartsWith("(") && GetKlammer(Op, 0) == Op.Length - 1)
                    Op = Op.Substring(1, Op.Length - 2);
                #endregion

                #region Zuteilung einer Formel (Zahl & Variable)
                // Invariant culture, so "." is the decimal point and "1e3" is accepted; a leading
                // sign parses here as part of the number.
                if (double.TryParse(Op, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out res))
                    return new VFNumberElement(res);
                if (Op.Length == 2 && Op == "PI")
                    return new VFNumberElement(Math.PI);
                if (Op.Length == 1 && TryVariable(Op, out index))
                    return new VFVariableElement(index);
                #endregion

                #region sqr, sin, cos, tan
                // Needs a three-letter name, "(" at index 3 and a bracket closing at the last
                // character, so "sin(30)+1" is left to the operator split. An unknown name such as
                // "exp(2)" falls through and fails when no operator lies outside its brackets.
                if (Op.Length > 4 && Op.Substring(3, 1) == "(")
                {
                    //Mit Inhalt(...=(Op.Length-1)), kein wert
                    pos = GetKlammer(Op, 3);
                    if (pos == Op.Length - 1)
                    {
                        // The argument text between the brackets, e.g. "30" for "sin(30)".
                        zc = Op.Substring(4, pos - 4);
                        switch (Op.Substring(0, 3))
                        {
                            case "sqr": return new VFVal1Element(Zuteilung(zc), Math.Sqrt);
                            case "sin": return new VFVal1Element(Zuteilung(zc), VFCalc.Sin);
                            case "cos": return new VFVal1Element(Zuteilung(zc), VFCalc.Cos);
                            case "tan": return new VFVal1Element(Zuteilung(zc), VFCalc.Tan);
                            case "log": return new VFVal1Element(Zuteilung(zc), Math.Log10);
                            case "abs": return new VFVal1Element(Zuteilung(zc), Math.Abs);
                            case "fac": return new VFVal1Element(Zuteilung(zc), VFCalc.Faculty);
                        }
                    }
                }
                #endregion
                
                #region Operatoren suchen

                // Scans right to left for the split point. ebene holds the best rank so far,
                // starting above all ranks; lower wins, so + (0) beats -, *, %, / and ^ (5). The
                // strict comparison keeps the rightmost of equal operators, so "8-2-1" is (8-2)-1.
                // Scanning backwards, ")" lowers klammer and "(" raises it; only depth zero
                // counts. Example "2*3+4^2": ^ at 5 is taken, then + at 3 wins, giving (2*3)+(4^2)
                // = 22.
                pos = 0;
                ebene = 6;
                klammer = 0;
                for (int l = Op.Length - 1; l > -1; l--)
                {
                    switch (Op.Substring(l, 1))
                    {
                        case "(":
                            klammer++;
                            break;
                        case ")":
                            klammer--;
                            break;
                        case "+":
                            if (klammer == 0 && ebene > 0)
                            {
                                pos = l;
                                ebene = 0;
                            }
                            break;
                        case "-":
                            if (klammer == 0 && ebene > 1)
                            {
                                pos = l;
                                ebene = 1;
                            }
                            break;
                        case "*":
                            if (klammer == 0 && ebene > 2)
                            {
                                pos = l;
                                ebene = 2;
                            }
                            break;
                        case "%":
                            if (klammer == 0 && ebene > 3)
                            {
                                pos = l;
                                ebene = 3;
                            }
                            break;
                        case "/":
                            if (klammer == 0 && ebene > 4)
                            {
                                pos = l;
                                ebene = 4;
                            }
                            break;
                        case "^":
                            if (klammer == 0 && ebene > 5)
                            {
                                pos = l;
                                ebene = 5;
                            }
                            break;
                    }
                }
                #endregion
                
                // pos 0 means no operator was found or one stands first, and an operator last has
                // no right side; both reach the error below. zc is switched on before the
                // recursive calls reuse it.
                if (pos != 0 && pos != Op.Length - 1)
                {
                    zc = Op.Substring(pos, 1);
                    string zc2 = Op.Substring(0, pos);
                    string zc3 = Op.Substring(pos + 1, Op.Length - (pos + 1));
                    switch (zc)
                    {
                        case "+":
                            return new VFVal2Element(Zuteilung(zc2), Zuteilung(zc3), VFCalc.Add);
                        case "-":
                            return new VFVal2Element(Zuteilung(zc2), Zuteilung(zc3), VFCalc.Subtract);
                        case "*":
                            return new VFVal2Element(Zuteilung(zc2), Zuteilung(zc3), VFCalc.Multiply);
                        case "/":
                            return new VFVal2Element(Zuteilung(zc2), Zuteilung(zc3), VFCalc.Divide);
                        case "%":
                            // IEEERemainder rounds the quotient to the nearest integer, so 5%3
                            // gives 5 - 3*2 = -1.
                            return new VFVal2Element(Zuteilung(zc2), Zuteilung(zc3), Math.IEEERemainder);
                        case "^":
                            // With the rightmost-operator rule, "2^3^2" is (2^3)^2 = 64.
                            return new VFVal2Element(Zuteilung(zc2), Zuteilung(zc3), Math.Pow);
                    }
                }
            }//ende if else
            _fehler = true;
            return new VFNumberElement(0);
        }

        /// <summary>
        /// Clears the error flag and the bracket depth, and parses. An empty string yields 0 with
        /// Error set.
        /// </summary>
        public static VFFormelElement DoFormula(string formel)
        {
            if (formel == "")
            {
                _fehler = true;
                return new VFNumberElement(0);
            }
            else
            {
                // Zuteilung only sets the flag and takes klammer as its starting depth, so both
                // are reset before each parse.
                _fehler = false;
                klammer = 0;
                return Zuteilung(formel);
            }
        }

        public static bool Error
        {
            get
            { return _fehler; }
        }


        /// <summary>
        /// Out-of-range indexes read as 0; SetVariable likewise ignores them.
        /// </summary>
        public static double GetVariable(int index)
        {
            return (index > -1 && index < 10) ? values[index] : 0;
        }

        public static void SetVariable(int index, double val)
        {
            if (index > -1 && index < 10)
                values[index] = val;
        }        
    }

    /// <summary>
    /// A node of the parsed tree; Value recomputes the whole subtree on every read.
    /// </summary>
    public abstract class VFFormelElement
    {
        public abstract double Value { get; }
    }

    public class VFVal2Element : VFFormelElement
    {
        private VFFormelElement _el1;
        private VFFormelElement _el2;
        private Val2EH _deleg;

        public VFVal2Element(VFFormelElement el1, VFFormelElement el2,
            Val2EH deleg)
        {
            _el1 = el1;
            _el2 = el2;
            _deleg = deleg;
        }

        public override double Value
        {
            get { return _deleg(_el1.Value, _el2.Value); }
        }
    }



    public class VFVal1Element : VFFormelElement
    {
        private VFFormelElement _elem;
        private Val1EH _deleg;

        public VFVal1Element(VFFormelElement elem, Val1EH deleg)
        {
            _elem = elem;
            _deleg = deleg;
        }
        public override double Value
        {
            get { return _deleg(_elem.Value); }
        }
    }

    public class VFVariableElement : VFFormelElement
    {
        private int _index;
        public VFVariableElement(int index)
        {
            _index = index;
        }
        public override double Value
        {
            // Reads the shared table at evaluation, so later SetVariable calls change the result.
            get { return Interpreter2.GetVariable(_index); }
        }
    }

    public class VFNumberElement : VFFormelElement
    {
        private double _value;
        public VFNumberElement(double value)
        {
            _value = value;
        }
        public override double Value
        {
            get { return _value; }
        }
    }

    public abstract class VFCalc
    {
        public static double Multiply(double v1, double v2) { return v1 * v2; }
        public static double Add(double v1, double v2) { return v1 + v2; }
        public static double Subtract(double v1, double v2) { return v1 - v2; }
        public static double Divide(double v1, double v2) { return v1 / v2; }
        /// <summary>
        /// Takes degrees: Sin(30) becomes sin(π/6) = 0.5.
        /// </summary>
        public static double Sin(double val) { return Math.Sin(Math.PI * val / 180); }
        public static double Cos(double val) { return Math.Cos(Math.PI * val / 180); }
        public static double Tan(double val) { return Math.Tan(Math.PI * val / 180); }

        /// <summary>
        /// NaN for negative, non-integer, infinite or NaN input; 0 gives 1 and 5 gives 120. The cap
        /// at 2000 bounds the loop, though the product already becomes infinity from 171 on.
        /// </summary>
        public static double Faculty(double number)
        {
            if (double.IsInfinity(number) || double.IsNaN(number) || number < 0 || (number % 1) != 0)
                return Double.NaN;
            if (number > 2000)
                number = 2000;
            double fakultaet = 1;
            for (int i = 0; i < number; i++)
                fakultaet *= (i + 1);
            return fakultaet;
        }
        
    }
}
