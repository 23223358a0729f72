/*
 * Small support types the bootstrapper's view models and windows call: change notification, a
 * delegate-backed command, the engine status test, the user agent of the bootstrapper's web
 * requests, and the resize emulation of the borderless windows.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>Base of the view models: raises PropertyChanged by name.</summary>
    public abstract class PropertyNotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Stores the value and raises PropertyChanged when it differs from the old one.</summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }

    /// <summary>A command that runs an action, enabled while its predicate holds.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }

    /// <summary>The engine reports HRESULTs: zero or positive is success.</summary>
    public static class StatusHelper
    {
        public static bool Succeeded(int status)
        {
            return status >= 0;
        }
    }

    public static class Common
    {
        /// <summary>Prefix of the user agent of the bootstrapper's web requests; the model appends its version.</summary>
        public const string BurnUserAgent = "MontajBootstrapper/";
    }

    public static class WindowHelpers
    {
        /// <summary>
        /// A borderless window has no frame to drag: a drag from within a few pixels of its
        /// bottom-right corner resizes it, within its minimum size.
        /// </summary>
        public static void EmulateWindowsResize(Window window)
        {
            const double grip = 8;
            Point? start = null;
            Size startSize = Size.Empty;
            window.MouseLeftButtonDown += (s, e) =>
            {
                var p = e.GetPosition(window);
                if (p.X >= window.ActualWidth - grip && p.Y >= window.ActualHeight - grip)
                {
                    start = window.PointToScreen(p);
                    startSize = new Size(window.ActualWidth, window.ActualHeight);
                    window.CaptureMouse();
                    e.Handled = true;
                }
            };
            window.MouseMove += (s, e) =>
            {
                if (start == null)
                    return;
                var now = window.PointToScreen(e.GetPosition(window));
                window.Width = Math.Max(window.MinWidth, startSize.Width + now.X - start.Value.X);
                window.Height = Math.Max(window.MinHeight, startSize.Height + now.Y - start.Value.Y);
            };
            window.MouseLeftButtonUp += (s, e) =>
            {
                if (start == null)
                    return;
                start = null;
                window.ReleaseMouseCapture();
            };
        }
    }
}
