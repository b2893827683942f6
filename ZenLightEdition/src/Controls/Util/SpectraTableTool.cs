/*
 * Colour of each wavelength from 100 nm to 1199 nm, indexed by wavelength minus 100. Visible light
 * (380 nm to 780 nm) runs violet, blue, cyan, green, yellow, red, with the intensity fading out
 * over the last 40 nm at the violet end and the last 80 nm at the red end; everything outside it
 * is black.
 */
using System.Windows.Media;

namespace IxbeRia.Controls.Util
{
    public static class SpectraTableTool
    {
        public static readonly Color[] color_table = CreateTable();

        private static Color[] CreateTable()
        {
            Color[] table = new Color[1100];
            for (int i = 0; i < table.Length; i++)
            {
                table[i] = WavelengthToColor(i + 100);
            }
            return table;
        }

        private static Color WavelengthToColor(double wavelength)
        {
            double red = 0, green = 0, blue = 0;
            if (wavelength >= 380 && wavelength < 440)
            {
                red = (440 - wavelength) / 60;
                blue = 1;
            }
            else if (wavelength >= 440 && wavelength < 490)
            {
                green = (wavelength - 440) / 50;
                blue = 1;
            }
            else if (wavelength >= 490 && wavelength < 510)
            {
                green = 1;
                blue = (510 - wavelength) / 20;
            }
            else if (wavelength >= 510 && wavelength < 580)
            {
                red = (wavelength - 510) / 70;
                green = 1;
            }
            else if (wavelength >= 580 && wavelength < 645)
            {
                red = 1;
                green = (645 - wavelength) / 65;
            }
            else if (wavelength >= 645 && wavelength <= 780)
            {
                red = 1;
            }

            double intensity = 1;
            if (wavelength < 420)
            {
                intensity = 0.3 + 0.7 * (wavelength - 380) / 40;
            }
            else if (wavelength > 700)
            {
                intensity = 0.3 + 0.7 * (780 - wavelength) / 80;
            }
            return Color.FromRgb(ToByte(red * intensity), ToByte(green * intensity), ToByte(blue * intensity));
        }

        private static byte ToByte(double value)
        {
            return (byte)(value <= 0 ? 0 : 255 * value + 0.5);
        }
    }
}
