/*
 * Collects one new order at a time and stores it through the WeltaDexEntities context as one
 * orderList row plus one orderSizeList row for each size with a positive foot count. Load reads
 * users, customers, distinct past colors, models and their sizes into lists and dictionaries,
 * which fill the combo boxes and their autocomplete sources. Leaving the model combo rebuilds
 * orderModelSizeSmalls, the list bound to dataGridView1, where the left and right counts are
 * typed. Save then validates, asks for confirmation and writes the order. On success it adds a
 * summary row to the session list in dataGridView2 and clears only the per-order fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ellanix.lib;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace ellanix.OrderManager
{
    public partial class FormNewOrder : Form
    {
        public FormNewOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Taken from MainWindow.userName when the form is constructed, and used by InitControls as
        /// the default receiving user.
        /// </summary>
        private string userNameStr = MainWindow.userName;
        private string customerNameStr = "";
        /// <summary>
        /// Mirrors checkBoxPaintFlags. It decides whether the print-note label and box are visible,
        /// and so whether checkEnterText requires that box. It is saved as paintflags 1 or 0.
        /// </summary>
        private bool isPaint = false;
        private string colorStr = "";
        /// <summary>
        /// Counts successful saves in this session and numbers the summary rows; the first saved
        /// order gets 1.
        /// </summary>
        private int iNewIndex = 0;

        /// <summary>
        /// Maps the combo's display text to the stored integer. ctrTextToOrder indexes it by combo
        /// Text, so text that is not a key throws there and lands in its catch.
        /// </summary>
        private Dictionary<string, int> dicOrderType = new Dictionary<string, int>() { { "正常", 0 }, { "補單", 1 } };
        private Dictionary<string, int> dicOrderState = new Dictionary<string, int>() { { "正常", 0 }, { "取消", -1 } };
        /// <summary>
        /// Keyed by modelNumber. Add throws on a duplicate model number, which would stop Load.
        /// </summary>
        private Dictionary<string, model> dicModels = new Dictionary<string, model>();
        private Dictionary<string, List<modelSize>> dicModelSizes = new Dictionary<string, List<modelSize>>();
        private List<string> colors = new List<string>();
        private List<string> customerNames = new List<string>();
        private List<string> usernames = new List<string>();
        private List<modelSize> modelSizes = new List<modelSize>();
        /// <summary>
        /// Bound to dataGridView1, so count edits in the grid land in these objects, which Save
        /// then reads.
        /// </summary>
        private List<OrderModelSizeSmall> orderModelSizeSmalls = new List<OrderModelSizeSmall>();
        private List<NewOrderListSmall> newOrderListSmalls = new List<NewOrderListSmall>();
        /// <summary>
        /// The model last chosen in the model combo; only the grid title reads it.
        /// </summary>
        private model curModel = new model();

        /// <summary>
        /// Unbinding and rebinding makes the grid show the list's current contents, because a
        /// List&lt;T&gt; raises no change events. Headers and read-only flags are set by position,
        /// so the generated columns must come in the order id, style, size, left, right.
        /// </summary>
        private void InitDataGridView1()
        {
            dataGridView1.DataSource = null;
            // Mono keeps the list's last position across the rebind, past the end once it shrank.
            ((CurrencyManager)BindingContext[orderModelSizeSmalls]).Refresh();
            dataGridView1.DataSource = orderModelSizeSmalls;

            dataGridView1.Columns[0].HeaderCell.Value = "編號";
            dataGridView1.Columns[1].HeaderCell.Value = "段號類型";
            dataGridView1.Columns[2].HeaderCell.Value = "段號";
            dataGridView1.Columns[3].HeaderCell.Value = "L左腳數";
            dataGridView1.Columns[4].HeaderCell.Value = "R右腳數";

            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].ReadOnly = true;
            dataGridView1.Columns[2].ReadOnly = true;
            // Mono makes every column of a List<T> source read-only; the counts are typed in.
            dataGridView1.Columns[3].ReadOnly = false;
            dataGridView1.Columns[4].ReadOnly = false;
            dataGridView1.Refresh();

            if (curModel != null)
            {
                // For example, a model with 12 sizes gives a title ending in "共有12個段號".
                string strTitle = string.Format("訂單段號明細：(此型體{0}共有{1}個段號)", curModel.modelNumber, orderModelSizeSmalls.Count);
                labelOrderSizeListState.Text = strTitle;
                labelOrderSizeListState.Refresh();
            }
        }

        /// <summary>
        /// Rebinds the session list the same way; the grid is read-only in the designer, so no
        /// column flags are set.
        /// </summary>
        private void InitDataGridView2()
        {
            dataGridView2.DataSource = null;
            dataGridView2.DataSource = newOrderListSmalls;

            dataGridView2.Columns[0].HeaderCell.Value = "編號";
            dataGridView2.Columns[1].HeaderCell.Value = "訂單號碼";
            dataGridView2.Columns[2].HeaderCell.Value = "產品";
            dataGridView2.Columns[3].HeaderCell.Value = "訂單總數";
        }

        /// <summary>
        /// Must run after the type and state combos are filled, because Items[0] throws on an empty
        /// combo; Load calls it last.
        /// </summary>
        private void InitControls()
        {
            comboBoxRecvOrderUserNumber.Text = userNameStr;
            comboBoxCustomerName.Text = customerNameStr;
            comboBoxOrderType.Text = comboBoxOrderType.Items[0].ToString();
            comboBoxOrderState.Text = comboBoxOrderState.Items[0].ToString();
            dateTimePickerRecvOrderDate.Value = System.DateTime.Now.Date;
            foreach (Control ctr in Controls)
            {
                if (ctr is TextBox || ctr is MaskedTextBox)
                {
                    // Text boxes take focus on a single click, combo boxes on a double click.
                    ctr.Click += ClickToEdit;
                }
                if (ctr is ComboBox)
                {
                    ctr.DoubleClick += ClickToEdit;
                }
            }
        }

        private void ClickToEdit(object sender, EventArgs e)
        {
            ((Control)sender).Focus();
        }

        private void FormNewOrder_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            // Each grid starts bound to a list holding one blank placeholder row.
            orderModelSizeSmalls.Add(new OrderModelSizeSmall());
            InitDataGridView1();

            newOrderListSmalls.Add(new NewOrderListSmall());
            InitDataGridView2();
            using (WeltaDexEntities dbTemp = new WeltaDexEntities())
            {
                // Each query selects a single string column, read through the context's raw SQL.
                usernames = dbTemp.Database.SqlQuery<string>(
                "SELECT userName FROM WeltaDex.user;").ToList();
                customerNames = dbTemp.Database.SqlQuery<string>(
                "SELECT customerName FROM WeltaDex.customer;").ToList();

                // Grouping by color yields each color already used in an order once, as the color
                // choices.
                colors = dbTemp.Database.SqlQuery<string>(
                "SELECT color FROM WeltaDex.orderList group by color;").ToList();

                AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
                AutoCompleteStringCollection acscColor = new AutoCompleteStringCollection();
                AutoCompleteStringCollection acscUser = new AutoCompleteStringCollection();
                AutoCompleteStringCollection acscCusName = new AutoCompleteStringCollection();

                //取出模板信息
                foreach (model row in dbTemp.models.ToList())
                {
                    dicModels.Add(row.modelNumber, row);
                    // For each model, the whole modelSizes table is loaded again and filtered in
                    // memory by model number.
                    dicModelSizes.Add(row.modelNumber, dbTemp.modelSizes.ToList().Where(x => x.modelNumber == row.modelNumber).ToList());
                    acsc.Add(row.modelNumber);
                }

                //將用戶名倒入combox
                foreach (string s in usernames)
                {
                    comboBoxRecvOrderUserNumber.Items.Add(s);
                    acscUser.Add(s);
                }

                //初始化顧客信息
                foreach (string s in customerNames)
                {
                    comboBoxCustomerName.Items.Add(s);
                    acscCusName.Add(s);
                }

                //初始化訂單類型
                foreach (string s in dicOrderType.Keys)
                {
                    comboBoxOrderType.Items.Add(s);
                }

                //初始化訂單狀態
                foreach (string s in dicOrderState.Keys)
                {
                    comboBoxOrderState.Items.Add(s);
                }

                foreach (string s in dicModels.Keys)
                {
                    comboBoxModelNumber.Items.Add(s);
                }

                foreach (string s in colors)
                {
                    comboBoxColor.Items.Add(s);
                    acscColor.Add(s);
                }

                comboBoxModelNumber.AutoCompleteCustomSource = acsc;
                comboBoxModelNumber.AutoCompleteSource = AutoCompleteSource.CustomSource;

                comboBoxColor.AutoCompleteCustomSource = acscColor;
                comboBoxColor.AutoCompleteSource = AutoCompleteSource.CustomSource;

                comboBoxRecvOrderUserNumber.AutoCompleteCustomSource = acscUser;
                comboBoxRecvOrderUserNumber.AutoCompleteSource = AutoCompleteSource.CustomSource;

                comboBoxCustomerName.AutoCompleteCustomSource = acscCusName;
                comboBoxCustomerName.AutoCompleteSource = AutoCompleteSource.CustomSource;

                // isPaint starts false, so the print-note fields start hidden, matching the
                // unchecked box.
                label1IsPaint.Visible = isPaint;
                textBoxMaterialName.Visible = isPaint;

                InitControls();
            }
        }

        /// <summary>
        /// Runs each time focus leaves the model combo. It rebuilds the size rows with ids 1..n in
        /// stored order and zero counts, so counts already typed are dropped even if the same model
        /// is left again.
        /// </summary>
        private void comboBoxModelNumber_Leave(object sender, EventArgs e)
        {
            try
            {
                orderModelSizeSmalls.Clear();
                int index = 0;

                // A model number not in the dictionary throws here. The catch then blanks the
                // product name and shows the emptied size list.
                foreach (modelSize row in dicModelSizes[comboBoxModelNumber.Text])
                {
                    index++;
                    orderModelSizeSmalls.Add(new OrderModelSizeSmall()
                    {
                        id = index,
                        style = row.style,
                        size = row.size,
                        leftFootNumbers = 0,
                        rightFootNumbers = 0
                    });
                }

                // Set only after the size lookup succeeded, so a failed lookup leaves the previous
                // model in the title.
                curModel = dicModels[comboBoxModelNumber.Text];

                InitDataGridView1();

                // Product and material are copied only when the model has a product; otherwise the
                // boxes keep their earlier text.
                if (dicModels[comboBoxModelNumber.Text].product != null)
                {
                    textBoxProduct.Text = dicModels[comboBoxModelNumber.Text].product;
                    textBoxMaterialName.Text = dicModels[comboBoxModelNumber.Text].rawMaterial;
                    textBoxProduct.Refresh();
                }
            }
            catch
            {
                textBoxProduct.Text = "";
                textBoxProduct.Refresh();
                InitDataGridView1();
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Editing the left count (column 3) copies it into the right count, e.g. typing 5 in L
            // sets R to 5. Editing R alone leaves L as it is. Writing column 4 raises this event
            // again, but with index 4, so it does not loop.
            if (e.ColumnIndex == 3)
            {
                dataGridView1.CurrentRow.Cells[4].Value = dataGridView1.CurrentRow.Cells[3].Value;
            }
        }

        private void checkBoxPaintFlags_CheckedChanged(object sender, EventArgs e)
        {
            isPaint = checkBoxPaintFlags.Checked;
            label1IsPaint.Visible = isPaint;
            textBoxMaterialName.Visible = isPaint;
        }

        /// <summary>
        /// Validation, confirmation and the database write happen in that order. The counter and
        /// the session list advance only after the write succeeds.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (checkEnterText())
            {
                if (MessageBox.Show("輸入完整，確實需要保存嗎？", "確認保存", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (ctrTextToOrder())
                    {
                        iNewIndex++;
                        // New summaries go to the top. totalNumbers is the sum of (L+R)/2 over
                        // every row: rows (5,5) and (3,4) give 5 + 3.5 = 8.5.
                        newOrderListSmalls.Insert(0, new NewOrderListSmall()
                        {
                            id = iNewIndex,
                            orderNumber = maskedTextBoxOrderNumber.Text,
                            product = textBoxProduct.Text,
                            totalNumbers = orderModelSizeSmalls.Sum(x => ((System.Convert.ToSingle(x.leftFootNumbers + x.rightFootNumbers))) / 2
                            ),
                        });
                        InitDataGridView2();
                        MessageBox.Show("保存成功");

                        // Receiving user, customer, type, state, date and the print flag stay set
                        // for the next order.
                        ctrTextClear();
                    }
                }
            }
        }

        /// <summary>
        /// Passes only if at least one row has a positive left or right count and every visible
        /// TextBox, MaskedTextBox and ComboBox directly on the form has text. The count check is
        /// made inside the control loop, so both failures show the same message. The hidden
        /// print-note box is skipped when printing is off.
        /// </summary>
        private bool checkEnterText()
        {
            bool hasFootNumbers = false;
            foreach (var item in orderModelSizeSmalls)
            {
                if ((item.leftFootNumbers > 0) || (item.rightFootNumbers > 0))
                {
                    hasFootNumbers = true;
                    break;
                }
            }

            foreach (Control ctr in Controls)
            {
                if (ctr is TextBox || ctr is MaskedTextBox || ctr is ComboBox)
                {
                    if (ctr.Visible)
                    {
                        if ((ctr.Text.Length == 0) || (!hasFootNumbers))
                        {
                            MessageBox.Show("輸入信息不完整，請檢查后重試");
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Both the order row and its size rows are added to one context and written by a single
        /// SaveChanges. A new GUID string in orderGUID ties the size rows to their order.
        /// </summary>
        private bool ctrTextToOrder()
        {
            string orderGuid = System.Guid.NewGuid().ToString();
            try
            {
                WeltaDexEntities dbtemp = new WeltaDexEntities();
                orderList newOrder = new orderList()
                {
                    product = textBoxProduct.Text,
                    purchase = maskedTextBoxPurchase.Text,
                    orderNumber = maskedTextBoxOrderNumber.Text,
                    materialName = textBoxMaterialName.Text,
                    totalNumbers = (orderModelSizeSmalls.Sum(x => ((System.Convert.ToSingle(x.leftFootNumbers + x.rightFootNumbers))) / 2
                        )),
                    orderUnit = dicModels[comboBoxModelNumber.Text].unit,
                    modelNumber = comboBoxModelNumber.Text,
                    recvOrderDate = System.Convert.ToDateTime(dateTimePickerRecvOrderDate.Value),
                    recvOrderUserNumber = comboBoxRecvOrderUserNumber.Text,
                    orderState = dicOrderState[comboBoxOrderState.Text],
                    customereName = comboBoxCustomerName.Text,
                    orderType = dicOrderType[comboBoxOrderType.Text],
                    color = comboBoxColor.Text,
                    orderDate = System.Convert.ToDateTime(dateTimePickerRecvOrderDate.Value),
                    orderGUID = orderGuid,
                    paintflags = isPaint ? 1 : 0
                };

                dbtemp.orderLists.Add(newOrder);

                // Only rows with a positive left or right count become size rows; rows left at
                // zero are not stored.
                foreach (var item in orderModelSizeSmalls.Where(
                    x => ((x.leftFootNumbers > 0) || (x.rightFootNumbers > 0))).ToList())
                {
                    modelSize curMsize = new modelSize();
                    // Matches the stored size by style and size. If none matches, FirstOrDefault
                    // gives null, and reading priceWeight below throws into the catch.
                    curMsize = dicModelSizes[comboBoxModelNumber.Text].Where(y => y.style == item.style && y.size == item.size).ToList().FirstOrDefault();

                    // dosageForThisSize is (L+R) × priceWeight / 1000 / 2; for example L=5, R=5,
                    // priceWeight 200 gives 10 × 200 / 1000 / 2 = 1.
                    orderSizeList newOrderInOneSize = new orderSizeList()
                    {
                        orderNumber = newOrder.orderNumber,
                        style = item.style,
                        size = item.size,
                        leftFootNumbers = item.leftFootNumbers,
                        rightFootNumbers = item.rightFootNumbers,
                        dosageForThisSize = (System.Convert.ToSingle(item.leftFootNumbers + item.rightFootNumbers) * curMsize.priceWeight) / 1000 / 2,
                        orderState = newOrder.orderState,
                        orderStyle = newOrder.orderType,
                        orderDate = newOrder.orderDate,
                        orderGUID = newOrder.orderGUID
                    };

                    dbtemp.orderSizeLists.Add(newOrderInOneSize);
                }

                dbtemp.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including an unknown combo key or model number, is shown and
                // returns false. The caller then keeps the inputs.
                MessageBox.Show("保存失敗：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Clears the per-order text fields. orderModelSizeSmalls is not emptied, so the rebind
        /// redraws its current rows and counts until the model combo is left again.
        /// </summary>
        private void ctrTextClear()
        {
            maskedTextBoxOrderNumber.Text = "";
            maskedTextBoxPurchase.Text = "";
            comboBoxModelNumber.Text = "";
            textBoxProduct.Text = "";
            textBoxMaterialName.Text = "";
            comboBoxColor.Text = "";

            InitDataGridView1();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ctrTextClear();
        }

        private void buttonSave_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the focused Save button runs the same path as a click.
            if (e.KeyCode == Keys.Enter)
            {
                buttonSave_Click(sender, e);
            }
        }
    }
}
