// Stand-in for the runtime library's Math unit, which can't be had; written from its callers.
using System.Runtime.CompilerServices;
using SMath = System.Math;

namespace Elrevia.Vcl
{
    /// <summary>Number of decimal digits to round to: negative values are places after the point (-37..37).</summary>
    public enum TRoundToRange : int
    {
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Math
    {
        static Math()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public static int Max(int A, int B) { return A > B ? A : B; }
        public static long Max(long A, long B) { return A > B ? A : B; }
        public static double Max(double A, double B) { return A > B ? A : B; }
        public static int Min(int A, int B) { return A < B ? A : B; }
        public static long Min(long A, long B) { return A < B ? A : B; }
        public static double Min(double A, double B) { return A < B ? A : B; }

        public static int IfThen(bool AValue, int ATrue, int AFalse = 0) { return AValue ? ATrue : AFalse; }
        public static long IfThen(bool AValue, long ATrue, long AFalse = 0) { return AValue ? ATrue : AFalse; }
        public static double IfThen(bool AValue, double ATrue, double AFalse = 0) { return AValue ? ATrue : AFalse; }

        /// <summary>Base raised to a whole exponent by repeated multiplication (negative exponents give the reciprocal).</summary>
        public static double IntPower(double Base, int Exponent)
        {
            long n = SMath.Abs((long)Exponent);
            double result = 1.0, b = Base;
            while (n > 0)
            {
                if ((n & 1) != 0) result *= b;
                b *= b;
                n >>= 1;
            }
            return Exponent < 0 ? 1.0 / result : result;
        }

        public static double Power(double Base, double Exponent)
        {
            if (Exponent == 0.0) return 1.0;
            if (Base == 0.0 && Exponent > 0.0) return 0.0;
            if (Exponent == SMath.Truncate(Exponent) && SMath.Abs(Exponent) <= int.MaxValue)
                return IntPower(Base, (int)Exponent);
            return SMath.Pow(Base, Exponent);
        }

        public static int Floor(double X)
        {
            return checked((int)SMath.Floor(X));
        }

        public static int Ceil(double X)
        {
            return checked((int)SMath.Ceiling(X));
        }

        /// <summary>-1, 0 or 1.</summary>
        public static int Sign(double AValue)
        {
            return AValue < 0 ? -1 : (AValue > 0 ? 1 : 0);
        }

        /// <summary>-1, 0 or 1 as A is less than, equal to or greater than B.</summary>
        public static int CompareValue(int A, int B)
        {
            return A < B ? -1 : (A > B ? 1 : 0);
        }

        public static int CompareValue(double A, double B)
        {
            return A < B ? -1 : (A > B ? 1 : 0);
        }

        /// <summary>Rounds half away from zero to 10^ADigit (ADigit -2 gives two decimals).</summary>
        public static double SimpleRoundTo(double AValue, TRoundToRange ADigit = (TRoundToRange)(-2))
        {
            int digit = (int)ADigit;
            if (digit < 0)
            {
                double factor = IntPower(10, -digit);
                return AValue < 0 ? SMath.Truncate(AValue * factor - 0.5) / factor : SMath.Truncate(AValue * factor + 0.5) / factor;
            }
            else
            {
                double factor = IntPower(10, digit);
                return AValue < 0 ? SMath.Truncate(AValue / factor - 0.5) * factor : SMath.Truncate(AValue / factor + 0.5) * factor;
            }
        }
    }
}
