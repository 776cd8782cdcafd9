/*
 * Switches the UI language and copies that language's custom content from the install folder into
 * a folder in the user's personal directory. NewLanguage saves the culture and the target folder
 * to the settings before copying, so the choice is stored even if the copy fails.
 * PrepareContentFolder can also be called on its own, using whatever culture and folder the
 * settings already hold.
 */
using System;
using System.IO;
using System.Threading;
using System.Globalization;
using RalvaNex.Entities;
using RalvaNex.Managers;
using SelvoDex;

namespace RalvaNex.Helpers
{
    public class Language
    {
        public static void NewLanguage(string culture)
        {
            Properties.Settings.Default.Culture = culture;
            // CultureInfo.GetCultureInfo throws on an unknown culture name, which happens before
            // the settings are saved.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(Properties.Settings.Default.Culture);

            Properties.Settings.Default.CustomFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RalvaNex", "CustomContent", Properties.Settings.Default.Culture);

            Properties.Settings.Default.Save();

            PrepareContentFolder(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Copies from baseDir/CustomContent/&lt;culture&gt;, or from the en-US folder when that
        /// culture has no folder of its own.
        /// </summary>
        public static void PrepareContentFolder(string baseDir)
        {
            string sourcePath = Path.Combine(baseDir, "CustomContent", Properties.Settings.Default.Culture);

            if (!Directory.Exists(sourcePath))
            {
                sourcePath = Path.Combine(baseDir, "CustomContent", "en-US");
            }

            //set destination path
            string destPath = "";

            // if we have the default folder, check for this, because we're using a new language
            if (Properties.Settings.Default.CustomFolder == "-1")
            {
                string personalFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RalvaNex", "CustomContent");
                destPath = personalFolder;
                Properties.Settings.Default.CustomFolder = personalFolder;
            }
            else
            {
                destPath = Properties.Settings.Default.CustomFolder;
            }

            Files.CopyFolder(sourcePath, destPath, false);
        }
    }
}
