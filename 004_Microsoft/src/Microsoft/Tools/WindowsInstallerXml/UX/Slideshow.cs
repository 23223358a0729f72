/*
 * Supplies the clickable slides shown by the bootstrapper UI. Each slide pairs an image embedded
 * in the application with a link, and acts as a WPF command that passes that link to the
 * bootstrapper's authenticate-and-navigate routine when executed. SlideDeck builds one language's
 * list of slides on request and keeps whichever list the UI assigns to its Slides property.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using static Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper;
using QualeRo;
using Utilities;
using Microsoft.Win32;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// The command is always enabled, so CanExecuteChanged never needs to fire and its accessors
    /// store no handlers.
    /// </summary>
    public class Slide : ICommand
    {
        ImageSource image;
        string linkUrl;

        public ImageSource SlideImage => image;

        public Slide(string linkUrl, Uri imageUri)
        {
            this.linkUrl = linkUrl;
            // The bitmap is created when the slide is built, not when it is first drawn.
            this.SetSlide(new BitmapImage(imageUri));
        }

        private void SetSlide(ImageSource value)
        {
            image = value;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public void Execute(object parameter)
        {
            MontajBootstrapper.IxritraConnect.AuthenticateAndNavigate(linkUrl);
        }
    }

    public static class SlideDeck
    {
        public static Slide[] Slides { get; set; }

        public static Slide[] Slides_English
        {
            // Each read builds new Slide and bitmap objects rather than returning a cached array,
            // so a caller that reads it more than once gets separate instances.
            get
            {
                return new Slide[]
                {
                    new Slide("https://mailchi.mp/9a6c04f20bf8/3897-montaj-v963-us-now-available",GetUriFromImageName("mailchi.mp/9a6c04f20bf8/3897-montaj-v963-us-now-available"))
                };
            }
        }

        public static Slide[] Slides_Russian
        {
            get
            {
                return new Slide[]
                {
                    new Slide("https://mailchi.mp/6b05a243553e/ixritra-announcements",GetUriFromImageName("mailchi.mp/6b05a243553e/ixritra-announcements"))
                };
            }
        }

        public static Slide[] Slides_Chinese
        {
            get
            {
                return new Slide[]
                {
                    new Slide("https://mp.weixin.qq.com/s/Qa0oVMFoA1UiCmOrFLPrdw",GetUriFromImageName("mp.weixin.qq.com"))
                };
            }
        }

        /// <summary>
        /// Maps a name to a pack URI for a PNG under the Assets folder of the MontajBootstrapper
        /// assembly; slashes in the name become subfolders, so a name of a/b resolves to
        /// Assets/a/b.png.
        /// </summary>
        private static Uri GetUriFromImageName(string name)
        {
            return new Uri(string.Format("pack://application:,,,/MontajBootstrapper;component/Assets/{0}.png",name));
        }
    }
}
