/*
 * Validates a folder path entered through a WPF binding in the installer UI. Validate first
 * rejects any value that is not a string or that the path APIs refuse. Then, only when
 * PreventInstallOnExisting is set, it compares the folder with each previous product install
 * folder on the bootstrapper model and rejects it with that product's localized message.
 * PathIsProductFolder does the comparison, and TempFolder makes it compare against each product's
 * Temp subfolder instead.
 */
namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.IO;
    using Microsoft.Win32;
    using System.Security.Permissions;

    public class DirectoryValidationRule : ValidationRule
    {
        /// <summary>
        /// When false, Validate accepts any well-formed path without consulting the previous
        /// install folders.
        /// </summary>
        private bool preventInstallOnExisting = false;
        /// <summary>
        /// When true, "Temp" is appended to each previous install folder before comparing, so the
        /// candidate is matched against the product folder's Temp subfolder.
        /// </summary>
        private bool tempFolder = false;

        public DirectoryValidationRule()
            : base()
        {
        }

        public bool PreventInstallOnExisting
        {
            get { return this.preventInstallOnExisting; }
            set { this.preventInstallOnExisting = value; }
        }

        public bool TempFolder
        {
            get { return this.tempFolder; }
            set { this.tempFolder = value; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string folder = string.Empty;

            // A non-string value makes the cast throw and lands in the catch; IsPathRooted throws
            // on invalid path characters and GetFullPath on an empty or malformed path, so their
            // results are ignored and only the exception counts.
            try
            {
                folder = (string)value;
                Path.IsPathRooted(folder);
                Path.GetFullPath(folder);
            }
            catch
            {
                return new ValidationResult(false, Localize("DirValInvalidPath"));
            }

            // The products are checked in a fixed order and the first match decides the message; a
            // folder matching none falls through to success.
            if (this.preventInstallOnExisting)
            {
                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousOMInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevOMInstallConflict"));
                }

                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousOMEduInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevOMEduInstallConflict"));
                }

                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousOMTargetInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevOMTargetkInstallConflict"));
                }

                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousOMViewerInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevOMViewerInstallConflict"));
                }

                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousTFAInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevTFAInstallConflict"));
                }

                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousPFAInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevPFAInstallConflict"));
                }

                if (PathIsProductFolder(folder, MontajBootstrapper.Model.PreviousMapInfoInstallFolder))
                {
                    return new ValidationResult(false, Localize("DirValPrevMapInfoInstallConflict"));
                }
            }
            return new ValidationResult(true, null);
        }
        private bool PathIsProductFolder(string candidateFolder, string productFolder)
        {
            // A null or empty product folder never conflicts, so products without a recorded
            // folder are skipped.
            if (string.IsNullOrEmpty(productFolder))
            {
                return false;
            }

            DirectoryInfo candDir = new DirectoryInfo(candidateFolder);

            if (this.tempFolder)
            {
                productFolder = Path.Combine(productFolder, "Temp");
            }

            DirectoryInfo prevDir = new DirectoryInfo(productFolder);

            // Both sides are resolved to full paths, stripped of trailing separators and compared
            // case-insensitively, so "C:\Apps\Tool\" and "c:\apps\tool" match, while a subfolder
            // such as "C:\Apps\Tool\Bin" does not.
            return candDir.FullName.TrimEnd(Path.DirectorySeparatorChar).Equals(
                prevDir.FullName.TrimEnd(Path.DirectorySeparatorChar), StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Looks up a localized message by resource key for use as the ValidationResult error
        /// content.
        /// </summary>
        private static string Localize(string resourceString)
        {
            return MainUtils.LanguageUtilities.GetStringFromResource(resourceString);
        }

        private static string GetUIText(string text)
        {
            return text;
        }
    }
}
