using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using garnotro.Data;
using garnotro.Data.Batch;
using MimeKit;

namespace garnotro.Forms.Batch.Worker
{
    /// <summary>
    /// The converters of each category. Rich text documents (docx, doc, odt, pdf) and workbooks (xlsx, xls)
    /// need the rich text and spreadsheet engines; until those are in, such files fail with a message.
    /// </summary>
    public partial class BatchWorker
    {
        public static FileType TextTarget(TextConvertOption option) =>
            new[] { FileType.docx, FileType.doc, FileType.pdf, FileType.odt, FileType.rtf, FileType.txt, FileType.html }[(int)option];

        public static FileType SpreadsheetTarget(SpreadsheetConvertOption option) =>
            new[] { FileType.xlsx, FileType.xls, FileType.csv }[(int)option];

        /// <summary>An email goes to a message (msg, eml) or to its text, whose body is written as html, rtf or plain text.</summary>
        public static FileType EmailTarget(EmailConvertOption option, EmailBodyType body) =>
            option == EmailConvertOption.Msg ? FileType.msg : option == EmailConvertOption.Eml ? FileType.eml
            : body == EmailBodyType.Html ? FileType.html : body == EmailBodyType.Rtf ? FileType.rtf : FileType.txt;

        static EmailBodyType BodyType(FileType target) =>
            target == FileType.html ? EmailBodyType.Html : target == FileType.rtf ? EmailBodyType.Rtf : EmailBodyType.Txt;

        void Convert(string file, FileType type, string outputBase, List<string> outputs)
        {
            switch (category)
            {
                case FileTypeCategory.Image: ConvertImage(file, outputBase, outputs); break;
                case FileTypeCategory.Pdf: ConvertPdf(file, outputBase, outputs); break;
                case FileTypeCategory.Text: ConvertText(file, type, outputBase, outputs); break;
                case FileTypeCategory.Spreadsheet: ConvertSpreadsheet(file, type, outputBase, outputs); break;
                case FileTypeCategory.Audio: ConvertMedia(file, FileType.FromId(options.AudioOption), "-vn", outputBase, outputs); break;
                case FileTypeCategory.Video: ConvertMedia(file, FileType.FromId(options.VideoOption), "", outputBase, outputs); break;
                case FileTypeCategory.Email: ConvertEmail(file, type, outputBase, outputs); break;
                default: throw new NotSupportedException($"{category} files are not converted");
            }
        }

        static NotSupportedException CannotWrite(FileType from, FileType to) =>
            new NotSupportedException($"converting {from.Type} to {to?.Type ?? "no type"} is not supported");

        // Images, through System.Drawing: rotate, resize, then save in the target format.
        void ConvertImage(string file, string outputBase, List<string> outputs)
        {
            var io = options.ImageOptions ?? new ImageOptions();
            FileType target = ImageTargets.FirstOrDefault(t => t.Id == io.ConvertTo) ?? throw CannotWrite(FileType.FromExtension(Path.GetExtension(file)), FileType.FromId(io.ConvertTo));
            Bitmap source;
            using (var stream = File.OpenRead(file))
            using (var image = Image.FromStream(stream))
                source = new Bitmap(image);
            using (source)
            {
                source.RotateFlip(new[] { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone }[(int)io.ImageRotate]);
                Size size = ResizedSize(source.Size, io);
                using (var resized = new Bitmap(size.Width, size.Height))
                {
                    using (var g = Graphics.FromImage(resized))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.DrawImage(source, new Rectangle(Point.Empty, size));
                    }
                    SaveImage(resized, target, io, Target(outputBase, target.Extension, outputs));
                }
            }
        }

        static Size ResizedSize(Size size, ImageOptions io)
        {
            int longest = Math.Max(size.Width, size.Height), shortest = Math.Min(size.Width, size.Height);
            switch (io.IrOption)
            {
                case ImageResizeOption.Percentage:
                    return Scale(size, io.IrPercentage / 100.0);
                case ImageResizeOption.LongestSide:
                    return longest > io.IrLongestSide || io.IrLongestSideEnlarge ? Scale(size, (double)io.IrLongestSide / longest) : size;
                case ImageResizeOption.ShortestSide:
                    return shortest > io.IrShortestSide || io.IrShortestSideEnlarge ? Scale(size, (double)io.IrShortestSide / shortest) : size;
                case ImageResizeOption.AbsoluteSize:
                    return new Size(io.IrAbsoluteWidthUseOrig ? size.Width : Math.Max(1, io.IrAbsoluteWidth), io.IrAbsoluteHeightUseOrig ? size.Height : Math.Max(1, io.IrAbsoluteHeight));
                case ImageResizeOption.FixedWH:
                    return Scale(size, (double)io.IrFixedWHVal / (io.IrFixedWH ? size.Width : size.Height));
                case ImageResizeOption.MaxWH:
                    double factor = Math.Min(io.IrMaxWidthUseOrig ? 1 : (double)io.IrMaxWidth / size.Width, io.IrMaxHeightUseOrig ? 1 : (double)io.IrMaxHeight / size.Height);
                    return factor < 1 ? Scale(size, factor) : size;
                default:
                    return size;
            }
        }

        /// <summary>The size times factor; a factor of zero or less leaves the size alone.</summary>
        static Size Scale(Size size, double factor) => factor <= 0 ? size
            : new Size(Math.Max(1, (int)Math.Round(size.Width * factor)), Math.Max(1, (int)Math.Round(size.Height * factor)));

        static void SaveImage(Bitmap image, FileType target, ImageOptions io, string path)
        {
            ImageFormat format = target == FileType.jpg ? ImageFormat.Jpeg : target == FileType.png ? ImageFormat.Png
                : target == FileType.gif ? ImageFormat.Gif : target == FileType.tiff ? ImageFormat.Tiff : ImageFormat.Bmp;
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == format.Guid);
            var parameters = new EncoderParameters(1);
            if (target == FileType.jpg)
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)(io.JpegQuality > 0 ? Math.Min(io.JpegQuality, 100) : 90));
            else if (target == FileType.tiff && io.ImageLzwCompression)
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            else
                parameters = null;
            image.Save(path, codec, parameters);
        }

        // PDF, through poppler-utils: pages to images (pdftoppm), the text (pdftotext), or a page range (pdfseparate, pdfunite).
        void ConvertPdf(string file, string outputBase, List<string> outputs)
        {
            var po = options.PdfOptions ?? new PdfConvertOptions { PdfConvertToFileTypeId = FileType.png.Id, PdfStartPage = 1, PdfEndPage = int.MaxValue, PdfDpi = 144 };
            FileType target = FileType.FromId(po.PdfConvertToFileTypeId);
            if (target == FileType.txt)
            {
                Run("pdftotext", $"-enc UTF-8 \"{file}\" \"{Target(outputBase, "txt", outputs)}\"");
                return;
            }
            int pages = PdfPageCount(file);
            int first = Math.Min(Math.Max(1, po.PdfStartPage), pages), last = Math.Min(Math.Max(first, po.PdfEndPage), pages);
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(temp);
            try
            {
                if (target == FileType.png || target == FileType.jpg)
                {
                    Run("pdftoppm", $"-{(target == FileType.png ? "png" : "jpeg")} -r {(po.PdfDpi > 0 ? po.PdfDpi : 144)} -f {first} -l {last} \"{file}\" \"{Path.Combine(temp, "page")}\"");
                    // pdftoppm pads the page numbers to one width, so the names sort in page order.
                    var made = Directory.GetFiles(temp).OrderBy(f => f, StringComparer.Ordinal).ToList();
                    for (int i = 0; i < made.Count; i++)
                        MoveTo(made[i], Target($"{outputBase}-{first + i}", target.Extension, outputs));
                }
                else if (target == FileType.pdf)
                {
                    Run("pdfseparate", $"-f {first} -l {last} \"{file}\" \"{Path.Combine(temp, "%d.pdf")}\"");
                    var made = Enumerable.Range(first, last - first + 1).Select(page => $"\"{Path.Combine(temp, page + ".pdf")}\"");
                    Run("pdfunite", $"{string.Join(" ", made)} \"{Target(outputBase, "pdf", outputs)}\"");
                }
                else
                    throw CannotWrite(FileType.pdf, target);
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }

        static void MoveTo(string from, string to)
        {
            File.Delete(to);
            File.Move(from, to);
        }

        // Text documents: plain text and RTF are read, and written as plain text, RTF or HTML.
        void ConvertText(string file, FileType type, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(options.TextOptionFileTypeId);
            if (target == type)
            {
                File.Copy(file, Target(outputBase, target.Extension, outputs), true);
                return;
            }
            if (target != FileType.txt && target != FileType.rtf && target != FileType.html || type != FileType.txt && type != FileType.rtf && type != FileType.diz)
                throw CannotWrite(type, target);
            string text = File.ReadAllText(file);
            if (type == FileType.rtf)
                text = RtfToText(text);
            File.WriteAllText(Target(outputBase, target.Extension, outputs), WriteText(text, target, Path.GetFileNameWithoutExtension(file)));
        }

        static string WriteText(string text, FileType target, string title) =>
            target == FileType.rtf ? TextToRtf(text) : target == FileType.html ? TextToHtml(text, title) : text;

        static string TextToRtf(string text)
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Calibri;}}\f0\fs22 ");
            foreach (char c in text.Replace("\r\n", "\n"))
                rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c == '\n' ? "\\par\r\n" : c == '\t' ? "\\tab " : c > 127 ? $"\\u{(short)c}?" : c.ToString());
            return rtf.Append('}').ToString();
        }

        static string TextToHtml(string text, string title) =>
            $"<!DOCTYPE html>\r\n<html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(title)}</title></head><body>\r\n"
            + string.Concat(text.Replace("\r\n", "\n").Split('\n').Select(line => $"<p>{WebUtility.HtmlEncode(line)}</p>\r\n"))
            + "</body></html>\r\n";

        /// <summary>The text of an RTF document: groups of fonts, colours, styles, info and pictures are left out.</summary>
        static string RtfToText(string rtf)
        {
            var text = new StringBuilder();
            int depth = 0, skipFrom = int.MaxValue;
            foreach (Match m in Regex.Matches(rtf, @"\\([a-z]+)(-?\d+)? ?|\\'([0-9a-fA-F]{2})|\\([^a-z])|([{}])|\r|\n|([^\\{}\r\n]+)"))
            {
                if (m.Groups[5].Success)
                {
                    depth += m.Value == "{" ? 1 : -1;
                    if (depth < skipFrom) skipFrom = int.MaxValue;
                    continue;
                }
                string word = m.Groups[1].Value;
                if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict" || m.Groups[4].Value == "*")
                    skipFrom = Math.Min(skipFrom, depth);
                if (depth >= skipFrom)
                    continue;
                if (word == "par" || word == "line") text.Append("\r\n");
                else if (word == "tab") text.Append('\t');
                else if (word == "u") text.Append((char)(short)int.Parse(m.Groups[2].Value));
                else if (m.Groups[3].Success) text.Append(Encoding.GetEncoding(1252).GetString(new[] { System.Convert.ToByte(m.Groups[3].Value, 16) }));
                else if (m.Groups[4].Success && "\\{}".Contains(m.Groups[4].Value)) text.Append(m.Groups[4].Value);
                else if (m.Groups[6].Success) text.Append(m.Value);
            }
            // The character after \uN stands in for readers without Unicode.
            return Regex.Replace(text.ToString(), @"(?<=[^\x00-\x7F])\?", "");
        }

        // Spreadsheets: tab separated values become comma separated; workbooks need the spreadsheet engine.
        void ConvertSpreadsheet(string file, FileType type, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(options.SpreadsheetConvertFileTypeId);
            if (target == type)
                File.Copy(file, Target(outputBase, target.Extension, outputs), true);
            else if (target == FileType.csv && type == FileType.tsv)
                File.WriteAllLines(Target(outputBase, "csv", outputs), File.ReadAllLines(file).Select(line => string.Join(",", line.Split('\t').Select(cell =>
                    cell.IndexOfAny(new[] { ',', '"' }) >= 0 ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell))));
            else
                throw CannotWrite(type, target);
        }

        // Audio and video, through ffmpeg: the target container's default codecs.
        void ConvertMedia(string file, FileType target, string ffmpegOptions, string outputBase, List<string> outputs)
        {
            if (!AudioTargets.Concat(VideoTargets).Contains(target))
                throw CannotWrite(FileType.FromExtension(Path.GetExtension(file)), target);
            Run("ffmpeg", $"-nostdin -y -hide_banner -loglevel error -i \"{file}\" {ffmpegOptions} \"{Target(outputBase, target.Extension, outputs)}\"");
        }

        // Email: msg (MsgReader) and eml (MimeKit) are read into one message, then written as msg (MsgKit), eml, or the message's text.
        void ConvertEmail(string file, FileType type, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(options.EmailOptionFileTypeId);
            if (target == type)
            {
                File.Copy(file, Target(outputBase, target.Extension, outputs), true);
                return;
            }
            MimeMessage message = type == FileType.msg ? ReadMsg(file) : MimeMessage.Load(file);
            if (target == FileType.eml)
                message.WriteTo(Target(outputBase, "eml", outputs));
            else if (target == FileType.msg)
                WriteMsg(message, Target(outputBase, "msg", outputs));
            else if (target == FileType.txt || target == FileType.rtf || target == FileType.html)
            {
                string header = $"From: {message.From}\r\nTo: {message.To}\r\n" + (message.Cc.Count > 0 ? $"Cc: {message.Cc}\r\n" : "")
                    + $"Date: {message.Date}\r\nSubject: {message.Subject}\r\n\r\n";
                string body = message.TextBody ?? WebUtility.HtmlDecode(Regex.Replace(message.HtmlBody ?? "", "<[^>]*>", ""));
                string content = BodyType(target) == EmailBodyType.Html && message.HtmlBody != null
                    ? $"<pre>{WebUtility.HtmlEncode(header)}</pre>\r\n{message.HtmlBody}" : WriteText(header + body, target, message.Subject);
                File.WriteAllText(Target(outputBase, target.Extension, outputs), content);
            }
            else
                throw CannotWrite(type, target);
        }

        static MimeMessage ReadMsg(string file)
        {
            using (var msg = new MsgReader.Outlook.Storage.Message(file))
            {
                var message = new MimeMessage { Subject = msg.Subject ?? "" };
                message.From.Add(new MailboxAddress(msg.Sender?.DisplayName, msg.Sender?.Email ?? ""));
                foreach (var recipient in msg.Recipients)
                    (recipient.Type == MsgReader.Outlook.RecipientType.Cc ? message.Cc : recipient.Type == MsgReader.Outlook.RecipientType.Bcc ? message.Bcc : message.To)
                        .Add(new MailboxAddress(recipient.DisplayName, recipient.Email ?? ""));
                if (msg.SentOn.HasValue)
                    message.Date = msg.SentOn.Value;
                var body = new BodyBuilder { TextBody = msg.BodyText, HtmlBody = msg.BodyHtml };
                foreach (var attachment in msg.Attachments.OfType<MsgReader.Outlook.Storage.Attachment>())
                    body.Attachments.Add(attachment.FileName, attachment.Data);
                message.Body = body.ToMessageBody();
                return message;
            }
        }

        static void WriteMsg(MimeMessage message, string path)
        {
            var from = message.From.Mailboxes.FirstOrDefault();
            using (var email = new MsgKit.Email(new MsgKit.Sender(from?.Address ?? "", from?.Name ?? ""), message.Subject ?? ""))
            {
                foreach (var to in message.To.Mailboxes) email.Recipients.AddTo(to.Address, to.Name);
                foreach (var cc in message.Cc.Mailboxes) email.Recipients.AddCc(cc.Address, cc.Name);
                email.SentOn = message.Date.UtcDateTime;
                email.BodyText = message.TextBody;
                email.BodyHtml = message.HtmlBody;
                foreach (var part in message.Attachments.OfType<MimePart>())
                {
                    var data = new MemoryStream();
                    part.Content.DecodeTo(data);
                    data.Position = 0;
                    email.Attachments.Add(data, part.FileName);
                }
                email.Save(path);
            }
        }
    }
}
