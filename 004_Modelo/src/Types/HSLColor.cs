/*
 * Keeps a colour's hue, saturation and luminosity as fractions from 0 to 1. It exposes them on the
 * 0-240 scale and clamps every value that is set. The implicit conversion to Color rebuilds RGB
 * with the usual HSL formulas. Conversion from Color uses System.Drawing's GetHue, GetSaturation
 * and GetBrightness. A new instance holds 1, 1, 1, which converts to white.
 */
using System;
using System.Drawing;

namespace Modelo.Types
{
    /// <summary>
    /// A colour held as hue, saturation and luminosity on the 0-240 scale of the Windows colour
    /// dialog, converted to and from System.Drawing.Color.
    /// </summary>
    public class HSLColor
    {
        private const double scale = 240.0;

        // Internal values are kept between 0 and 1.
        private double hue = 1.0;
        private double saturation = 1.0;
        private double luminosity = 1.0;

        public double Hue
        {
            get { return hue * scale; }
            // Out-of-range input is clamped, not rejected: setting Hue to 300 stores 1.25, clamped
            // to 1.0, so Hue reads back 240.
            set { hue = CheckRange(value / scale); }
        }

        public double Saturation
        {
            get { return saturation * scale; }
            set { saturation = CheckRange(value / scale); }
        }

        public double Luminosity
        {
            get { return luminosity * scale; }
            set { luminosity = CheckRange(value / scale); }
        }

        public HSLColor() { }

        public HSLColor(Color color)
        {
            SetRGB(color.R, color.G, color.B);
        }

        public HSLColor(double hue, double saturation, double luminosity)
        {
            Hue = hue;
            Saturation = saturation;
            Luminosity = luminosity;
        }

        private static double CheckRange(double value)
        {
            if (value < 0.0) return 0.0;
            if (value > 1.0) return 1.0;
            return value;
        }

        public static implicit operator Color(HSLColor hslColor)
        {
            double r = 0, g = 0, b = 0;
            // Zero luminosity always gives black, whatever hue and saturation hold.
            if (hslColor.luminosity != 0)
            {
                if (hslColor.saturation == 0)
                    r = g = b = hslColor.luminosity;
                else
                {
                    // temp2 and temp1 are the highest and lowest channel values. For example,
                    // luminosity 0.25 and saturation 1 give temp2 0.5 and temp1 0.
                    double temp2 = hslColor.luminosity <= 0.5
                        ? hslColor.luminosity * (1.0 + hslColor.saturation)
                        : hslColor.luminosity + hslColor.saturation - (hslColor.luminosity * hslColor.saturation);
                    double temp1 = 2.0 * hslColor.luminosity - temp2;

                    // Red and blue sample the hue one third ahead of and behind green;
                    // ColorComponent wraps the result back into 0 to 1.
                    r = ColorComponent(temp1, temp2, hslColor.hue + 1.0 / 3.0);
                    g = ColorComponent(temp1, temp2, hslColor.hue);
                    b = ColorComponent(temp1, temp2, hslColor.hue - 1.0 / 3.0);
                }
            }
            // FromArgb with three components gives a fully opaque colour.
            return Color.FromArgb((int)Math.Round(255 * r), (int)Math.Round(255 * g), (int)Math.Round(255 * b));
        }

        private static double ColorComponent(double temp1, double temp2, double temp3)
        {
            if (temp3 < 0.0) temp3 += 1.0;
            else if (temp3 > 1.0) temp3 -= 1.0;

            // Rises over the first sixth, holds temp2 up to one half, falls until two thirds, then
            // holds temp1. With hue 0, temp1 0 and temp2 0.5, red samples 1/3 and gets 0.5. Green
            // samples 0 and gets 0. Blue wraps from -1/3 to 2/3 and gets 0. The result is
            // Color(128, 0, 0).
            if (temp3 < 1.0 / 6.0) return temp1 + (temp2 - temp1) * 6.0 * temp3;
            if (temp3 < 0.5) return temp2;
            if (temp3 < 2.0 / 3.0) return temp1 + ((temp2 - temp1) * ((2.0 / 3.0) - temp3) * 6.0);
            return temp1;
        }

        public static implicit operator HSLColor(Color color)
        {
            return new HSLColor(color);
        }

        public void SetRGB(int red, int green, int blue)
        {
            // Color.FromArgb throws ArgumentException for a component outside 0 to 255, so such
            // input fails here before anything is stored.
            Color color = Color.FromArgb(red, green, blue);
            // GetHue is in degrees; GetSaturation and GetBrightness are the HSL values from 0 to 1.
            hue = color.GetHue() / 360.0;
            saturation = color.GetSaturation();
            luminosity = color.GetBrightness();
        }

        public override string ToString()
        {
            // Prints the 0-240 values with at most two decimals, e.g. "H: 160 S: 240 L: 120".
            return string.Format("H: {0:#0.##} S: {1:#0.##} L: {2:#0.##}", Hue, Saturation, Luminosity);
        }
    }
}
