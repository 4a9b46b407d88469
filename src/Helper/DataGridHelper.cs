/*
 * Exports and formatting for Syncfusion GridGroupingControl lists. The Format methods replace the
 * grid's conditional formats: each call clears them first and then adds text-colour rules written
 * as filter expressions. GetCellValue reads a column of the current record. The two Export methods
 * ask for a file name, then pass the grid to WriteXls (NPOI, .xls) or WritePdf (PdfSharpCore).
 * Both writers take their columns and rows from ReadGrid, so a file holds only the visible columns
 * and the records the grid currently lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Pdf;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    /// <summary>
    /// Formatting, reading and export of the GridGroupingControl lists.
    /// </summary>
    public static class DataGridHelper
    {
        /// <summary>
        /// Clears the grid's conditional formats. With isConditional set, records matching
        /// condition (e.g. "[flg_chat] = 'N'") get the text colour given.
        /// </summary>
        public static void FormatTable(GridGroupingControl grid, bool isConditional = false, string condition = null, Color color = default)
        {
            // Clearing first means repeated calls replace the colouring rather than stacking more
            // rules on top of it.
            grid.TableDescriptor.ConditionalFormats.Clear();
            // Without a condition, the call only removes the existing colouring.
            if (isConditional && !string.IsNullOrEmpty(condition))
                AddFormat(grid, condition, color);
        }

        /// <summary>
        /// Incoming requests by hours waited (hidden column jam_durasi): a day or more in orange,
        /// three days or more in red.
        /// </summary>
        public static void FormatTableDurasi(GridGroupingControl grid)
        {
            FormatTable(grid);
            // The two ranges do not overlap, so each record matches at most one rule: 30 hours is
            // orange, 80 hours is red, and 10 hours keeps the default colour.
            AddFormat(grid, "[jam_durasi] >= 24 AND [jam_durasi] < 72", Color.DarkOrange);
            AddFormat(grid, "[jam_durasi] >= 72", Color.Red);
        }

        /// <summary>
        /// Process history: with isConditional set, cancelled requests show in red.
        /// </summary>
        public static void FormatRiwayatTable(GridGroupingControl grid, bool isConditional)
        {
            FormatTable(grid, isConditional, "[Status] = 'DIBATALKAN'", Color.Red);
        }

        /// <summary>
        /// Names follow the current count (Format0, Format1, …), so they stay unique after each
        /// FormatTable clear.
        /// </summary>
        private static void AddFormat(GridGroupingControl grid, string expression, Color color)
        {
            var format = new GridConditionalFormatDescriptor
            {
                Name = "Format" + grid.TableDescriptor.ConditionalFormats.Count,
                Expression = expression
            };
            format.Appearance.AnyRecordFieldCell.TextColor = color;
            grid.TableDescriptor.ConditionalFormats.Add(format);
        }

        /// <summary>
        /// Value of a column of the current record, hidden columns too. default(T) when no record
        /// is current or the value is null.
        /// </summary>
        public static T GetCellValue<T>(GridGroupingControl grid, string columnName)
        {
            var record = grid.Table.CurrentRecord;
            var value = record?.GetValue(columnName);
            if (value == null || value == DBNull.Value) return default;
            // For a Nullable T such as int?, the value is converted to the underlying int. A
            // decimal 5 read as int becomes 5.
            return (T) Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        #region Export

        /// <summary>
        /// Asks where to save and writes the grid there. Returns the file name, or "" when the
        /// user cancels or the write fails.
        /// </summary>
        public static string ExportDataGridToXls(GridGroupingControl grid, string title) =>
            Export(grid, title, "Excel 97-2003 (*.xls)|*.xls", WriteXls);

        /// <summary>
        /// Same as ExportDataGridToXls, but writes a PDF.
        /// </summary>
        public static string ExportDataGridToPdf(GridGroupingControl grid, string title) =>
            Export(grid, title, "PDF (*.pdf)|*.pdf", WritePdf);

        private static string Export(GridGroupingControl grid, string title, string filter, Action<GridGroupingControl, string, string> write)
        {
            string fileName;
            // The suggested name is the title with every character that is invalid in a file name
            // removed. For example, "Riwayat A/B" becomes "Riwayat AB".
            using (var dialog = new SaveFileDialog
                   {
                       Title = @"Export " + title,
                       FileName = string.Concat(title.Split(Path.GetInvalidFileNameChars())),
                       Filter = filter,
                       AddExtension = true
                   })
            {
                // A cancelled dialog and a failed write both return "", so callers cannot tell the
                // two apart.
                if (dialog.ShowDialog() != DialogResult.OK) return "";
                fileName = dialog.FileName;
            }

            // The dialog is already disposed here, so a slow write does not keep it alive.
            try
            {
                write(grid, title, fileName);
                return fileName;
            }
            catch (Exception ex)
            {
                // The writer's method name (WriteXls or WritePdf) is passed along with the
                // exception, so the log shows which format failed.
                DebugHelper.ErrorLog("EXPORT", nameof(DataGridHelper), write.Method.Name, ex);
                return "";
            }
        }

        /// <summary>
        /// The visible columns and the records as the grid lists them now (its filter applied).
        /// </summary>
        private static (List<string> Columns, List<object[]> Rows) ReadGrid(GridGroupingControl grid)
        {
            var columns = grid.TableDescriptor.VisibleColumns.Select(c => c.Name).ToList();
            // Each row array holds the values in the same order as columns, so index c refers to
            // the same column in the header and in every row.
            var rows = grid.Table.Records.Select(r => columns.Select(r.GetValue).ToArray()).ToList();
            return (columns, rows);
        }

        /// <summary>
        /// A null value also gives "", because Convert.ToString returns an empty string for a null
        /// object.
        /// </summary>
        private static string Text(object value) => value == DBNull.Value ? "" : Convert.ToString(value);

        /// <summary>
        /// TypeCode values from SByte to Decimal cover exactly the integer and floating-point
        /// types. Char, Boolean, DateTime, String and null (TypeCode.Empty) fall outside this
        /// range.
        /// </summary>
        private static bool IsNumber(object value)
        {
            var code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        /// <summary>
        /// One sheet named after the title: a bold header row, then one row per record.
        /// </summary>
        public static void WriteXls(GridGroupingControl grid, string title, string fileName)
        {
            var (columns, rows) = ReadGrid(grid);
            var workbook = new HSSFWorkbook();
            // CreateSafeSheetName turns the title into a name Excel accepts as a sheet name.
            var sheet = workbook.CreateSheet(WorkbookUtil.CreateSafeSheetName(title));
            var bold = workbook.CreateCellStyle();
            var font = workbook.CreateFont();
            font.IsBold = true;
            bold.SetFont(font);

            // Row 0 is the header, so record r is written to sheet row r + 1.
            var header = sheet.CreateRow(0);
            for (var c = 0; c < columns.Count; c++)
            {
                var cell = header.CreateCell(c);
                cell.SetCellValue(columns[c]);
                cell.CellStyle = bold;
            }
            for (var r = 0; r < rows.Count; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (var c = 0; c < columns.Count; c++)
                {
                    var value = rows[r][c];
                    // Numbers are stored as numeric cells so the spreadsheet can sum and sort
                    // them; everything else is stored as text.
                    if (IsNumber(value)) row.CreateCell(c).SetCellValue(Convert.ToDouble(value));
                    else row.CreateCell(c).SetCellValue(Text(value));
                }
            }
            for (var c = 0; c < columns.Count; c++)
            {
                // DefaultIfEmpty(0) stops Max from throwing when the grid lists no records.
                var chars = rows.Select(r => Text(r[c]).Length).DefaultIfEmpty(0).Max();
                // Widths are in 1/256ths of a character. A 4-letter header with a longest value of
                // 20 characters gives (20 + 2) × 256 = 5632. No column is wider than 100
                // characters.
                sheet.SetColumnWidth(c, Math.Min(100, Math.Max(columns[c].Length, chars) + 2) * 256);
            }

            using (var stream = File.Create(fileName))
                workbook.Write(stream);
        }

        /// <summary>
        /// A4 landscape: the title, then the table, its header repeated on every page.
        /// </summary>
        public static void WritePdf(GridGroupingControl grid, string title, string fileName)
        {
            // All sizes are in PDF points.
            const double margin = 30, rowHeight = 18, padding = 3;
            var (columns, rows) = ReadGrid(grid);
            var texts = rows.Select(r => r.Select(Text).ToArray()).ToList();
            var family = PdfFontFamily();
            var options = new XPdfFontOptions(PdfFontEncoding.WinAnsi);
            var titleFont = new XFont(family, 14, XFontStyle.Bold, options);
            var headerFont = new XFont(family, 9, XFontStyle.Bold, options);
            var font = new XFont(family, 9, XFontStyle.Regular, options);

            using (var document = new PdfDocument())
            {
                document.Info.Title = title;
                XGraphics g = null;
                double y = 0, pageWidth = 0, pageBottom = 0;
                double[] widths = null;

                // Each page gets its own XGraphics; the previous one is disposed before the next
                // page is added. NewPage also resets y to the top margin and recomputes the usable
                // width and bottom edge.
                void NewPage()
                {
                    g?.Dispose();
                    var page = document.AddPage();
                    page.Size = PageSize.A4;
                    page.Orientation = PageOrientation.Landscape;
                    pageWidth = page.Width - 2 * margin;
                    pageBottom = page.Height - margin;
                    g = XGraphics.FromPdfPage(page);
                    y = margin;
                }

                // One line of cells; text too wide for its cell is cut short.
                void DrawRow(IReadOnlyList<string> cells, XFont rowFont, XBrush fill)
                {
                    var x = margin;
                    for (var c = 0; c < cells.Count; c++)
                    {
                        var rect = new XRect(x, y, widths[c], rowHeight);
                        if (fill != null) g.DrawRectangle(fill, rect);
                        g.DrawRectangle(XPens.Gray, rect);
                        var text = cells[c];
                        // Characters are removed from the end until the text fits inside the
                        // padded cell. If even one character does not fit, the cell is left empty.
                        while (text.Length > 0 && g.MeasureString(text, rowFont).Width > widths[c] - 2 * padding)
                            text = text.Substring(0, text.Length - 1);
                        g.DrawString(text, rowFont, XBrushes.Black, new XRect(x + padding, y, widths[c] - 2 * padding, rowHeight), XStringFormats.CenterLeft);
                        x += widths[c];
                    }
                    y += rowHeight;
                }

                // The first page must exist before the widths are measured, because measuring
                // needs g.
                NewPage();
                // The title's baseline is one font height below the margin, and the table starts
                // two title heights down.
                g.DrawString(title, titleFont, XBrushes.Black, new XPoint(margin, y + titleFont.Height));
                y += titleFont.Height * 2;

                // Columns share the page width by their widest text.
                widths = columns.Select((name, c) => texts.Select(t => g.MeasureString(t[c], font).Width)
                    .Append(g.MeasureString(name, headerFont).Width).Max() + 2 * padding).ToArray();
                // Columns only ever shrink, never grow. If the measured widths add up to 1000 and
                // pageWidth is 780, every column is multiplied by 0.78. Math.Max(1, …) prevents a
                // division by zero when there are no columns.
                var scale = Math.Min(1, pageWidth / Math.Max(1, widths.Sum()));
                widths = widths.Select(w => w * scale).ToArray();

                DrawRow(columns, headerFont, XBrushes.Gainsboro);
                foreach (var cells in texts)
                {
                    // A row that would cross the bottom margin starts a new page, and the header
                    // is repeated at the top of that page before the row.
                    if (y + rowHeight > pageBottom)
                    {
                        NewPage();
                        DrawRow(columns, headerFont, XBrushes.Gainsboro);
                    }
                    DrawRow(cells, font, null);
                }
                // The last page's graphics are disposed before Save writes the document.
                g.Dispose();
                document.Save(fileName);
            }
        }

        /// <summary>
        /// This folder decides which font is used for PDF export.
        /// </summary>
        private const string FontFolder = "/usr/share/fonts/truetype/dejavu";

        /// <summary>
        /// Arial where Windows has it; under Mono on Linux, PdfSharpCore reads DejaVu Sans from
        /// Debian's fonts-dejavu-core.
        /// </summary>
        private static string PdfFontFamily()
        {
            // When the folder exists, the DejaVu resolver is installed once and reused on later
            // exports.
            if (!Directory.Exists(FontFolder)) return "Arial";
            if (!(GlobalFontSettings.FontResolver is DejaVuFontResolver))
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            return "DejaVu Sans";
        }

        /// <summary>
        /// Every family name maps to DejaVuSans, or DejaVuSans-Bold when bold is asked for. Italic
        /// is ignored. GetFont then loads that face name plus ".ttf" from FontFolder.
        /// </summary>
        private class DejaVuFontResolver : IFontResolver
        {
            public string DefaultFontName => "DejaVu Sans";

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
                new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");

            public byte[] GetFont(string faceName) => File.ReadAllBytes(Path.Combine(FontFolder, faceName + ".ttf"));
        }

        #endregion
    }
}
