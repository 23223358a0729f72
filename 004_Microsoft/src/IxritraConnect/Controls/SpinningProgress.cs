using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace IxritraConnect.Controls
{
    /// <summary>
    /// A busy indicator: a ring of dots on the canvas IconPanel that turns for as long as the
    /// control is loaded. Callers recolour the dots through IconPanel's children.
    /// </summary>
    public class SpinningProgress : UserControl
    {
        private const int DotCount = 8;
        private const double Size = 24;
        private readonly RotateTransform rotation = new RotateTransform(0, Size / 2, Size / 2);

        public SpinningProgress()
        {
            IconPanel = new Canvas { Width = Size, Height = Size, RenderTransform = rotation };
            for (int i = 0; i < DotCount; i++)
            {
                double angle = 2 * Math.PI * i / DotCount;
                var dot = new Ellipse { Width = 4, Height = 4, Fill = Brushes.Gray, Stroke = Brushes.Gray, Opacity = 0.3 + 0.7 * i / DotCount };
                Canvas.SetLeft(dot, Size / 2 - 2 + Math.Cos(angle) * (Size / 2 - 3));
                Canvas.SetTop(dot, Size / 2 - 2 + Math.Sin(angle) * (Size / 2 - 3));
                IconPanel.Children.Add(dot);
            }
            Content = IconPanel;
            Loaded += (s, e) => rotation.BeginAnimation(RotateTransform.AngleProperty,
                new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever });
            Unloaded += (s, e) => rotation.BeginAnimation(RotateTransform.AngleProperty, null);
        }

        /// <summary>The canvas holding the dots.</summary>
        public Canvas IconPanel { get; }
    }
}
