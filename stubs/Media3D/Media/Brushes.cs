// Stand-in for WPF's Brush, SolidColorBrush, Brushes and Color (System.Windows.Media in PresentationCore,
// which Mono lacks): only the members this program calls; the named colours carry their usual RGB values.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; private set; }

        public byte R { get; private set; }

        public byte G { get; private set; }

        public byte B { get; private set; }

        public static Color FromRgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };
    }

    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) => Color = color;

        public Color Color { get; set; }
    }

    public static class Brushes
    {
        public static SolidColorBrush Black { get; } = new SolidColorBrush(Color.FromRgb(0, 0, 0));

        public static SolidColorBrush DarkRed { get; } = new SolidColorBrush(Color.FromRgb(139, 0, 0));

        public static SolidColorBrush DeepPink { get; } = new SolidColorBrush(Color.FromRgb(255, 20, 147));

        public static SolidColorBrush LightGray { get; } = new SolidColorBrush(Color.FromRgb(211, 211, 211));

        public static SolidColorBrush LightSteelBlue { get; } = new SolidColorBrush(Color.FromRgb(176, 196, 222));
    }
}
