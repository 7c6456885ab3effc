/*
 * Part of a ribbon form that opens files and takes file-info loader callbacks; this part holds
 * static names of dictionary files and their folder.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using garnotro.Forms.Dialogs;
using garnotro.Helper;
using System.Windows.Forms;
using static System.Windows.Forms.AccessibleObject;

namespace garnotro.Forms {
    public partial class RichEditForm : DevExpress.XtraBars.Ribbon.RibbonForm, IFileTypeOpener, IFileInfoLoaderCallbacks {

        /// <summary>
        /// A relative folder path with a Windows backslash separator; the file names below have no
        /// folder part of their own.
        /// </summary>
        static string dictionaryInstallDir = "lib\\dictionaries";
        /// <summary>
        /// Each language has a pair of names, one .dic and one .aff; en_us, nb and nn each have one
        /// pair.
        /// </summary>
        static string dic_en_us = "en.dic";
        static string aff_en_us = "en.aff";
        static string dic_nb = "nb.dic";
        static string aff_nb = "nb.aff";
        static string dic_nn = "nn.dic";
        static string aff_nn = "nn.aff";
    }
}
