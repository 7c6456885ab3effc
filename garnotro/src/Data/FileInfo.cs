/*
 * Holds what the file-info panel shows for one file as titled groups of label/value pairs. There
 * is one general group and any number of viewer-specific groups, kept in insertion order. There is
 * also an ExifTool group, and a FileInfo.com group that exists from construction. Groups and items
 * are plain mutable objects that their callers fill in.
 */
using System;
using System.Collections.Generic;

namespace garnotro.Data
{
    /// <summary>
    /// What the file-info panel shows for one file: the general group, the viewer's own groups,
    /// the ExifTool group and the FileInfo.com data.
    /// </summary>
    public class FileInfo
    {
        readonly List<FileInfoGroup> specificFileInfoGroups = new List<FileInfoGroup>();

        public string FilePath { get; set; }
        public FileType FileType { get; set; }
        public FileInfoGroup GeneralFileInfo { get; set; }
        public IEnumerable<FileInfoGroup> SpecificFileInfoGroups => specificFileInfoGroups;
        public FileInfoGroup ExifToolFileInfo { get; set; }
        public FileInfoGroup FileInfoDotComData { get; set; } = new FileInfoGroup("FileInfo.com");

        public void AddSpecificFileInfoGroup(FileInfoGroup group)
        {
            // Null groups are dropped, so SpecificFileInfoGroups never yields null and a reader
            // that found nothing can be passed straight in.
            if (group != null)
                specificFileInfoGroups.Add(group);
        }
    }

    public class FileInfoGroup
    {
        public FileInfoGroup(string title)
        {
            Title = title;
        }

        public string Title { get; set; }
        public string SubTitle { get; set; }
        public int PixelOffset { get; set; }
        public List<Tuple<string, string>> Items { get; } = new List<Tuple<string, string>>();

        public void AddItem(string label, string value)
        {
            Items.Add(new Tuple<string, string>(label, value));
        }
    }
}
