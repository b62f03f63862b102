// Stand-in for the trading client's framework: O.Common.Public helpers (design mode, exceptions, number formats).
using System;
using System.ComponentModel;

namespace O.Common.Public
{
    public static partial class FormHelper
    {
        public static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }

    /// <summary>An error with a user message; the detail arguments of its callers are not shown by the stand-in.</summary>
    public partial class OException : Exception
    {
        public OException(string message, Exception inner) : base(message, inner) { }

        public OException(string message, Exception inner, bool showDetail) : base(message, inner) { }

        public OException(string message, string detail, bool showDetail) : base(message) { }
    }

    public enum RoundMode { 四舍五入, 进一, 舍去 }

    public enum StockNumberMode { 单位缩写 }

    public enum NumberDisplayFormat { Next2 }

    public partial struct POINT
    {
        public int X;
        public int Y;
        public POINT(int x, int y) { X = x; Y = y; }
    }

    public partial class ErrorInfo
    {
        public static readonly ErrorInfo OK = new ErrorInfo(0, "成功");
        public int ErrorNo { get; private set; }
        public string ErrorMsg { get; private set; }
        public ErrorInfo(int errorNo, string errorMsg) { ErrorNo = errorNo; ErrorMsg = errorMsg; }
    }

    public static partial class NumberHelper
    {
        /// <summary>a / b rounded to the given decimals by the mode; 0 when b is 0.</summary>
        public static double DoubleDivision(double a, double b, int decimals, RoundMode mode)
        {
            if (b == 0) return 0;
            return (double)Round((decimal)a / (decimal)b, decimals, mode);
        }

        public static decimal Round(decimal value, int decimals, RoundMode mode)
        {
            decimal f = 1;
            for (int i = 0; i < decimals; i++) f *= 10;
            switch (mode)
            {
                case RoundMode.进一: return Math.Ceiling(value * f) / f;
                case RoundMode.舍去: return Math.Floor(value * f) / f;
                default: return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }

        public static string DisplayMoney(decimal value, int decimals)
        {
            return value.ToString("N" + Math.Max(0, decimals));
        }

        public static string DisplayMoney(double value, int decimals)
        {
            return DisplayMoney((decimal)value, decimals);
        }

        /// <summary>Shows large amounts with the 万/亿 unit, e.g. 25000 -> "2.5万".</summary>
        public static string StockNumberFormat(double value, StockNumberMode mode, int decimals)
        {
            double abs = Math.Abs(value);
            if (abs >= 1e8) return (value / 1e8).ToString("F" + decimals) + "亿";
            if (abs >= 1e4) return (value / 1e4).ToString("F" + decimals) + "万";
            return value.ToString("0." + new string('#', Math.Max(1, decimals)));
        }

        public static string DisplayFormat(decimal value, NumberDisplayFormat mode, string format)
        {
            return Round(value, 2, RoundMode.四舍五入).ToString(format);
        }

        public static string DisplayFormat(double value, NumberDisplayFormat mode, string format)
        {
            return DisplayFormat((decimal)value, mode, format);
        }
    }
}
