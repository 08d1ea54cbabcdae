/*
 * Drives the order forms over one customer and mould 730 with sizes M7 and M8. The tests cover
 * entering a new order, finding and editing an order, refusing saves that are not of the opened
 * order or that fail part way, and deleting an order with or without its production order and
 * delivery. AddOrder writes an order straight into the four tables that share its orderGUID, so
 * the tests can check how edits and deletes spread across them.
 */
namespace ellanix.Tests
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ellanix.lib;
    using ellanix.OrderManager;
    using Xunit;

    public class OrderEditTests
    {
        public OrderEditTests()
        {
            Db.Reset();
            Db.Exec("INSERT INTO customer (customerNumber, customerName) VALUES ('C01', '恒達')");
            Db.Exec("INSERT INTO model (modelNumber, product, rawMaterial, unit, modelAlias) VALUES ('730', '後跟片', 'TPU', '雙', '')");
            Db.Exec("INSERT INTO modelSize (modelNumber, style, size, priceWeight) VALUES ('730', 'M', '7', 50), ('730', 'M', '8', 60)");
        }

        /// <summary>
        /// Writes one order of 10 pairs in size M7 under the given number, which also serves as its
        /// orderGUID, together with a production order M plus the number and a delivery D plus the
        /// number. All four rows get the same state, so a test can see which of them an edit or
        /// delete touches.
        /// </summary>
        private static void AddOrder(string number, int state)
        {
            Db.Exec("INSERT INTO orderList (orderNumber, purchase, product, materialName, totalNumbers, modelNumber, recvOrderDate, recvOrderUserNumber, customereName, orderState, orderType, color, orderDate, orderGUID, paintflags) " +
                "VALUES (@0, @1, '後跟片', 'TPU', 10, '730', '2026-12-01', 'admin', '恒達', @2, 0, '黑色', '2026-12-01', @0, 0)", number, "PO-" + number, state);
            Db.Exec("INSERT INTO orderSizeList (orderNumber, style, size, leftFootNumbers, rightFootNumbers, dosageForThisSize, orderState, orderStyle, orderDate, orderGUID) VALUES (@0, 'M', '7', 10, 10, 0.5, @1, 0, '2026-12-01', @0)", number, state);
            Db.Exec("INSERT INTO productionOrder (manufactureNumber, orderNumber, orderGUID, productionOrderState, printNumbers) VALUES (@1, @0, @0, @2, 0)", number, "M" + number, state);
            Db.Exec("INSERT INTO delivery (deliveryNumber, orderNumber, orderGUID, deliveryState, printNumbers) VALUES (@1, @0, @0, @2, 0)", number, "D" + number, state);
        }

        /// <summary>
        /// Opens the form from the given menu item, searches for the text and double-clicks the
        /// chosen row of the result list, which loads that order into the form.
        /// </summary>
        private static FormOrderEdit Open(MainWindow main, string menuItem, string search, int row)
        {
            var form = OtherTests.Open<FormOrderEdit>(main, menuItem);
            Ui.Get<TextBox>(form, "textBoxSearch").Text = search;
            Ui.Click(form, "buttonSearch_Click");
            var grid = Ui.Get<DataGridView>(form, "dataGridView2");
            grid.CurrentCell = grid.Rows[row].Cells[0];
            Ui.Click(form, "dataGridView2_CellDoubleClick");
            return form;
        }

        [Fact]
        public void NewOrderSavesTheOrderAndEachSizeWithACount()
        {
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormNewOrder>(main, "NewOrderToolStripMenuItem");
            Ui.Get<ComboBox>(form, "comboBoxCustomerName").Text = "恒達";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxOrderNumber").Text = "HF100";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxPurchase").Text = "PO-100";
            Ui.Get<ComboBox>(form, "comboBoxModelNumber").Text = "730";
            // Leaving the mould box loads the mould's product and its two sizes M7 and M8 into the
            // size list.
            Ui.Click(form, "comboBoxModelNumber_Leave");
            Assert.Equal("後跟片", Ui.Get<TextBox>(form, "textBoxProduct").Text);
            var sizes = Ui.Get<List<OrderModelSizeSmall>>(form, "orderModelSizeSmalls");
            Assert.Equal(2, sizes.Count);
            var grid = Ui.Get<DataGridView>(form, "dataGridView1");
            // Row 1 is M8. Typing 10 in column 3, the left count, also sets the right count to 10;
            // column 4 then sets the right count to 9.
            Assert.True(Ui.Type(grid, 1, 3, "10"));
            Assert.Equal(10, sizes[1].rightFootNumbers);
            Assert.True(Ui.Type(grid, 1, 4, "9"));
            // Without a colour the save is refused as incomplete before any confirmation.
            Assert.Equal(new[] { "輸入信息不完整，請檢查后重試" }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click")));

            Ui.Get<ComboBox>(form, "comboBoxColor").Text = "黑色";
            // Setting the text without leaving the box keeps the 730 sizes in the grid, so only
            // the save itself meets the unknown mould 999 and reports 保存失敗 after the confirmation.
            Ui.Get<ComboBox>(form, "comboBoxModelNumber").Text = "999";
            Assert.StartsWith("保存失敗：", Ui.Answer(() => Ui.Click(form, "buttonSave_Click"), "Yes", "OK")[1]);
            Ui.Get<ComboBox>(form, "comboBoxModelNumber").Text = "730";
            Assert.Equal(new[] { "輸入完整，確實需要保存嗎？", "保存成功" }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click"), "Yes", "OK"));
            // Only M8 has counts, so the order total is (10 + 9) / 2 = 9.5 pairs, and the unit 雙
            // is the mould's; state and type are both 0 for a new order.
            Assert.Equal("HF100/PO-100/730/admin/恒達/0/0/9.5/黑色/雙", Db.Scalar("SELECT concat_ws('/', orderNumber, purchase, modelNumber, recvOrderUserNumber, customereName, orderState, orderType, totalNumbers, color, orderUnit) FROM orderList"));
            // M7 with no count is not saved; M8's dosage 0.570 is 9.5 pairs times its price weight
            // 60 per thousand.
            Assert.Equal("M8:10:9:0.570", Db.Scalar("SELECT group_concat(s.style, s.size, ':', s.leftFootNumbers, ':', s.rightFootNumbers, ':', round(s.dosageForThisSize, 3)) FROM orderSizeList s JOIN orderList o ON o.orderGUID = s.orderGUID"));

            // An unknown mould empties the size grid.
            Ui.Get<ComboBox>(form, "comboBoxModelNumber").Text = "999";
            Ui.Click(form, "comboBoxModelNumber_Leave");
            Assert.Equal(0, grid.Rows.Count);
            main.Close();
        }

        [Fact]
        public void OrderEditFindsAnOrderAndSavesItsStateAndSizes()
        {
            AddOrder("HF001", 0);
            AddOrder("HF002", 0);
            AddOrder("HF003", 1);
            MainWindow main = StartTests.LogIn("admin", "admin");
            var search = OtherTests.Open<FormOrderEdit>(main, "SearchOrderToolStripMenuItem");
            Ui.Click(search, "buttonSearch_Click");
            // The search lists only orders of state 0, so HF003 with state 1 is left out.
            Assert.Equal(2, Ui.Get<List<OrderListSmall>>(search, "orderListSmalls").Count);
            Ui.Get<TextBox>(search, "textBoxSearch").Text = "PO-HF002";
            Ui.Click(search, "buttonSearch_Click");
            Assert.Equal("HF002", Assert.Single(Ui.Get<List<OrderListSmall>>(search, "orderListSmalls")).orderNumber);

            // The search text %% lists both state-0 orders; row 1 is HF002, and once it is opened
            // it drops out of the list, leaving only HF001.
            var form = Open(main, "AllEditToolStripMenuItem", "%%", 1);
            Assert.Equal("HF002", Ui.Get<MaskedTextBox>(form, "maskedTextBoxOrderNumber").Text);
            Assert.Equal("HF001", Assert.Single(Ui.Get<List<OrderListSmall>>(form, "orderListSmalls")).orderNumber);
            Ui.Get<ComboBox>(form, "comboBoxOrderState").SelectedItem = "在產";
            Ui.Click(form, "buttonModify_Click");
            // Passing through the unchanged mould keeps the opened order's counts.
            Ui.Click(form, "comboBoxModelNumber_Leave");
            Assert.Equal(10, Assert.Single(Ui.Get<List<OrderModelSizeSmall>>(form, "orderModelSizeSmalls")).leftFootNumbers);
            Assert.True(Ui.Type(Ui.Get<DataGridView>(form, "dataGridView1"), 0, 3, "20"));
            Assert.Equal(new[] { "輸入完整，確實需要保存嗎？", "更新成功" }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click"), "Yes", "OK"));
            // Typing 20 as the left count also fills the right count, so the total is 20 pairs;
            // the M7 dosage 1.000 is 20 times 0.05 from price weight 50.
            Assert.Equal("1/20", Db.Scalar("SELECT concat(orderState, '/', totalNumbers) FROM orderList WHERE orderNumber = 'HF002'"));
            Assert.Equal("M7:20:1:1.000", Db.Scalar("SELECT group_concat(style, size, ':', leftFootNumbers, ':', orderState, ':', round(dosageForThisSize, 3)) FROM orderSizeList WHERE orderGUID = 'HF002'"));
            // The new state 1 reaches HF002's production order and delivery too, while HF001's
            // rows keep 0.
            Assert.Equal("1/1", Db.Scalar("SELECT concat(p.productionOrderState, '/', d.deliveryState) FROM productionOrder p JOIN delivery d ON d.orderGUID = p.orderGUID WHERE p.orderGUID = 'HF002'"));
            Assert.Equal("0/0", Db.Scalar("SELECT concat(p.productionOrderState, '/', d.deliveryState) FROM productionOrder p JOIN delivery d ON d.orderGUID = p.orderGUID WHERE p.orderGUID = 'HF001'"));
            main.Close();
        }

        [Fact]
        public void OrderEditSavesOnlyAnOpenedOrderAndAllOfIt()
        {
            AddOrder("HF001", 0);
            Db.Exec("INSERT INTO orderSizeList (orderNumber, style, size, leftFootNumbers, rightFootNumbers, orderGUID) VALUES ('HF001', 'M', '9', 4, 4, 'HF001')");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<FormOrderEdit>(main, "AllEditToolStripMenuItem");
            var list = Ui.Get<DataGridView>(form, "dataGridView2");
            list.CurrentCell = list.Rows[0].Cells[0];
            Ui.Click(form, "dataGridView2_CellDoubleClick");
            Ui.Click(form, "buttonModify_Click");
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxOrderNumber").Text = "HF100";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxPurchase").Text = "PO-100";
            Ui.Get<ComboBox>(form, "comboBoxRecvOrderUserNumber").Text = "admin";
            Ui.Get<ComboBox>(form, "comboBoxCustomerName").Text = "恒達";
            Ui.Get<ComboBox>(form, "comboBoxOrderType").Text = "正常";
            Ui.Get<ComboBox>(form, "comboBoxOrderState").Text = "正常";
            Ui.Get<ComboBox>(form, "comboBoxColor").Text = "黑色";
            Ui.Get<ComboBox>(form, "comboBoxModelNumber").Text = "730";
            Ui.Click(form, "comboBoxModelNumber_Leave");
            Assert.True(Ui.Type(Ui.Get<DataGridView>(form, "dataGridView1"), 0, 3, "5"));
            // Saving under the changed number HF100 must not create a second order: after
            // confirmation the form answers with its prompt to double-click an order, and the
            // table keeps one row.
            Assert.Equal(new[] { "輸入完整，確實需要保存嗎？", "請先雙擊列表中要修改的訂單!" }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click"), "Yes", "OK"));
            // count(*) comes back from MySQL as a 64-bit integer, so the expected counts are long
            // literals, while an int column such as productionOrderState below compares with a
            // plain 0.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM orderList"));

            // M9 is no size of the mould, so the save fails and leaves the stored order whole.
            form = Open(main, "AllEditToolStripMenuItem", "HF001", 0);
            Ui.Get<ComboBox>(form, "comboBoxOrderState").SelectedItem = "在產";
            Ui.Click(form, "buttonModify_Click");
            Assert.True(Ui.Type(Ui.Get<DataGridView>(form, "dataGridView1"), 1, 3, "6"));
            Assert.ThrowsAny<System.Exception>(() => Ui.Answer(() => Ui.Click(form, "buttonSave_Click"), "Yes"));
            Assert.Equal("M7:10,M9:4", Db.Scalar("SELECT group_concat(style, size, ':', leftFootNumbers ORDER BY size) FROM orderSizeList WHERE orderGUID = 'HF001'"));
            // Had the state change been kept, this would be 1, as in the test above.
            Assert.Equal(0, Db.Scalar("SELECT productionOrderState FROM productionOrder WHERE orderGUID = 'HF001'"));
            main.Close();
        }

        [Fact]
        public void OrderEditDeletesAnOrderAndWithTheTickBoxItsNoticeAndDelivery()
        {
            AddOrder("HF001", 0);
            AddOrder("HF003", 1);
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = Open(main, "DeleteOrderToolStripMenuItem", "HF001", 0);
            // In the delete form the size grid must refuse edits, so this typing attempt fails.
            Assert.False(Ui.Type(Ui.Get<DataGridView>(form, "dataGridView1"), 0, 3, "5"));
            Assert.Equal(new[] { "你確認要刪除當前訂單嗎？刪除后沒有辦法恢復！！！", "刪除成功！" }, Ui.Answer(() => Ui.Click(form, "buttonDelete_Click"), "Yes", "OK"));
            // Without the tick box only the order and its sizes go; HF001's production order and
            // delivery stay, one row each.
            Assert.Equal("0/0/1/1", Db.Scalar("SELECT concat_ws('/', (SELECT count(*) FROM orderList WHERE orderGUID = 'HF001'), (SELECT count(*) FROM orderSizeList WHERE orderGUID = 'HF001'), (SELECT count(*) FROM productionOrder WHERE orderGUID = 'HF001'), (SELECT count(*) FROM delivery WHERE orderGUID = 'HF001'))"));

            form = OtherTests.Open<FormOrderEdit>(main, "DeleteOrderToolStripMenuItem");
            // With checkBoxOrderStateFlag ticked, deleting HF003, whose state is 1, must remove
            // its production order and delivery as well, leaving 0 rows in all four tables.
            Ui.Get<CheckBox>(form, "checkBoxOrderStateFlag").Checked = true;
            Ui.Get<TextBox>(form, "textBoxSearch").Text = "HF003";
            Ui.Click(form, "buttonSearch_Click");
            var grid = Ui.Get<DataGridView>(form, "dataGridView2");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Ui.Click(form, "dataGridView2_CellDoubleClick");
            Ui.Answer(() => Ui.Click(form, "buttonDelete_Click"), "Yes", "OK");
            Assert.Equal("0/0/0/0", Db.Scalar("SELECT concat_ws('/', (SELECT count(*) FROM orderList WHERE orderGUID = 'HF003'), (SELECT count(*) FROM orderSizeList WHERE orderGUID = 'HF003'), (SELECT count(*) FROM productionOrder WHERE orderGUID = 'HF003'), (SELECT count(*) FROM delivery WHERE orderGUID = 'HF003'))"));
            main.Close();
        }
    }
}
