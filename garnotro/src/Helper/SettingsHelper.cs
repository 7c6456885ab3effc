/*
 * Keeps the user's settings and recent-file list as JSON files in the per-user app folder.
 * LocalSettings holds the values, with defaults in its field initializers, and raises
 * PropertyChanged only on real changes; SettingsHelper loads and saves it and falls back to
 * defaults on any read failure. RecentDocumentsHelper caches the list in a static field, which
 * GetRecentDocuments returns only after LoadRecentDocuments or AddRecentDocument has filled it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using garnotro.Util;
using Newtonsoft.Json;

namespace garnotro.Helper
{
    /// <summary>
    /// The user's settings; each change raises PropertyChanged with the setting's name.
    /// </summary>
    public class LocalSettings : INotifyPropertyChanged
    {
        bool showFileInfoPanel = true, avIsMuted, textEnableSpellCheck = true;
        bool srcShowSyntaxTree = true, srcShowLineNumbers = true, srcEnableCodeFolding = true, srcShowRuler, srcEnableWordWrap;
        int avVolume = 100, srcSyntaxTreeWidth = 200;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ShowFileInfoPanel { get => showFileInfoPanel; set => Set(ref showFileInfoPanel, value); }
        public bool AVIsMuted { get => avIsMuted; set => Set(ref avIsMuted, value); }
        public int AVVolume { get => avVolume; set => Set(ref avVolume, value); }
        public bool TextEnableSpellCheck { get => textEnableSpellCheck; set => Set(ref textEnableSpellCheck, value); }
        public bool SrcShowSyntaxTree { get => srcShowSyntaxTree; set => Set(ref srcShowSyntaxTree, value); }
        public bool SrcShowLineNumbers { get => srcShowLineNumbers; set => Set(ref srcShowLineNumbers, value); }
        public bool SrcEnableCodeFolding { get => srcEnableCodeFolding; set => Set(ref srcEnableCodeFolding, value); }
        public bool SrcShowRuler { get => srcShowRuler; set => Set(ref srcShowRuler, value); }
        public bool SrcEnableWordWrap { get => srcEnableWordWrap; set => Set(ref srcEnableWordWrap, value); }
        public int SrcSyntaxTreeWidth { get => srcSyntaxTreeWidth; set => Set(ref srcSyntaxTreeWidth, value); }

        /// <summary>
        /// The property name comes from CallerMemberName. Equal values return early, so setting
        /// AVVolume from 100 to 100 raises nothing, while 100 to 50 raises PropertyChanged for
        /// AVVolume.
        /// </summary>
        void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Reads and writes the settings as JSON in the per-user app folder.
    /// </summary>
    public static class SettingsHelper
    {
        internal static string GetAppDataDirectory()
        {
            return Path.GetDirectoryName(FileUtils.GetMulticoreJitProfileDirectory());
        }

        static string GetSettingsPath()
        {
            return Path.Combine(GetAppDataDirectory(), "settings.json");
        }

        public static LocalSettings LoadLocalSettings()
        {
            try
            {
                // A missing file, a file holding the JSON null, or any exception while reading or
                // parsing all yield a fresh LocalSettings with default values.
                if (File.Exists(GetSettingsPath()))
                    return JsonConvert.DeserializeObject<LocalSettings>(File.ReadAllText(GetSettingsPath())) ?? new LocalSettings();
            }
            catch (Exception)
            { }
            return new LocalSettings();
        }

        public static bool SaveLocalSettings(LocalSettings localSettings)
        {
            try
            {
                // Any failure to write is reported only as false; the in-memory settings stay
                // unchanged.
                File.WriteAllText(GetSettingsPath(), JsonConvert.SerializeObject(localSettings, Formatting.Indented));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The recently opened files, newest first, kept beside the settings.
    /// </summary>
    public static class RecentDocumentsHelper
    {
        const int MaxRecentDocuments = 20;
        static List<string> recentDocuments;

        static string GetRecentDocumentsPath()
        {
            return Path.Combine(SettingsHelper.GetAppDataDirectory(), "recent.json");
        }

        public static List<string> GetRecentDocuments()
        {
            // Null until the list has been loaded or added to.
            return recentDocuments;
        }

        public static List<string> LoadRecentDocuments()
        {
            try
            {
                // A missing or unreadable file leaves any list already in memory in place.
                if (File.Exists(GetRecentDocumentsPath()))
                    recentDocuments = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(GetRecentDocumentsPath()));
            }
            catch (Exception)
            { }
            // A file holding the JSON null also ends here with an empty list, so callers never get
            // null back.
            return recentDocuments = recentDocuments ?? new List<string>();
        }

        /// <summary>
        /// On a static method this lock is held on the type, so concurrent adds cannot interleave
        /// their edits of the shared list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AddRecentDocument(string filePath)
        {
            var documents = recentDocuments ?? LoadRecentDocuments();
            // Paths that differ only in case count as the same, so reopening a file moves it to
            // the front instead of adding a second entry.
            documents.RemoveAll(d => string.Equals(d, filePath, StringComparison.OrdinalIgnoreCase));
            documents.Insert(0, filePath);
            // Example: with 20 entries, adding a new path gives 21, and RemoveRange(20, 1) drops
            // the oldest.
            if (documents.Count > MaxRecentDocuments)
                documents.RemoveRange(MaxRecentDocuments, documents.Count - MaxRecentDocuments);
            try
            {
                File.WriteAllText(GetRecentDocumentsPath(), JsonConvert.SerializeObject(documents, Formatting.Indented));
            }
            catch (Exception)
            { }
        }
    }
}
