/*
 * Checks DataGridHelper's XLS and PDF export and its cell reader on an in-memory grid, with no
 * database or UI thread. Grid hides the id column and filters one of three rows out, so exports
 * must follow the visible columns and the filtered records. Each test writes to its own temp file,
 * which Dispose deletes after the test.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Helper;
using NPOI.HSSF.UserModel;
using PdfSharpCore.Pdf.IO;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

namespace adminduk.Tests
{
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// A new instance per test gives each test its own random file name in the temp folder.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Three requests with a hidden id column, filtered to two as the search box does.
        /// </summary>
        private static GridGroupingControl Grid()
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("Nama Pemohon");
            table.Columns.Add("Jenis Layanan");
            table.Rows.Add(1, "Budi", "KTP");
            table.Rows.Add(2, "Siti", "Akta");
            table.Rows.Add(3, "Ani", "KK");
            var bindData = new BindingSource { DataSource = table };
            var grid = new GridGroupingControl { DataSource = bindData };
            grid.TableDescriptor.VisibleColumns.Remove("id");
            // The filter is applied after binding, as the search box does, leaving two records in
            // the grid.
            bindData.Filter = "[Nama Pemohon] <> 'Siti'";
            return grid;
        }

        [Fact]
        public void Xls_HoldsHeaderAndFilteredRowsWithoutHiddenColumn()
        {
            DataGridHelper.WriteXls(Grid(), "Data Uji", _file);

            using (var stream = File.OpenRead(_file))
            {
                var sheet = new HSSFWorkbook(stream).GetSheet("Data Uji");
                // Cells reads StringCellValue, so every exported cell is expected to be written as
                // text.
                string[] Cells(int row) => sheet.GetRow(row).Cells.Select(c => c.StringCellValue).ToArray();
                Assert.Equal(new[] { "Nama Pemohon", "Jenis Layanan" }, Cells(0));
                Assert.Equal(new[] { "Budi", "KTP" }, Cells(1));
                Assert.Equal(new[] { "Ani", "KK" }, Cells(2));
                // LastRowNum is zero-based: a header plus two data rows gives 2.
                Assert.Equal(2, sheet.LastRowNum);
            }
        }

        [Fact]
        public void Pdf_HoldsTitleHeaderAndFilteredRowsWithoutHiddenColumn()
        {
            DataGridHelper.WritePdf(Grid(), "Data Uji", _file);

            var page = PdfReader.Open(_file, PdfDocumentOpenMode.ReadOnly).Pages[0];
            // The page's content stream is decoded as ASCII. PDF shows text as literal strings in
            // parentheses, which is why each expected value is wrapped in "(" and ")".
            var text = Encoding.ASCII.GetString(page.Contents.CreateSingleContent().Stream.UnfilteredValue);
            foreach (var shown in new[] { "Data Uji", "Nama Pemohon", "Jenis Layanan", "Budi", "KTP", "Ani", "KK" })
                Assert.Contains("(" + shown + ")", text);
            Assert.DoesNotContain("Siti", text);
            Assert.DoesNotContain("(id)", text);
        }

        [Fact]
        public void GetCellValue_IsDefaultWithoutCurrentRecordAndReadsHiddenColumns()
        {
            var grid = Grid();
            // With no current record, the reader returns default(T): 0 for int and null for
            // string.
            Assert.Equal(0, DataGridHelper.GetCellValue<int>(grid, "id"));
            Assert.Null(DataGridHelper.GetCellValue<string>(grid, "Nama Pemohon"));

            // Records[1] is the second filtered record, the one with id 3, because id 2 was
            // filtered out; the hidden id is still readable as int or string.
            grid.Table.Records[1].SetCurrent();
            Assert.Equal(3, DataGridHelper.GetCellValue<int>(grid, "id"));
            Assert.Equal("3", DataGridHelper.GetCellValue<string>(grid, "id"));
        }

        public void Dispose()
        {
            if (File.Exists(_file)) File.Delete(_file);
        }
    }
}
