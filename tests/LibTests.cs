/*
 * Unit tests for the lib code: one checks that SourOrderMainInfo splits an order's material name
 * and size into mould number, colour, style, size and a paint flag, through both its constructor
 * and getSourOrderMainInfo; the other writes a small xls file and reads it back with ExcelHelper.
 */
namespace ellanix.Tests
{
    using System.IO;
    using ellanix.lib;
    using ellanix.lib.OrderFromXLS;
    using Xunit;

    public class LibTests
    {
        [Fact]
        public void SourOrderMainInfoParsesMaterialNameAndSize()
        {
            var info = new SourOrderMainInfo("NB585後跟片黑色", "(M)7T");
            // Expects the style "(M)" to be split off the size and "7T" to come back as "7.5".
            Assert.Equal(("585", "後跟片黑色", "(M)", "7.5", false), (info.modelnumberStr, info.colorStr, info.styleStr, info.sizeStr, info.isPaint));
            info = new SourOrderMainInfo().getSourOrderMainInfo(new sourceData { materialName = "247D後套飾片LOGO印刷", size = "US’7-8" });
            // A material name with no colour gives an empty colour and, for this name, a paint
            // flag of true.
            Assert.Equal(("247D", "", "US", "7-8", true), (info.modelnumberStr, info.colorStr, info.styleStr, info.sizeStr, info.isPaint));
        }

        [Fact]
        public void ExcelHelperReadsFirstSheetWithHeaderRow()
        {
            string path = Path.Combine(Path.GetTempPath(), "excelhelper.xls");
            Xls.Write(path, new[] { new[] { "產品", "品牌", "日期" }, new[] { "鞋墊", "NB", "2026/12/01" }, new[] { "後跟片", "", "2026/12/02" } });
            var table = new ExcelHelper(path).GetExcelTable();
            Assert.Equal(new[] { "產品", "品牌", "日期" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName });
            // Three rows are written, but the first becomes the column names, so two data rows
            // remain.
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("鞋墊", table.Rows[0][0]);
            Assert.Equal("2026/12/02", table.Rows[1][2]);
        }
    }
}
