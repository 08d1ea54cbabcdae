/*
 * Checks the production-notice forms against seeded orders. The constructor adds mould 730 with
 * sizes 7 and 8. AddOrder inserts an order with two size lines, plus two source lines when the
 * order is imported. Each test logs in as admin and opens its form from the menu. The tests cover
 * creating notices from new orders, previewing and printing them through the report viewer, and
 * summing quantities by condition and group before exporting the result to a CSV file.
 */
namespace ellanix.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;
    using ellanix.ProductionOrder;
    using Microsoft.Reporting.WinForms;
    using Xunit;

    public class ProductionOrderTests
    {
        public ProductionOrderTests()
        {
            Db.Reset();
            Db.Exec("INSERT INTO model (modelNumber, product, rawMaterial, unit, modelAlias, memory) VALUES ('730', '後跟片', 'TPU', '雙', '', '左右對稱')");
            Db.Exec("INSERT INTO modelSize (modelNumber, style, size, priceWeight) VALUES ('730', 'M', '7', 50), ('730', 'M', '8', 60)");
        }

        /// <summary>
        /// An order of mould 730 with two size lines; an imported one also has its source lines.
        /// </summary>
        public static void AddOrder(string number, int state, bool imported)
        {
            // The order number is also used as orderGUID for the order, its size lines and its
            // source lines. totalNumbers 15 agrees with the size lines: (10+10)/2 + (6+4)/2 = 15.
            Db.Exec("INSERT INTO orderList (orderNumber, purchase, product, materialName, totalNumbers, orderUnit, modelNumber, recvOrderDate, recvOrderUserNumber, customereName, orderState, orderType, color, orderDate, orderGUID, paintflags) " +
                "VALUES (@0, @1, '後跟片', 'TPU', 15, '雙', '730', '2026-12-02', 'admin', '恒達', @2, 1, '黑色', '2026-12-01', @0, 0)", number, "PO-" + number, state);
            // Size 7 has 10 left and 10 right with dosage 0.5, and size 8 has 6 and 4 with dosage
            // 0.3, so an order's dosage adds up to 0.8.
            Db.Exec("INSERT INTO orderSizeList (orderNumber, style, size, leftFootNumbers, rightFootNumbers, dosageForThisSize, orderState, orderStyle, orderDate, orderGUID) " +
                "VALUES (@0, 'M', '7', 10, 10, 0.5, 0, 1, '2026-12-01', @0), (@0, 'M', '8', 6, 4, 0.3, 0, 1, '2026-12-01', @0)", number);
            if (imported)
            {
                // The two source lines carry demand dates 2026-12-20 and 2026-12-25, under sizes
                // written as (M)7 and (M)8.
                Db.Exec("INSERT INTO sourceData (layoutNumber, materialName, materialNumber, size, demandDate, demandFactory, billing, supplier, orderGUID, stateflag) " +
                    "VALUES (@0, 'NB730後跟片黑色', 'MAT-1', '(M)7', '2026-12-20', '一廠', '恒達鞋業', '樣例公司', @0, 1), (@0, 'NB730後跟片黑色', 'MAT-1', '(M)8', '2026-12-25', '二廠', '', '', @0, 1)", number);
            }
        }

        public static string Report(Form form)
        {
            // The viewer's first child holds the rendered report as text, which the tests search
            // for field: value lines and tab-separated size rows.
            return Ui.Get<ReportViewer>(form, "reportViewer1").Controls[0].Text;
        }

        [Fact]
        public void AutoCreateMakesOneNoticePerNewOrder()
        {
            AddOrder("HF001", 0, true);
            AddOrder("HF002", 0, false);
            AddOrder("HF003", 1, true);
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormProductionOrderAutoCreated>(main, "AutoCreateProductionToolStripMenuItem");
            // Only the two orders at orderState 0 are offered; HF003, already at state 1, is left
            // out.
            Assert.Equal(2, Ui.Get<List<orderList>>(form, "orderLists").Count);
            Assert.Equal(new[] { "共生成2張制造通知單!" }, Ui.Answer(() => Ui.Click(form, "buttonCreate_Click")));
            Assert.Empty(Ui.Get<List<orderList>>(form, "orderLists"));
            Assert.Equal(2L, Db.Scalar("SELECT count(DISTINCT manufactureNumber) FROM productionOrder"));
            // The notice copies the order's fields and takes memory from mould 730. Its
            // deliveryDate is 2026-12-20, the earlier of HF001's two source demand dates. It
            // starts at productionOrderState 1 with no prints.
            Assert.Equal("HF001/PO-HF001/後跟片/黑色/恒達/730/1/2026-12-01/2026-12-02/左右對稱/2026-12-20/1/0",
                Db.Scalar("SELECT concat_ws('/', orderNumber, purchase, product, color, customerName, modelNumber, orderType, date(orderDate), date(recvOrderDate), memory, date(deliveryDate), productionOrderState, printNumbers) FROM productionOrder WHERE orderGUID = 'HF001'"));
            // HF002 has no source lines, so its notice has no delivery date; the as-cast yields
            // null whether Scalar returns null or DBNull.
            Assert.Null(Db.Scalar("SELECT deliveryDate FROM productionOrder WHERE orderGUID = 'HF002'") as System.DateTime?);
            // Creating the notices moves both new orders to state 1, and HF003 stays at 1.
            Assert.Equal("HF001:1,HF002:1,HF003:1", Db.Scalar("SELECT group_concat(orderNumber, ':', orderState ORDER BY orderNumber) FROM orderList"));
            main.Close();
        }

        [Fact]
        public void PrintPreviewsTheNoticesAndCountsAPrintFromTheViewer()
        {
            AddOrder("HF001", 1, true);
            AddOrder("HF002", 1, false);
            Db.Exec("INSERT INTO productionOrder (manufactureNumber, orderNumber, product, modelNumber, orderType, orderDate, orderGUID, printNumbers) VALUES ('M001', 'HF001', '後跟片', '730', 1, '2026-12-01', 'HF001', 0), ('M002', 'HF002', '後跟片', '730', 1, '2026-12-01', 'HF002', 2)");
            Db.Exec("UPDATE orderSizeList SET rightFootNumbers = 3 WHERE orderGUID = 'HF002' AND size = '8'");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormPrintProductionOrder>(main, "PrintProductionOrderToolStripMenuItem");
            // The form opens on M002. With printNumbers 2, its header reads as the third print,
            // and paintflags 0 shows as false.
            Assert.Contains("manufactureNumber: M002", Report(form));
            Assert.Contains("printStates: 第3次打印", Report(form));
            Assert.Contains("paintFlats: false", Report(form));
            // HF002's size 8 line is now (6+3)/2 = 4.5, so the total becomes 10 + 4.5 = 14.5.
            Assert.Contains("M8#\t4.5\t\t(L:6-R:3)", Report(form));
            Assert.Contains("合計：\t14.5\t", Report(form));

            Ui.Click(form, "buttonSearch_Click");
            var found = Ui.Get<List<PrintProductionOrderSearch>>(form, "printProductionOrderSearches");
            // Only M001, the notice still at printNumbers 0, is found by the search.
            Assert.Equal("M001", Assert.Single(found).manufactureNumber);
            var grid = Ui.Get<DataGridView>(form, "dataGridView1");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // Double-clicking with the first grid row current loads M001 into the viewer; its
            // orderType 1 shows as 補單.
            Ui.Click(form, "dataGridView1_DoubleClick");
            Assert.Contains("manufactureNumber: M001", Report(form));
            Assert.Contains("M7#\t10\t\t(L:10-R:10)\t0.5", Report(form));
            Assert.Contains("合計：\t15\t0.8", Report(form));
            Assert.Contains("orderType: 補單", Report(form));

            var viewer = Ui.Get<ReportViewer>(form, "reportViewer1");
            ((Button)viewer.Controls[1]).PerformClick();
            Assert.Equal(1, Db.Scalar("SELECT printNumbers FROM productionOrder WHERE manufactureNumber = 'M001'"));

            // With no printer here, printing stops in PrintDocument.Print, after the page render.
            Assert.Throws<System.Drawing.Printing.InvalidPrinterException>(() => Ui.Click(form, "buttonPrintCur_Click"));
            // The render before the failure left exactly one page stream, a metafile wider than
            // 1000 units.
            var page = Assert.Single(Ui.Get<List<Stream>>(form, "m_streams"));
            using (var metafile = new System.Drawing.Imaging.Metafile(page))
            {
                Assert.True(metafile.Width > 1000);
            }
            // The EndPrint handler closes the page streams, so the stream can no longer be read.
            Ui.Click(form, "printDocument1_EndPrint");
            Assert.False(page.CanRead);

            // A notice of a mould added after the form opened.
            Db.Exec("INSERT INTO model (modelNumber, rawMaterial, unit) VALUES ('731', 'PVC', '雙')");
            Db.Exec("UPDATE productionOrder SET modelNumber = '731' WHERE manufactureNumber = 'M001'");
            // The grid's current row still points at M001, so a second double-click reloads it and
            // picks up mould 731's raw material from the table.
            Ui.Click(form, "dataGridView1_DoubleClick");
            Assert.Contains("rawMaterial: PVC", Report(form));
            main.Close();
        }

        [Fact]
        public void MaterialQuerySumsByConditionAndGroupAndExportsTheList()
        {
            AddOrder("HF001", 1, true);
            AddOrder("HF002", 1, false);
            // HF009 of mould 820 also has a notice with a printDate; its mould number does not
            // contain 73, so the condition set below keeps it out of the results.
            Db.Exec("INSERT INTO productionOrder (manufactureNumber, orderGUID, printDate, printUserName) VALUES ('M001', 'HF001', now(), 'admin'), ('M002', 'HF002', now(), 'admin')");
            Db.Exec("INSERT INTO orderList (orderNumber, modelNumber, totalNumbers, orderGUID) VALUES ('HF009', '820', 5, 'HF009')");
            Db.Exec("INSERT INTO productionOrder (manufactureNumber, orderGUID, printDate) VALUES ('M009', 'HF009', now())");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormMaterialQuery>(main, "MaterialQueryToolStripMenuItem");
            // Leaving the value boxes before choosing a column and operator sets no condition.
            Ui.Click(form, "textBoxCol1_Leave");
            Ui.Click(form, "comboBoxCol2_Enter");
            Ui.Click(form, "textBoxCol2_Leave");
            Assert.Equal(new[] { "條件設置不合理，請正確設定查詢條件!" }, Ui.Answer(() => Ui.Click(form, "buttonSerach_Click")));

            Ui.Get<ComboBox>(form, "comboBoxCol1").SelectedItem = "模具代號";
            Ui.Get<ComboBox>(form, "comboBoxOprater1").SelectedItem = "包含";
            Ui.Get<TextBox>(form, "textBoxCol1").Text = "73";
            Ui.Click(form, "textBoxCol1_Leave");
            Ui.Get<ComboBox>(form, "comboBoxGroupLists").SelectedItem = "訂單號碼";
            Ui.Get<CheckBox>(form, "checkBoxGroupFlag").Checked = true;
            // With a valid condition no message box appears; grouped by order number, each order
            // sums to 15 with dosage 0.8.
            Assert.Empty(Ui.Answer(() => Ui.Click(form, "buttonSerach_Click")));
            var rows = Ui.Get<List<MaterialQuery>>(form, "materialQueries");
            Assert.Equal(new[] { "HF001:15:0.8", "HF002:15:0.8" }, rows.ConvertAll(r => r.orderNumber + ":" + r.totalNumbers + ":" + System.Math.Round(r.dosage.Value, 3)));

            Ui.Get<ComboBox>(form, "comboBoxGroupLists").SelectedItem = "模具代號";
            // Regrouping by mould merges both orders into one 730 row: 15 + 15 = 30 and 0.8 + 0.8
            // = 1.6.
            Ui.Click(form, "buttonSerach_Click");
            rows = Ui.Get<List<MaterialQuery>>(form, "materialQueries");
            Assert.Equal("730:30:1.6", rows[0].modelnumber + ":" + Assert.Single(rows).totalNumbers + ":" + System.Math.Round(rows[0].dosage.Value, 3));

            string path = Path.Combine(Path.GetTempPath(), "material.csv");
            // Deleting the file first means a file left from an earlier run cannot pass the checks
            // below.
            File.Delete(path);
            Ui.While(() => Ui.Click(form, "buttonExportData_Click"), box =>
            {
                // The save dialog is told apart by its Save As title; any other modal form, such
                // as the closing message, is answered with OK.
                if (box.Text == "Save As")
                {
                    Ui.SaveAs(path)(box);
                }
                else
                {
                    box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            });
            string[] lines = File.ReadAllLines(path);
            Assert.StartsWith("訂單號碼,訂購單號,產品,顏色,", lines[0]);
            // lines[1] is the single mould-grouped row of the last search, 13 columns wide, with
            // mould 730 at index 8 and total 30 at index 5.
            Assert.Equal(13, lines[1].Split(',').Length);
            Assert.Equal(new[] { "730", "30" }, new[] { lines[1].Split(',')[8], lines[1].Split(',')[5] });
            main.Close();
        }
    }
}
