using System.Windows.Media;

namespace PlanningProCore.Helpers
{
    /// <summary>
    /// Classe de gestion des couleurs
    /// </summary>
    static class ColorsHelpers
    {
        /// <summary>
        /// Converti une couleur Media en couleur long
        /// </summary>
        public static long ColorToLong(Color color)
        {
            // Alpha is forced opaque; Win32 colours hold only RGB.
            color.A = 255;
            return System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        /// <summary>
        /// Converti une couleur long en couleur Media
        /// </summary>
        public static Color LongToColor(long argb)
        {
            // Win32 long is 0x00BBGGRR, so red comes from the low byte and blue from the third
            // byte; 0x0000FF is pure red.
            Color color = Color.FromArgb(
                 (byte)((argb & 0xFF000000) >> 24),
                 (byte)(argb & 0x000000FF),
                 (byte)((argb & 0x0000FF00) >> 8),
                 (byte)((argb & 0x00FF0000) >> 16));
            // The top byte read above is discarded; result is always opaque.
            color.A = 255;
            return color;
        }
    }
}
