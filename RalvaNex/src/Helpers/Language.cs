/*
 * Switches the UI culture and keeps a per-user custom content folder. NewLanguage stores the
 * culture, applies it to the current thread, points CustomFolder at a culture folder under
 * Personal, saves the settings and then fills that folder. PrepareContentFolder copies the shipped
 * content for the culture into the folder that SetTargetContentPath names, using en-US when no
 * content ships for that culture. BackupContentFolder renames that folder aside.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using SelvoDex;

namespace RalvaNex.Helpers
{
    public class Language
    {
        public static void NewLanguage(string culture)
        {
            Properties.Settings.Default.Culture = culture;

            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(RalvaNex.Properties.Settings.Default.Culture);

            // The folder is Personal\RalvaNex\CustomContent\<culture>, so each language keeps its
            // own copy.
            Properties.Settings.Default.CustomFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RalvaNex", "CustomContent", Properties.Settings.Default.Culture);
            Properties.Settings.Default.Save();

            PrepareContentFolder();
        }

        public static void BackupContentFolder()
        {
            string targetPath = SetTargetContentPath();

            string fileDestination = targetPath + "Backup";
            int i = 0;
            // Finds a free name: with XBackup and XBackup0 already present, i climbs to 1, the
            // name becomes XBackup1, and the loop exits because that folder does not exist.
            while (Directory.Exists(fileDestination))
            {
                if (!Directory.Exists(fileDestination + i.ToString()))
                {
                    fileDestination += i.ToString();
                }
                else
                {
                    i++;
                }
            }
            try
            {
                Directory.Move(targetPath, fileDestination);
            }
            catch (Exception e)
            {
                // A failed rename is only printed to the console and not rethrown, so the caller
                // cannot tell that it happened.
                Console.WriteLine(e.Message);
            }
        }

        public static void PrepareContentFolder()
        {
            string sourcePath = AppDomain.CurrentDomain.BaseDirectory;
            sourcePath = Path.Combine(sourcePath, "CustomContent", Properties.Settings.Default.Culture);
            if (!Directory.Exists(sourcePath))
            {
                sourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomContent", "en-US");
            }


            string targetPath = SetTargetContentPath();

            Files.CopyFolder(sourcePath, targetPath, false);
        }

        private static string SetTargetContentPath()
        {
            string targetPath;

            // The value -1 marks an unset folder; the default path is stored in the setting here
            // but not saved.
            if (Properties.Settings.Default.CustomFolder == "-1")
            {
                targetPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RalvaNex", "CustomContent");
                Properties.Settings.Default.CustomFolder = targetPath; // this is -1 by default
            }
            else
            {
                targetPath = Properties.Settings.Default.CustomFolder;
            }

            return targetPath;
        }
    }
}
