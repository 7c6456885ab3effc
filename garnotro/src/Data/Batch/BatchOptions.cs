using System;
using System.Collections.Generic;

namespace garnotro.Data.Batch
{
    public class ConvertFileTypeItem
    {
        public FileType FileType;

        public ConvertFileTypeItem(FileType ft)
        {
            FileType = ft;
        }

        public override string ToString()
        {
            // The list label reads as the type name followed by its extension pattern, so a type
            // "Bitmap" with extension "bmp" shows as "Bitmap (*.bmp)".
            return FileType.Type + " (*." + FileType.Extension + ")";
        }
    }

    public class BatchOptions
    {
        /// <summary>
        /// Identifies the layout of these settings; a change to the stored fields would go with a
        /// new value here.
        /// </summary>
        public const int OptionsVersion = 3;

        // General
        public int ConvertFromCategory = 0;

        /// <summary>
        /// A collection whose Key is the FileCategoryId, and Value is a FilterOptions object.
        /// </summary>
        public Dictionary<int, FilterOptions> TypeFilterOptions;

        // type specific        
        public PdfConvertOptions PdfOptions;
        /// <summary>
        /// These fields hold FileType ids chosen as the target for each category, not the FileType
        /// objects themselves.
        /// </summary>
        public int TextOptionFileTypeId;
        public int EmailOptionFileTypeId;
        public int SpreadsheetConvertFileTypeId;
        public ImageOptions ImageOptions;
        public int AudioOption;
        public int VideoOption;

        // Input
        public List<string> InputFiles;
        public FileRenameOptions FileRenameOptions;

        // Output
        public string OutputDirectory;
        public bool IncludeSubfolders = false;
        public bool PreserveDirectoryStructure;
        public bool OverwriteExistingFiles;
    }

    public class FilterOptions
    {
        /// <summary>
        /// Collection of FileType ids whose files are allowed to be converted.
        /// </summary>
        public List<int> SelectedTypeIds;

        /// <summary>
        /// Whether to analyze inspect the file's internal binary signature to determine its category.
        /// If false, only the file extension will be used as a decisive factor.
        /// </summary>
        public bool MatchBinarySignature;

        public FilterOptions()
        {
        }

        /// <summary>
        /// The list is kept by reference, not copied, so later edits by the caller also change the
        /// filter.
        /// </summary>
        public FilterOptions(List<int> types, bool matchSignature)
        {
            SelectedTypeIds = types;
            MatchBinarySignature = matchSignature;
        }
    }

    public class ImageOptions
    {
        // image convert to options
        public int ConvertTo;
        public int JpegQuality;
        public bool ImageOptimizePng;
        public bool ImageLzwCompression;

        // image rotate options
        public ImageRotateOption ImageRotate;

        // image resize options
        public ImageResizeOption IrOption;

        /// <summary>
        /// Each resize value below applies only under the matching IrOption; the others are kept
        /// but not used.
        /// </summary>
        public int IrPercentage;

        public int IrLongestSide;
        public bool IrLongestSideEnlarge;

        public int IrShortestSide;
        public bool IrShortestSideEnlarge;

        public int IrAbsoluteWidth;
        public int IrAbsoluteHeight;
        /// <summary>
        /// When a UseOrig flag is set, the original dimension stands in place of the absolute value
        /// next to it.
        /// </summary>
        public bool IrAbsoluteWidthUseOrig;
        public bool IrAbsoluteHeightUseOrig;

        public bool IrFixedWH;
        public int IrFixedWHVal;

        public int IrMaxWidth;
        public bool IrMaxWidthUseOrig;

        public int IrMaxHeight;
        public bool IrMaxHeightUseOrig;
    }

    public class FileRenameOptions
    {
        // rename options
        public bool FrApplyRenameSettings = false;
        /// <summary>
        /// The rename fields apply only when FrApplyRenameSettings is true.
        /// </summary>
        public FileRenamingOption FrOption;
        public string FrBaseFilename;
        public int FrCounterStartValue;
        public int FrCounterLeadingZeros;
        public string FrAddPrefix;
        public string FrAddSuffix;
        public string FrReplace;
        public string FrWith;
    }
}
