/*
 * Drives the import of customer order files and their conversion into orders. The fixtures are
 * mould 730 with sizes M7, M7.5 and M8, mould 730+1 with size M7, and a rule that sends 730 lines
 * with the keyword 前片 to 730+1. Import reads each line of an .xls file into sourceData under one
 * importList row per order and waits for the reading to end. Convert then turns recognised lines
 * into orderList and orderSizeList rows and marks the rest, and FormErrorOrder resolves marked
 * lines singly or in batch. As the expected rows show, stateflag 1 marks a converted line or
 * order, -1 an unknown size and -2 an unknown mould.
 */
namespace ellanix.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.OrderManager;
    using Xunit;

    public class OrderImportTests
    {
        public OrderImportTests()
        {
            Db.Reset();
            Db.Exec("INSERT INTO customer (customerNumber, customerName) VALUES ('C01', '恒達')");
            Db.Exec("INSERT INTO model (modelNumber, product, rawMaterial, unit, modelAlias, memory) VALUES ('730', '後跟片', 'TPU', '雙', '', '左右對稱'), ('730+1', '前片', 'PU', '雙', '', '')");
            Db.Exec("INSERT INTO modelSize (modelNumber, style, size, priceWeight) VALUES ('730', 'M', '7', 50), ('730', 'M', '7.5', 55), ('730', 'M', '8', 60), ('730+1', 'M', '7', 40)");
            Db.Exec("INSERT INTO multiplelModel (initmodelNumber, keyWordStr, modelNumber) VALUES ('730', '前片', '730+1')");
        }

        /// <summary>
        /// One line of a customer order file, its 28 columns in the order FormImport reads them.
        /// </summary>
        private static string[] Line(string layoutNumber, string materialName, string size, int feet)
        {
            // Columns the tests vary, counted from 0: 4 the purchase, 6 the order date, 8 the
            // order number, 14 the material number, 15 the material name (brand, mould, product
            // and colour run together), 20 the size, and 17, 21 and 22 the pair count; the rest
            // are fixed.
            return new[] { "鞋材", "NB", "M1", "B1", "PO-" + layoutNumber, "一廠", "2026/12/01", "2026/12/20", layoutNumber, "F1", "正常", "月結",
                "100", "RMB", "MAT-" + layoutNumber, materialName, "", feet.ToString(), "雙", "1.5", size, feet.ToString(), feet.ToString(),
                "樣例公司", "", "2026/12/15", "恒達鞋業", "" };
        }

        /// <summary>
        /// Four orders: HF001 of two known sizes, HF002 with an unknown size, HF003 of an unknown
        /// mould, HF004 whose keyword sends it to the mould 730+1.
        /// </summary>
        public static string OrderFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "orders.xls");
            // The first row carries column titles in the number, material and size columns; the
            // six data lines make four orders, HF001 and HF002 with two lines each.
            Xls.Write(path, new List<string[]>
            {
                Line("訂單號碼", "物料名稱", "段號", 0),
                Line("HF001", "NB730後跟片黑色", "(M)7", 10),
                Line("HF001", "NB730後跟片黑色", "(M)8", 20),
                Line("HF002", "NB730後跟片白色", "(M)7", 10),
                Line("HF002", "NB730後跟片白色", "(M)12", 4),
                Line("HF003", "NB999後跟片紅色", "(M)7", 6),
                Line("HF004", "NB730前片藍色", "(M)7", 8)
            });
            return path;
        }

        public static string Import(MainWindow main, string path, out List<string> messages)
        {
            var form = OtherTests.Open<FormImport>(main, "ImportOrderToolStripMenuItem");
            Ui.Get<ComboBox>(form, "comboBoxUserName").Text = "admin";
            Ui.Get<ComboBox>(form, "comboBoxCustormerName").Text = "恒達";
            Ui.Set(form, "sourFile", path);
            var button = Ui.Get<Button>(form, "buttonOK");
            var status = Ui.Get<StatusStrip>(form, "statusStrip1").Items[0];
            messages = Ui.Answer(() =>
            {
                Ui.Click(form, "buttonOK_Click");
                // The import runs on a worker while the form goes on with its messages.
                Assert.Equal("正在讀取...", status.Text);
                // The OK button stays disabled while the file is read. Pumping the message loop
                // until it is enabled again lets the worker's status and messages reach the form
                // before the status text is returned.
                while (!button.Enabled)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            });
            return status.Text;
        }

        /// <summary>
        /// Runs 全自動處理 and returns the messages it showed, the last one its end.
        /// </summary>
        public static List<string> Convert(MainWindow main)
        {
            var form = OtherTests.Open<FormOrdelConvert>(main, "AutoConvertOrderToolStripMenuItem");
            // The last message must be the completion notice; any earlier ones are returned for
            // the caller to check.
            List<string> messages = Ui.Answer(() => Ui.Click(form, "buttonConvert_Click"));
            Assert.Equal("數據自動轉換過程完成!", messages.Last());
            return messages;
        }

        [Fact]
        public void ImportReadsEachOrderOnceAndEveryLine()
        {
            MainWindow main = StartTests.LogIn("admin", "admin");
            string path = OrderFile();
            string status = Import(main, path, out List<string> messages);
            // A fresh import shows one message and stores all six lines, with none counted as
            // repeated.
            Assert.Equal(new[] { "讀入完成..." }, messages);
            Assert.EndsWith("有0條重復，存入6條記錄。", status);
            // There is one importList row per order, with the mould number read out of the
            // material name (NB999… gives 999) and stateflag 0 before conversion. HF004 still
            // reads 730, because its keyword is only applied when converting.
            Assert.Equal("HF001/730/0/admin/恒達,HF002/730/0/admin/恒達,HF003/999/0/admin/恒達,HF004/730/0/admin/恒達",
                Db.Scalar("SELECT group_concat(layoutNumber, '/', sourModelNumber, '/', stateflag, '/', userNumber, '/', customerName ORDER BY layoutNumber) FROM importList"));
            Assert.Equal(6L, Db.Scalar("SELECT count(*) FROM sourceData s JOIN importList i ON i.orderGUID = s.orderGUID WHERE s.stateflag = 0 AND s.layoutNumber = i.layoutNumber"));

            // Importing the same file again stores nothing: the status ends with 0 records stored
            // and neither table grows.
            status = Import(main, path, out messages);
            Assert.EndsWith("存入0條記錄。", status);
            Assert.Equal(4L, Db.Scalar("SELECT count(*) FROM importList"));
            Assert.Equal(6L, Db.Scalar("SELECT count(*) FROM sourceData"));

            // A new line of HF001 joins its order; an order with no date cell is read too.
            string[] undated = Line("HF008", "NB730後跟片黑色", "(M)7", 2);
            undated[6] = "";
            Xls.Write(path, new List<string[]> { Line("訂單號碼", "物料名稱", "段號", 0), Line("HF001", "NB730後跟片黑色", "(M)7.5", 4), undated });
            Import(main, path, out messages);
            // The new 7.5 line of HF001 is stored under the orderGUID of HF001's existing
            // importList row instead of under a new order.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM sourceData s JOIN importList i ON i.orderGUID = s.orderGUID WHERE s.size = '(M)7.5' AND i.layoutNumber = 'HF001'"));
            // Column 6 is the order date, so HF008 has an empty date cell and its importList
            // orderDate stays NULL.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM sourceData s JOIN importList i ON i.orderGUID = s.orderGUID WHERE i.layoutNumber = 'HF008' AND i.orderDate IS NULL"));
            main.Close();
        }

        [Fact]
        public void ConvertMakesOrdersOfRecognisedLinesAndMarksTheOthers()
        {
            MainWindow main = StartTests.LogIn("admin", "admin");
            Import(main, OrderFile(), out _);
            Convert(main);
            // HF001's two sizes both fit 730. HF002's (M)12 is no size of 730, so the order is -1
            // though its (M)7 line converts. HF003's mould 999 does not exist, so it is -2, and
            // HF004 follows the 前片 rule to 730+1.
            Assert.Equal("HF001:1,HF002:-1,HF003:-2,HF004:1", Db.Scalar("SELECT group_concat(layoutNumber, ':', stateflag ORDER BY layoutNumber) FROM importList"));
            Assert.Equal("HF001(M)7:1,HF001(M)8:1,HF002(M)12:-1,HF002(M)7:1,HF003(M)7:-2,HF004(M)7:1",
                Db.Scalar("SELECT group_concat(layoutNumber, size, ':', stateflag ORDER BY layoutNumber, size) FROM sourceData"));
            // The colour column keeps the material name without its brand and mould, so NB730後跟片黑色
            // gives 後跟片黑色, while the material comes from the mould. HF002 gets an order from its
            // one recognised line.
            Assert.Equal("HF001/730/TPU/後跟片黑色/10,HF002/730/TPU/後跟片白色/10,HF004/730+1/PU/前片藍色/8",
                Db.Scalar("SELECT group_concat(orderNumber, '/', modelNumber, '/', materialName, '/', color, '/', totalNumbers ORDER BY orderNumber) FROM orderList"));
            // Dosage is pairs times price weight per thousand: 10 × 50 gives 0.500, 20 × 60 gives
            // 1.200, and HF004's 8 × 40 from mould 730+1 gives 0.320.
            Assert.Equal("HF001M7:10:0.500,HF001M8:20:1.200,HF002M7:10:0.500,HF004M7:8:0.320",
                Db.Scalar("SELECT group_concat(orderNumber, style, size, ':', leftFootNumbers, ':', round(dosageForThisSize, 3) ORDER BY orderNumber, size) FROM orderSizeList"));
            main.Close();
        }
    
        [Fact]
        public void ConvertAppliesRecordedCorrections()
        {
            // A correction naming only mould numbers sends 999 lines to 730 whatever their size;
            // the second maps size (M)12 of 730 to M8.
            Db.Exec("INSERT INTO abnormalModel (sourDataModelNumber, okModelNumber) VALUES ('999', '730')");
            Db.Exec("INSERT INTO abnormalModel (sourDataModelNumber, sourDataModelStyle, sourDataModelSize, okModelNumber, okModelStyle, okModelSize) VALUES ('730', '(M)', '12', '730', 'M', '8')");
            MainWindow main = StartTests.LogIn("admin", "admin");
            Import(main, OrderFile(), out _);
            Convert(main);
            // With both corrections all four orders convert: HF003's (M)7 becomes M7 of 730 and
            // HF002's (M)12 becomes M8.
            Assert.Equal("HF001:1,HF002:1,HF003:1,HF004:1", Db.Scalar("SELECT group_concat(layoutNumber, ':', stateflag ORDER BY layoutNumber) FROM importList"));
            Assert.Equal("730:M7:6", Db.Scalar("SELECT concat(o.modelNumber, ':', s.style, s.size, ':', s.leftFootNumbers) FROM orderList o JOIN orderSizeList s ON s.orderGUID = o.orderGUID WHERE o.orderNumber = 'HF003'"));
            Assert.Equal("M7,M8", Db.Scalar("SELECT group_concat(style, size ORDER BY size) FROM orderSizeList WHERE orderNumber = 'HF002'"));
            main.Close();
        }

        [Fact]
        public void SizesNoMouldHasWaitForErrorOrderAndCorrectedLinesAreDone()
        {
            Db.Exec("INSERT INTO modelSize (modelNumber, style, size, priceWeight) VALUES ('730', 'M+', '9', 70)");
            Db.Exec("INSERT INTO abnormalModel (sourDataModelNumber, okModelNumber) VALUES ('999', '730')");
            Db.Exec("INSERT INTO abnormalModel (sourDataModelNumber, sourDataModelStyle, sourDataModelSize, okModelNumber, okModelStyle, okModelSize) VALUES ('730', '(M)', '6.5', '730', 'M', '7'), ('730', '(M)', '13', '730+1', 'M', '7')");
            string path = Path.Combine(Path.GetTempPath(), "orders2.xls");
            Xls.Write(path, new List<string[]>
            {
                Line("訂單號碼", "物料名稱", "段號", 0),
                Line("HF005", "NB999後跟片綠色", "(M)7", 10),
                Line("HF005", "NB999後跟片綠色", "(M)12", 4),
                Line("HF005", "NB999後跟片綠色", "(A)8", 6),
                Line("HF005", "NB999後跟片綠色", "+7", 2),
                Line("HF006", "NB730後跟片灰色", "(M)6T", 6),
                Line("HF007", "NB998後跟片紫色", "(M)7", 8),
                Line("HF007", "NB998後跟片紫色", "(M)12", 2),
                Line("HF007", "NB998後跟片紫色", "(A)8", 3),
                Line("HF008", "NB730後跟片藍色", "(M)7", 4),
                Line("HF008", "NB730後跟片藍色", "(M)13", 4),
                Line("HF008", "NB730後跟片藍色", "(A)8", 4),
                Line("HF009", "NB73後跟片白色", "(M)7", 2)
            });
            MainWindow main = StartTests.LogIn("admin", "admin");
            Import(main, path, out _);
            Convert(main);
            // HF005 goes to 730 by its mould correction: (M)7 fits M7 and M7.5 and takes M7, (A)8 and +7
            // fit by their size alone, 730 has no 12. HF006's 6T and HF008's 13 were corrected, and
            // HF008's (A)8 is looked for in its own mould. No mould is 73.
            Assert.Equal("HF005(A)8:1,HF005(M)12:-1,HF005(M)7:1,HF005+7:1,HF006(M)6T:1,HF007(A)8:-2,HF007(M)12:-2,HF007(M)7:-2,HF008(A)8:1,HF008(M)13:1,HF008(M)7:1,HF009(M)7:-2",
                Db.Scalar("SELECT group_concat(layoutNumber, size, ':', stateflag ORDER BY layoutNumber, size) FROM sourceData"));
            Assert.Equal("HF005:-1,HF006:1,HF007:-2,HF008:1,HF009:-2", Db.Scalar("SELECT group_concat(layoutNumber, ':', stateflag ORDER BY layoutNumber) FROM importList"));
            // Lines landing on the same size are not merged: HF005's (M)7 and +7 each give an M7
            // row, and HF008 keeps two M7 rows, one from its (M)13 correction.
            Assert.Equal("HF005M7,HF005M7,HF005M8,HF006M7,HF008M7,HF008M7,HF008M8", Db.Scalar("SELECT group_concat(orderNumber, style, size ORDER BY orderNumber, style, size) FROM orderSizeList"));

            // HF007 goes to 730 in a batch: (M)7 takes M7, (A)8 fits M8 by its size alone.
            var form = OtherTests.Open<FormErrorOrder>(main, "ErrorOrderToolStripMenuItem");
            var grid = Ui.Get<DataGridView>(form, "dataGridView1");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "HF007").Cells[0];
            var tree = Ui.Get<TreeView>(form, "treeView1");
            tree.SelectedNode = tree.Nodes[0].Nodes["730"].Nodes["M7"];
            Ui.Answer(() => Ui.Click(form, "buttonOK_Click"));
            // Only lines that the chosen mould has sizes for are resolved; (M)12 stays -2 since
            // 730 has no 12.
            Assert.Equal("(A)8:1,(M)12:-2,(M)7:1", Db.Scalar("SELECT group_concat(size, ':', stateflag ORDER BY size) FROM sourceData WHERE layoutNumber = 'HF007'"));
            Assert.Equal("M7,M8", Db.Scalar("SELECT group_concat(style, size ORDER BY size) FROM orderSizeList WHERE orderNumber = 'HF007'"));
            // The order stays -2 while one of its lines is unresolved.
            Assert.Equal(-2, Db.Scalar("SELECT stateflag FROM importList WHERE layoutNumber = 'HF007'"));

            // HF005 already has its order and sizes; a batch on it adds neither again.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "HF005").Cells[0];
            Ui.Answer(() => Ui.Click(form, "buttonOK_Click"));
            Assert.Equal("1/3", Db.Scalar("SELECT concat((SELECT count(*) FROM orderList WHERE orderNumber = 'HF005'), '/', (SELECT count(*) FROM orderSizeList WHERE orderNumber = 'HF005'))"));
            main.Close();
        }

        [Fact]
        public void ErrorOrderResolvesAMouldInBatchAndASizeSingly()
        {
            MainWindow main = StartTests.LogIn("admin", "admin");
            Import(main, OrderFile(), out _);
            Convert(main);
            var form = OtherTests.Open<FormErrorOrder>(main, "ErrorOrderToolStripMenuItem");
            var grid = Ui.Get<DataGridView>(form, "dataGridView1");
            var tree = Ui.Get<TreeView>(form, "treeView1");
            // The two rows are the orders the conversion marked, HF002 first and HF003 second.
            Assert.Equal(2, grid.Rows.Count);

            // HF003's mould 999 becomes 730; its size (M)7 fits both 7 and 7.5 of that mould.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            tree.SelectedNode = tree.Nodes[0].Nodes["730"].Nodes["M7"];
            Ui.Answer(() => Ui.Click(form, "buttonOK_Click"));
            // The batch sets both the line and the order to 1, since HF003 has only one line.
            Assert.Equal("1/1", Db.Scalar("SELECT concat(s.stateflag, '/', i.stateflag) FROM sourceData s JOIN importList i ON i.orderGUID = s.orderGUID WHERE s.layoutNumber = 'HF003'"));
            // (M)7 is stored as M7 although 7.5 also fits; the dosage 0.300 is 6 pairs × 50 per
            // thousand.
            Assert.Equal("730:M7:6:0.300", Db.Scalar("SELECT concat(o.modelNumber, ':', s.style, s.size, ':', s.leftFootNumbers, ':', round(s.dosageForThisSize, 3)) FROM orderList o JOIN orderSizeList s ON s.orderGUID = o.orderGUID WHERE o.orderNumber = 'HF003'"));
            // The batch also records a mould-only correction from 999 to 730 with no size, the
            // same kind of row ConvertAppliesRecordedCorrections inserts by hand.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM abnormalModel WHERE sourDataModelNumber = '999' AND okModelNumber = '730' AND okModelSize IS NULL"));

            // HF002's unknown size (M)12 is taken as M8.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            tree.SelectedNode = tree.Nodes[0].Nodes["730"].Nodes["M8"];
            // A single resolution maps only the selected line, (M)12 of HF002.
            Assert.Equal(new[] { "處理成功！" }, Ui.Answer(() => Ui.Click(form, "buttonSingle_Click")));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM sourceData WHERE stateflag < 0"));
            // The new M8 row joins HF002's existing order, with a dosage of 4 pairs × 60 per
            // thousand, which is 0.240.
            Assert.Equal("M7:0.500,M8:0.240", Db.Scalar("SELECT group_concat(style, size, ':', round(dosageForThisSize, 3) ORDER BY size) FROM orderSizeList WHERE orderNumber = 'HF002'"));
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM orderList WHERE orderNumber = 'HF002'"));
            // The single resolution records a size correction split into number, bracketed style
            // and bare size, the same shape as the one inserted in
            // ConvertAppliesRecordedCorrections.
            Assert.Equal("730/(M)/12/730/M/8", Db.Scalar("SELECT concat_ws('/', sourDataModelNumber, sourDataModelStyle, sourDataModelSize, okModelNumber, okModelStyle, okModelSize) FROM abnormalModel WHERE okModelSize IS NOT NULL"));
            // With its last marked line resolved, HF002's order becomes 1.
            Assert.Equal(1, Db.Scalar("SELECT stateflag FROM importList WHERE layoutNumber = 'HF002'"));
            main.Close();
        }
    }
}
