/*
 * Holds static spelling-dictionary file names for the form: one install folder and three pairs,
 * each joining a .dic file with an .aff file.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using garnotro.Helper;
using System;
using System.Windows.Forms;

namespace garnotro.Forms
{
    public partial class RichEditForm2 : RibbonForm, IFileTypeOpener, IFileInfoLoaderCallbacks
    {
        /// <summary>
        /// Relative to the program's own folder.
        /// </summary>
        static string dictionaryInstallDir = @"lib\dictionaries";
        /// <summary>
        /// These are bare file names with no folder part, and both files in each pair share the
        /// same stem.
        /// </summary>
        static String dic_en_us = "en.dic";
        static String aff_en_us = "en.aff";
        static String dic_nb = "nb.dic";
        static String aff_nb = "nb.aff";
        static String dic_nn = "nn.dic";
        static String aff_nn = "nn.aff";
    }
}
