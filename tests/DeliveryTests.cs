/*
 * Drives the delivery forms on orders built by ProductionOrderTests.AddOrder over mould 730, whose
 * sizes M7 and M8 carry price weights 50 and 60. One test creates delivery notes automatically and
 * checks which orders qualify and which states move. The other previews, searches, prints and
 * re-previews existing notes.
 */
namespace ellanix.Tests
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ellanix.deliveryManager;
    using ellanix.lib;
    using Xunit;

    public class DeliveryTests
    {
        public DeliveryTests()
        {
            Db.Reset();
            Db.Exec("INSERT INTO model (modelNumber, product, rawMaterial, unit, modelAlias) VALUES ('730', '後跟片', 'TPU', '雙', '')");
            Db.Exec("INSERT INTO modelSize (modelNumber, style, size, priceWeight) VALUES ('730', 'M', '7', 50), ('730', 'M', '8', 60)");
        }

        [Fact]
        public void AutoCreateMakesOneNotePerProducedOrder()
        {
            ProductionOrderTests.AddOrder("HF001", 1, true);
            ProductionOrderTests.AddOrder("HF002", 1, false);
            ProductionOrderTests.AddOrder("HF003", 1, false);
            ProductionOrderTests.AddOrder("HF004", 0, false);
            // Only HF001 and HF002 have both order state 1 and a production order. HF003 has no
            // production order and HF004's order state is 0, so the form lists two orders and
            // creates two notes.
            Db.Exec("INSERT INTO productionOrder (manufactureNumber, orderGUID, workingNumber, productionOrderState) VALUES ('M001', 'HF001', 'W1', 1), ('M002', 'HF002', 'W2', 1), ('M004', 'HF004', 'W4', 1)");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormDeliveryAutoCreated>(main, "AutoCreateDeliveryToolStripMenuItem");
            Assert.Equal(2, Ui.Get<List<orderList>>(form, "orderLists").Count);
            Assert.Equal(new[] { "共生成2張出貨單!" }, Ui.Answer(() => Ui.Click(form, "buttonCreate_Click")));
            Assert.Equal(2L, Db.Scalar("SELECT count(DISTINCT deliveryNumber) FROM delivery WHERE deliveryDate = curdate()"));
            // Each field of HF001's note is copied from its order. HF001 was added with its last
            // argument true, so its claim, provider and customs fields are filled, while HF002's
            // claimCompany comes back empty below.
            Assert.Equal("恒達/黑色/HF001/PO-HF001/後跟片/2026-12-01/W1/0.800/恒達鞋業/一廠/樣例公司/NB730後跟片黑色/MAT-1/2/0",
                Db.Scalar("SELECT concat_ws('/', customerName, color, orderNumber, purchase, product, date(orderDate), workingNumber, round(dosageForOrder, 3), claimCompany, claimFactory, providerCompany, nameForCustoms, numberForCustoms, deliveryState, printNumbers) FROM delivery WHERE orderGUID = 'HF001'"));
            Assert.Equal("W2/0.800/", Db.Scalar("SELECT concat_ws('/', workingNumber, round(dosageForOrder, 3), ifnull(claimCompany, '')) FROM delivery WHERE orderGUID = 'HF002'"));
            // After creation the two noted orders move to order state 2 and production state 2,
            // while HF003 and HF004 keep the states they had.
            Assert.Equal("HF001:2:2,HF002:2:2,HF003:1:,HF004:0:1", Db.Scalar("SELECT group_concat(o.orderNumber, ':', o.orderState, ':', ifnull(p.productionOrderState, '') ORDER BY o.orderNumber) FROM orderList o LEFT JOIN productionOrder p ON p.orderGUID = o.orderGUID"));
            main.Close();
        }

        [Fact]
        public void PrintPreviewsTheNotesWithTheirComputedValues()
        {
            ProductionOrderTests.AddOrder("HF001", 2, true);
            ProductionOrderTests.AddOrder("HF002", 2, false);
            Db.Exec("INSERT INTO delivery (deliveryNumber, customerName, deliveryDate, orderNumber, product, orderDate, orderGUID, printNumbers) " +
                "VALUES ('D001', '恒達', '2026-12-10', 'HF001', '後跟片', '2026-12-01', 'HF001', 0), ('D002', '恒達', '2026-12-11', 'CNHF002', '後跟片', '2026-12-01', 'HF002', 1)");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormPrintDelivery>(main, "PrintDeliveryToolStripMenuItem");
            string report = ProductionOrderTests.Report(form);
            // Before any search the form shows D002, the note whose printNumbers is 1; the search
            // that follows lists only D001, whose printNumbers is 0.
            Assert.Contains("deliveryNumber: D002", report);
            Assert.Contains("deliveryDate: 2026-12-12", report);
            Assert.Contains("HFType: 內銷", report);

            Ui.Click(form, "buttonSearch_Click");
            Assert.Equal("D001", Assert.Single(Ui.Get<List<PrintDeliverySearch>>(form, "printDeliverySearches")).deliveryNumber);
            var grid = Ui.Get<DataGridView>(form, "dataGridView1");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Ui.Click(form, "dataGridView1_CellContentClick");
            report = ProductionOrderTests.Report(form);
            Assert.Contains("deliveryNumber: D001", report);
            Assert.Contains("product: 後跟片  730", report);
            // For M8 the report shows L:6 and R:4 as 5 pairs at 0.06, the M8 price weight 60 read
            // per thousand, giving 0.3; with M7's 0.5 the total line reads 15 pairs and 0.8.
            Assert.Contains("M8#\t5\t\t(L:6-R:4)\t0.06\t0.3", report);
            Assert.Contains("合計：\t15\t\t0.8", report);

            // With no printer here, printing stops in PrintDocument.Print, after the page render.
            Assert.Throws<System.Drawing.Printing.InvalidPrinterException>(() => Ui.Click(form, "buttonPrintCur_Click"));
            var page = Assert.Single(Ui.Get<List<System.IO.Stream>>(form, "m_streams"));
            Ui.Click(form, "printDocument1_EndPrint");
            // EndPrint must close each rendered page stream, which CanRead turning false shows.
            Assert.False(page.CanRead);

            // A note of a mould added after the form opened.
            Db.Exec("INSERT INTO model (modelNumber, rawMaterial, unit) VALUES ('731', 'PVC', '雙')");
            Db.Exec("UPDATE orderList SET modelNumber = '731' WHERE orderGUID = 'HF001'");
            // Clicking the row again must show the new mould 731, so the preview reads the order's
            // mould at click time rather than keeping what it loaded when the form opened.
            Ui.Click(form, "dataGridView1_CellContentClick");
            Assert.Contains("product: 後跟片  731", ProductionOrderTests.Report(form));
            main.Close();
        }
    }
}
