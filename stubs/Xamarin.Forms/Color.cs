// Stand-in for Xamarin.Forms.Color: RGBA in 0..1, hex parsing and the named colors that the project uses.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color : IEquatable<Color>
    {
        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }
        readonly bool isDefault;

        /// <summary>
        /// Components are stored as given, with no clamping to 0..1, unlike Xamarin.Forms, which
        /// clamps each one.
        /// </summary>
        public Color(double r, double g, double b, double a = 1) { R = r; G = g; B = b; A = a; isDefault = false; }

        Color(bool isDefault) { R = G = B = -1; A = -1; this.isDefault = isDefault; }

        public bool IsDefault => isDefault;
        public static Color Default => new Color(true);

        public static Color FromRgb(int r, int g, int b) => new Color(r / 255.0, g / 255.0, b / 255.0);
        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);
        public static Color FromRgb(double r, double g, double b) => new Color(r, g, b);

        public static Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');
            // Only 3-, 6- and 8-digit hex is expanded here. A 4-digit #ARGB string is parsed as
            // one number, so alpha and red come out 0, unlike Xamarin.Forms, which expands it.
            if (hex.Length == 3) hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
            if (hex.Length == 6) hex = "FF" + hex;
            var v = uint.Parse(hex, NumberStyles.HexNumber);
            return FromRgba((int)(v >> 16 & 255), (int)(v >> 8 & 255), (int)(v & 255), (int)(v >> 24));
        }

        public string ToHex() => isDefault ? "Default" :
            $"#{(int)Math.Round(A * 255):X2}{(int)Math.Round(R * 255):X2}{(int)Math.Round(G * 255):X2}{(int)Math.Round(B * 255):X2}";

        public override string ToString() => ToHex();
        public bool Equals(Color other) => isDefault == other.isDefault && R == other.R && G == other.G && B == other.B && A == other.A;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(R, G, B, A, isDefault);
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);

        public static readonly Color Transparent = new Color(0, 0, 0, 0);
        public static readonly Color White = new Color(1, 1, 1);
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color Red = new Color(1, 0, 0);
        public static readonly Color Green = FromRgb(0, 128, 0);
        public static readonly Color Blue = new Color(0, 0, 1);
        public static readonly Color Gray = FromRgb(128, 128, 128);
        public static readonly Color LightGray = FromRgb(211, 211, 211);
        public static readonly Color Yellow = new Color(1, 1, 0);
        public static readonly Color Orange = FromRgb(255, 165, 0);
        public static readonly Color DarkGreen = FromRgb(0, 100, 0);
        public Color MultiplyAlpha(double alpha) => new Color(R, G, B, A * alpha);
    }
}
