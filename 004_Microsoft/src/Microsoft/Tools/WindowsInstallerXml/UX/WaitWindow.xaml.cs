/*
 * Code-behind for a window that shows three spinners and is bound to the shared root view model;
 * once the XAML has loaded, every ellipse in each spinner's icon panel gets a white stroke and a
 * white fill.
 */
using System.Windows;
using System.Windows.Interop;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Windows.Media;
using IxritraConnect.Controls;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    public partial class WaitWindow : Window
    {
        public WaitWindow(RootViewModel viewModel)
        {
            // Setting DataContext before InitializeComponent lets the XAML bindings find the view
            // model as soon as they are created.
            this.DataContext = viewModel;
            this.InitializeComponent();
            // Children that are not ellipses are skipped, and each ellipse gets its own brush
            // instances; the same loop repeats for the other two spinners.
            foreach (var ellipse in SpinnerOne.IconPanel.Children)
            {
                if (ellipse is System.Windows.Shapes.Ellipse)
                {
                    (ellipse as System.Windows.Shapes.Ellipse).Stroke = new SolidColorBrush(Colors.White);
                    (ellipse as System.Windows.Shapes.Ellipse).Fill = new SolidColorBrush(Colors.White);
                }
            }
            foreach (var ellipse in SpinnerTwo.IconPanel.Children)
            {
                if (ellipse is System.Windows.Shapes.Ellipse)
                {
                    (ellipse as System.Windows.Shapes.Ellipse).Stroke = new SolidColorBrush(Colors.White);
                    (ellipse as System.Windows.Shapes.Ellipse).Fill = new SolidColorBrush(Colors.White);
                }
            }
            foreach (var ellipse in SpinnerThree.IconPanel.Children)
            {
                if (ellipse is System.Windows.Shapes.Ellipse)
                {
                    (ellipse as System.Windows.Shapes.Ellipse).Stroke = new SolidColorBrush(Colors.White);
                    (ellipse as System.Windows.Shapes.Ellipse).Fill = new SolidColorBrush(Colors.White);
                }
            }
        }
        private void WaitWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
