/*
 * A dialog that collects how a PDF should be saved: output format (PDF, JPEG, PNG or plain text),
 * a page range and an image DPI. The constructor fills the page and DPI lists, then calls
 * showOptions so the visible fields match the checked format. Each radio handler calls showOptions
 * again when its button becomes checked. Next checks the page range before closing with OK, and
 * the caller then reads the choices through GetOptions. On Load, the labels and combo boxes are
 * resized to fit the translated label text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro.Data;
using garnotro.Resources;
using DevExpress.Utils;

namespace garnotro.Forms
{
	public partial class PdfSaveOptionsForm : XtraForm
	{
		private int totalPdfPages;

		public PdfSaveOptionsForm(int totalPdfPages)
		{
			InitializeComponent();
			// Clamped to at least 1 so the page lists are never empty and SelectedIndex 0 is
			// valid; a count of 0 yields the single entry "1".
			this.totalPdfPages = Math.Max(1, totalPdfPages);

			Text                     = strings.PdfSaveOptionsTitle;
			groupControl1.Text       = strings.PdfSaveOutputFormat;
			groupControl2.Text       = strings.PdfSaveOuputOptions;
			pdfRadioButton.Text      = "PDF";
			jpegRadioButton.Text     = "JPEG (" + strings.BOPdfOneImagePerPage + ")";
			pngRadioButton.Text      = "PNG (" + strings.BOPdfOneImagePerPage + ")";
			textRadioButton.Text     = strings.BOPdfPlainText;
			startPageLabel.Text      = strings.BOPdfStartPage + ":";
			endPageLabel.Text        = strings.BOPdfEndPage + ":";
			dpiLabel.Text            = strings.BOPdfDPI + ":";
			noneLabel.Text           = strings.PdfSaveOptionsNone;
			nextButton.Text          = strings.InspectSearchNext;
			cancelButton.Text        = strings.Cancel;

			for (int i = 1; i <= this.totalPdfPages; i++)
			{
				// Page i sits at index i - 1, which is why page numbers are read back later as
				// SelectedIndex + 1.
				startPageComboBox.Properties.Items.Add(i + "");
				endPageComboBox  .Properties.Items.Add(i + "");
			}

			startPageComboBox.SelectedIndex = 0;
			endPageComboBox  .SelectedIndex = endPageComboBox.Properties.Items.Count - 1;

			dpiComboBox.Properties.Items.Add(new ComboBoxTagItem("72" , 72 ));
			dpiComboBox.Properties.Items.Add(new ComboBoxTagItem("96" , 96 ));
			dpiComboBox.Properties.Items.Add(new ComboBoxTagItem("144", 144));
			dpiComboBox.Properties.Items.Add(new ComboBoxTagItem("300", 300));
			// Index 2 makes 144 the default DPI.
			dpiComboBox.SelectedIndex = 2;

			showOptions(textRadioButton.Checked, jpegRadioButton.Checked || pngRadioButton.Checked);
		}

		private void pdfRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Switching radios raises CheckedChanged on both the button being unchecked and the
			// one being checked; acting only on the checked one stops the unchecked button from
			// overriding the layout.
			if (((CheckEdit)sender).Checked)
			{
				showOptions(false, false);
			}
		}

		private void jpegRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (((CheckEdit)sender).Checked)
			{
				showOptions(false, true);
			}
		}

		private void pngRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (((CheckEdit)sender).Checked)
			{
				showOptions(false, true);
			}
		}

		private void textRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (((CheckEdit)sender).Checked)
			{
				showOptions(true, false);
			}
		}
		
		private void showOptions(bool plainTextSelected, bool enableDpi)
		{
			// Plain text hides every page and DPI control and shows only the "None" label; the DPI
			// box is enabled only for the image formats.
			noneLabel      .Visible = plainTextSelected;
			startPageLabel .Visible = !plainTextSelected;
			startPageComboBox.Visible = !plainTextSelected;
			endPageLabel   .Visible = !plainTextSelected;
			endPageComboBox.Visible = !plainTextSelected;
			dpiLabel       .Visible = !plainTextSelected;
			dpiComboBox    .Visible = !plainTextSelected;
			dpiHelpImage   .Visible = !plainTextSelected;

			dpiComboBox    .Enabled = enableDpi;
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			int startPage = startPageComboBox.SelectedIndex + 1;
			int endPage   = endPageComboBox  .SelectedIndex + 1;

			// For example, start 5 and end 3 shows the error, sets start to index 2 (page 3) and
			// keeps the dialog open.
			if (endPage < startPage)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(strings.BOPdfErrorStartPageGtEnd, strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

				startPageComboBox.SelectedIndex = endPageComboBox.SelectedIndex;
				endPageComboBox.Focus();
				endPageComboBox.SelectAll();

				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void dpiHelpImage_Click(object sender, EventArgs e)
		{
			DevExpress.XtraEditors.XtraMessageBox.Show(strings.BOHelpPdfDpi, strings.BOPdfDPI, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public PdfConvertOptions GetOptions()
		{
			var result = new PdfConvertOptions();

			// PDF is the fallback when none of the other three radios is checked.
			result.PdfConvertToFileTypeId = FileType.pdf.Id;

			if (jpegRadioButton.Checked) 
			{
				result.PdfConvertToFileTypeId = FileType.jpg.Id; 
			}
			else if (pngRadioButton.Checked)
			{
				result.PdfConvertToFileTypeId = FileType.png.Id;
			}
			else if (textRadioButton.Checked)
			{
				result.PdfConvertToFileTypeId = FileType.txt.Id; 
			}

			result.PdfStartPage = startPageComboBox.SelectedIndex + 1;
			result.PdfEndPage   = endPageComboBox  .SelectedIndex + 1;
				
			// The Tag holds the DPI as an int; text editing is disabled and a default is selected,
			// so SelectedItem is a tag item here.
			result.PdfDpi       = (int)((ComboBoxTagItem)dpiComboBox.SelectedItem).Tag;

			return result;
		}

		private void PdfSaveOptionsForm_Load(object sender, EventArgs e)
		{
			int maxWidth = -1;
			
			List<LabelControl> labels = new List<LabelControl>() { startPageLabel, endPageLabel, dpiLabel };

			List<Control> controls = new List<Control>() { startPageComboBox, endPageComboBox, dpiComboBox };

			foreach (var label in labels) 
			{ 
				var labelSize = label.CalcBestSize();

				if (labelSize.Width > maxWidth) 
				{
					maxWidth = labelSize.Width;
				}
			}

			var oldWidth = startPageLabel.Width;

			foreach (var label in labels)
			{
				label.Width = maxWidth;
			}

			// May be negative: a designed width of 78 and a measured width of 60 move each combo
			// 18 left and widen it by 18, so its right edge stays put.
			var diffWidth = maxWidth - oldWidth;

			foreach (var control in controls)
			{
				control.Left = control.Left + diffWidth;
				control.Width = control.Width - diffWidth;
			}
		}
	}
}
