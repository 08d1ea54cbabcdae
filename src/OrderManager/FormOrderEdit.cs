/*
 * Edits and deletes orders through a form. A search fills dataGridView2 with matching orders, a
 * double-click loads one into the input controls and its size rows into dataGridView1, and Save
 * writes the edits back in one transaction. Load caches models, their sizes, users, customers and
 * colors for the combo boxes and for size lookups. Search caches each found order and its size
 * rows by GUID, and the double-click reads that cache instead of querying again. The loaded
 * order's GUID and model are the state that save, delete, the size menu and the model box all work
 * on, so an order has to be double-clicked before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ellanix.OrderManager
{
    public partial class FormOrderEdit : Form
    {
        private bool isPaint = false;
        private int isearchIndex = 0; //查找的index
        private int iordersizesIndex = 0; //訂單型號計數
        private bool orderStateChangeFlag = false; //訂單狀態變化 如果發生了改變 
        private bool orderSizeChangeFlag = false; //訂單段號狀態變化 如果發生了改變
        private string userNameStr = MainWindow.userName; //用戶名字
        private string customerNameStr = "";
        private string colorStr = "";
        /// <summary>
        /// Picks the state filter appended to the search SQL by the checkbox: unchecked adds
        /// orderState=0, checked adds orderState=1. Both are fixed strings, so no user text reaches
        /// the SQL through this.
        /// </summary>
        Dictionary<int, string> dicOrderStateFlagStr = new Dictionary<int, string>() { { 0, " and orderState=0" }, { 1, " and orderState=1" } };

        /// <summary>
        /// This and the next three maps pair the labels shown in the type and state combo boxes
        /// with the integers stored in orderList. The plain maps turn a label into a number when
        /// saving, and the maps ending in U turn a number into a label when loading. A label or
        /// number that is not a key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> dicOrderType = new Dictionary<string, int>() { { "正常", 0 }, { "補單", 1 } };
        private Dictionary<int, string> dicOrderTypeU = new Dictionary<int, string>() { { 0, "正常" }, { 1, "補單" } };
        private Dictionary<string, int> dicOrderState = new Dictionary<string, int>() { { "正常", 0 }, { "取消", -1 }, { "在產", 1 }, { "完成", 2 } };
        private Dictionary<int, string> dicOrderStateU = new Dictionary<int, string>() { { 0, "正常" }, { -1, "取消" }, { 1, "在產" }, { 2, "完成" } };
        /// <summary>
        /// Filled once at load and keyed by modelNumber. It supplies curModel, the product name and
        /// the size list for a model, so any model number used later must be one that existed at
        /// load time.
        /// </summary>
        private Dictionary<string, model> dicModels = new Dictionary<string, model>();
        private Dictionary<string, List<modelSize>> dicModelSizes = new Dictionary<string, List<modelSize>>();
        /// <summary>
        /// Filled by each search that finds at least one order, keyed by orderGUID. The
        /// double-click resolves a grid row back to its full orderList and size rows from these two
        /// maps.
        /// </summary>
        private Dictionary<string, orderList> dicOrderLists = new Dictionary<string, orderList>();
        private Dictionary<string, List<orderSizeList>> dicOrderSizes = new Dictionary<string, List<orderSizeList>>();
        private List<string> colors = new List<string>();
        private List<string> customerNames = new List<string>();
        private List<string> usernames = new List<string>();
        private List<modelSize> modelSizes = new List<modelSize>(); //型號的資料
        /// <summary>
        /// Binding source of dataGridView1. It holds the size rows being edited; their counts feed
        /// the total, the validity check and the rows written on save.
        /// </summary>
        private List<lib.OrderModelSizeSmall> orderModelSizeSmalls = new List<lib.OrderModelSizeSmall>();
        /// <summary>
        /// Binding source of dataGridView2. Load adds one empty row so the grid has columns before
        /// any search.
        /// </summary>
        private List<lib.OrderListSmall> orderListSmalls = new List<lib.OrderListSmall>();
        /// <summary>
        /// GUID of the order loaded by the last double-click. Save looks the order up with it and
        /// delete removes rows by it, so both act on whatever order was last loaded.
        /// </summary>
        private string orderGUIDstr = "";
        /// <summary>
        /// Model of the loaded order. The size menu adds rows from its sizes, and save takes the
        /// order unit from it.
        /// </summary>
        private model curModel = new model();
        public FormOrderEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the grids and the combo boxes from the database. The grids are bound first with
        /// one blank row each, so their columns exist before the header names are set.
        /// </summary>
        private void FormOrderEdit_Load(object sender, EventArgs e)
        {
            lib.JSTool.AllTextFocus(this); //當獲得焦點的時候會全選內容
            lib.JSTool.setEnterToTab(this);
            orderListSmalls.Add(new lib.OrderListSmall());
            InitDataGridView2();
            orderModelSizeSmalls.Add(new lib.OrderModelSizeSmall());
            InitDataGridView1();
            this.dataGridView1.ReadOnly = true; //一開始先設置為可讀，可以修改
            //initcombobox
            WeltaDexEntities db = new WeltaDexEntities();
            usernames = db.Database.SqlQuery<string>("SELECT userName FROM WeltaDex.user;").ToList();
            customerNames = db.Database.SqlQuery<string>("SELECT customerName FROM WeltaDex.customer;").ToList();
            colors = db.Database.SqlQuery<string>("SELECT color FROM WeltaDex.orderList group by color;").ToList();

            AutoCompleteStringCollection collectionModelNumbers = new AutoCompleteStringCollection();
            AutoCompleteStringCollection collectionColors = new AutoCompleteStringCollection();
            AutoCompleteStringCollection collectionUsernames = new AutoCompleteStringCollection();
            AutoCompleteStringCollection collectionCustomerNames = new AutoCompleteStringCollection();

            //加信息到combobox
            foreach (model row in db.models.ToList())
            {
                // Dictionary.Add throws on a repeated key, so duplicate modelNumber values in the
                // models table stop the form from loading.
                dicModels.Add(row.modelNumber, row);
                // Each model's size list is taken once here and reused by the model box, the size
                // menu and save.
                dicModelSizes.Add(row.modelNumber, db.modelSizes.ToList().Where(x => x.modelNumber == row.modelNumber).ToList());
                collectionModelNumbers.Add(row.modelNumber);
            }
            foreach (string username in usernames)
            {
                comboBoxRecvOrderUserNumber.Items.Add(username);
                collectionUsernames.Add(username);
            }
            foreach (string customerName in customerNames)
            {
                comboBoxCustomerName.Items.Add(customerName);
                collectionCustomerNames.Add(customerName);
            }
            // Type and state labels are added in the maps' key order, which is also the order they
            // appear in the drop-downs.
            foreach (string otype in dicOrderType.Keys)
            {
                comboBoxOrderType.Items.Add(otype);
            }
            foreach (string ostate in dicOrderState.Keys)
            {
                comboBoxOrderState.Items.Add(ostate);
            }

            foreach (string modelNumber in dicModels.Keys)
            {
                comboBoxModelNumber.Items.Add(modelNumber);
            }
            foreach (string color in colors)
            {
                comboBoxColor.Items.Add(color);
                collectionColors.Add(color);
            }

            // The suggestions for each box are the same names that were loaded into its item list.
            this.comboBoxModelNumber.AutoCompleteCustomSource = collectionModelNumbers;
            this.comboBoxModelNumber.AutoCompleteSource = AutoCompleteSource.CustomSource;

            this.comboBoxColor.AutoCompleteCustomSource = collectionColors;
            this.comboBoxColor.AutoCompleteSource = AutoCompleteSource.CustomSource;

            this.comboBoxRecvOrderUserNumber.AutoCompleteCustomSource = collectionUsernames;
            this.comboBoxRecvOrderUserNumber.AutoCompleteSource = AutoCompleteSource.CustomSource;

            this.comboBoxCustomerName.AutoCompleteCustomSource = collectionCustomerNames;
            this.comboBoxCustomerName.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // The print note and its label show only while the print checkbox is ticked, and the
            // checkbox handler keeps this in step later.
            this.label1IsPaint.Visible = checkBoxPaintFlags.Checked;
            this.textBoxMaterialName.Visible = checkBoxPaintFlags.Checked;
            // Only direct children of the form get the handler. Text and masked boxes take focus
            // on a single click, and combo boxes on a double-click.
            foreach ( Control ctr in this.Controls)
            {
                if (ctr is TextBox|| ctr is MaskedTextBox)
                {
                    ctr.Click += new EventHandler(ClickToEdit);
                }
                if (ctr is ComboBox)
                {
                    ctr.DoubleClick += new EventHandler(ClickToEdit);
                }
            }
            
        }
        private void ClickToEdit(object sender,EventArgs e)
        {
            (sender as Control).Focus();
        }
        /// <summary>
        /// Rebinds dataGridView2 to orderListSmalls and names the columns. Headers go by column
        /// position, so they follow the column order generated from OrderListSmall's properties.
        /// The count in the label is isearchIndex, not the number of rows in the list.
        /// </summary>
        private void InitDataGridView2()
        {
            dataGridView2.DataSource = null;
            // Mono keeps the list's last position across the rebind, past the end once it shrank.
            ((CurrencyManager)BindingContext[orderListSmalls]).Refresh();
            dataGridView2.DataSource = orderListSmalls;
            this.dataGridView2.Columns[0].HeaderCell.Value = "訂單號碼";
            this.dataGridView2.Columns[1].HeaderCell.Value = "采購單號";
            this.dataGridView2.Columns[2].HeaderCell.Value = "產品";
            this.dataGridView2.Columns[3].HeaderCell.Value = "下單日期";
            this.dataGridView2.Columns[4].HeaderCell.Value = "原料";
            this.dataGridView2.Columns[5].HeaderCell.Value = "訂單總量";
            this.dataGridView2.Columns[6].HeaderCell.Value = "模具編號";
            this.dataGridView2.Columns[7].HeaderCell.Value = "客戶";
            this.dataGridView2.Columns[8].HeaderCell.Value = "訂單類型";
            dataGridView2.Refresh();
            labelSearchListSate.Text = String.Format("訂單列表(共找到{0}個訂單)", isearchIndex);
            labelSearchListSate.Refresh();
        }
        /// <summary>
        /// Rebinds dataGridView1 to orderModelSizeSmalls. The first three columns are locked, and
        /// only the left and right counts can be edited. Headers go by position in the same way as
        /// in the order grid.
        /// </summary>
        private void InitDataGridView1()
        {
            dataGridView1.DataSource = null;
            // Mono keeps the list's last position across the rebind, past the end once it shrank.
            ((CurrencyManager)BindingContext[orderModelSizeSmalls]).Refresh();
            dataGridView1.DataSource = orderModelSizeSmalls;
            this.dataGridView1.Columns[0].HeaderCell.Value = "編號";
            this.dataGridView1.Columns[1].HeaderCell.Value = "段號類型";
            this.dataGridView1.Columns[2].HeaderCell.Value = "段號";
            this.dataGridView1.Columns[3].HeaderCell.Value = "L左腳數";
            this.dataGridView1.Columns[4].HeaderCell.Value = "R右腳數";
            this.dataGridView1.Columns[0].ReadOnly = true;
            this.dataGridView1.Columns[1].ReadOnly = true;
            this.dataGridView1.Columns[2].ReadOnly = true;
            // Mono makes every column of a List<T> source read-only; the counts are typed in.
            this.dataGridView1.Columns[3].ReadOnly = false;
            this.dataGridView1.Columns[4].ReadOnly = false;
            this.dataGridView1.Refresh();
            // The label names the current model and the number of size rows. For a model with 12
            // sizes it reports 12 after the model box rebuilds the grid.
            if (curModel != null)
            {
                var str = String.Format("訂單段號明細：(此型體{0}共有{1}個段號)", curModel.modelNumber, orderModelSizeSmalls.Count);
                labelOrderSizeListState.Text = str;
                labelOrderSizeListState.Refresh();
            }


        }
        /// <summary>
        /// Locks all the order inputs for viewing. maskedTextBoxPurchase and the search controls
        /// are not part of this set.
        /// </summary>
        private void FullReadOnly()
        {
            checkBoxPaintFlags.Enabled = false;
            this.textBoxMaterialName.ReadOnly = true;
            //ctr2
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Enabled = false;
            comboBoxColor.Enabled = false;
            comboBoxOrderType.Enabled = false;
            comboBoxOrderState.Enabled = false;
            comboBoxRecvOrderUserNumber.Enabled = false;
            textBoxProduct.ReadOnly = true;
            comboBoxModelNumber.Enabled = false;
            dateTimePickerRecvOrderDate.Enabled = false;
            maskedTextBoxOrderNumber.ReadOnly = true;
            comboBoxCustomerName.Enabled = false;
        }

        /// <summary>
        /// Unlocks the same controls that FullReadOnly locks. Rows can also be edited here because
        /// the grid's ReadOnly is cleared.
        /// </summary>
        private void OpenModify()//可修改模式 modifyMode
        {
            checkBoxPaintFlags.Enabled = true;
            this.textBoxMaterialName.ReadOnly = false;
            //ctr2
            this.dataGridView1.ReadOnly = false;
            this.dataGridView1.Enabled = true;
            comboBoxColor.Enabled = true;
            comboBoxOrderType.Enabled = true;
            comboBoxOrderState.Enabled = true;
            comboBoxRecvOrderUserNumber.Enabled = true;
            textBoxProduct.ReadOnly = false;
            comboBoxModelNumber.Enabled = true;
            dateTimePickerRecvOrderDate.Enabled = true;
            maskedTextBoxOrderNumber.ReadOnly = false;
            comboBoxCustomerName.Enabled = true;
        }

 

        /// <summary>
        /// Runs a LIKE search on order number or purchase number. The search text goes in as a
        /// parameter, so wildcards must be typed by the user; the default text %% matches every
        /// order. If nothing matches, the cached orders and the grid keep the previous results.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            buttonSearch.Enabled = false;
            var sqlstr = String.Format("SELECT * FROM WeltaDex.orderList where (orderNumber like @search or purchase like @search) {0} ;", dicOrderStateFlagStr[(checkBoxOrderStateFlag.Checked ? 1 : 0)]);
            using (WeltaDexEntities db = new WeltaDexEntities())
            { 
                var orders = db.Database.SqlQuery<orderList>(sqlstr, new MySqlParameter("@search", textBoxSearch.Text)).ToList();
                if (orders.Count > 0)
                {
                    // The caches are cleared only when the new search has results, which keeps the
                    // grid rows and the cached orders in step.
                    dicOrderLists.Clear();
                    dicOrderSizes.Clear();
                    orderListSmalls.Clear();
                    isearchIndex = 0;
                    foreach (var row in orders)
                    {
                        dicOrderLists.Add(row.orderGUID, row);
                        // Stores each found order's size rows under its GUID, and orderToCtr reads
                        // them from here later.
                        dicOrderSizes.Add(row.orderGUID, db.orderSizeLists.ToList().Where(x => x.orderGUID == row.orderGUID).ToList());
                        lib.OrderListSmall orderSmall = new lib.OrderListSmall();
                        orderSmall.orderNumber = row.orderNumber;
                        orderSmall.purchase = row.purchase;
                        orderSmall.product = row.product;
                        orderSmall.recvOrderDate = row.recvOrderDate;
                        orderSmall.materialName = row.materialName;
                        orderSmall.totalNumbers = row.totalNumbers;
                        orderSmall.modelNumber = row.modelNumber;
                        orderSmall.customereName = row.customereName;
                        orderSmall.orderType = row.orderType;
                        orderListSmalls.Add(orderSmall);
                        isearchIndex++;
                      

                        // Running the rebind inside the loop leaves the grid showing the full list
                        // once the last order has been added.
                        InitDataGridView2();
                    }
                }
            }
            buttonSearch.Enabled = true;
        }

        /// <summary>
        /// Loads the double-clicked order into the controls. A grid row carries no GUID, so the
        /// cached order is found by matching its shown fields. Two cached orders that are equal in
        /// all these fields resolve to the first one.
        /// </summary>
        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var curOrderListSmall = orderListSmalls[dataGridView2.CurrentRow.Index];
            var theOrderList =
                            dicOrderLists.Values.ToList().Where(x =>
                            x.orderNumber == curOrderListSmall.orderNumber
                             && x.purchase == curOrderListSmall.purchase
                              && x.product == curOrderListSmall.product
                              && x.recvOrderDate == curOrderListSmall.recvOrderDate
                            && x.totalNumbers == curOrderListSmall.totalNumbers
                            && x.modelNumber == curOrderListSmall.modelNumber
                              && x.customereName == curOrderListSmall.customereName
                            && x.orderType == curOrderListSmall.orderType).FirstOrDefault();
            // The blank row shown before a search is no order.
            if (theOrderList == null)
            {
                return;
            }
            // An order whose model number is not in dicModels throws KeyNotFoundException here.
            curModel = dicModels[theOrderList.modelNumber];
            orderGUIDstr = theOrderList.orderGUID;
            orderToCtr(theOrderList);
            // Reset after the controls are filled, whose change events set the flags too.
            orderStateChangeFlag = false;
            orderSizeChangeFlag = false;
            // The loaded order is removed from the list and the grid is rebound without it. The
            // count shown in the label still comes from isearchIndex, which this does not change.
            var curIndex = dataGridView2.CurrentRow.Index;
            
            dataGridView2.DataSource = null;
            orderListSmalls.RemoveAt(curIndex);
            InitDataGridView2();
        }
        /// <summary>
        /// Copies a cached order into the input controls and rebuilds the size grid from its cached
        /// size rows, numbering them from 1. Setting the model box text here does not fire its
        /// Leave handler, so the loaded sizes and counts stay.
        /// </summary>
        private void orderToCtr(orderList theOrderList)
        {

            maskedTextBoxOrderNumber.Text = theOrderList.orderNumber;
            dateTimePickerRecvOrderDate.Value = Convert.ToDateTime(theOrderList.recvOrderDate);
            maskedTextBoxPurchase.Text = theOrderList.purchase;
  
            comboBoxRecvOrderUserNumber.Text = theOrderList.recvOrderUserNumber;
            comboBoxCustomerName.Text = theOrderList.customereName;
            comboBoxOrderType.Text = dicOrderTypeU[Convert.ToInt32(theOrderList.orderType)];
            comboBoxModelNumber.Text = theOrderList.modelNumber;
            comboBoxColor.Text = theOrderList.color;
            textBoxProduct.Text = theOrderList.product;
            // The material text is set before the checkbox. If unticking the checkbox changes it,
            // the CheckedChanged handler empties this text again.
            textBoxMaterialName.Text = theOrderList.materialName;
            comboBoxOrderState.Text = dicOrderStateU[Convert.ToInt32(theOrderList.orderState)];
            
            checkBoxPaintFlags.Checked = (theOrderList.paintflags == 1);
            orderModelSizeSmalls.Clear();
            var id = 1;
            foreach (var row in dicOrderSizes[theOrderList.orderGUID])
            {
                lib.OrderModelSizeSmall os = new lib.OrderModelSizeSmall();
                os.id = id++;
                os.style = row.style;
                os.size = row.size;
                os.leftFootNumbers = row.leftFootNumbers;
                os.rightFootNumbers = row.rightFootNumbers;
                orderModelSizeSmalls.Add(os);
            }
            InitDataGridView1();
            this.label1IsPaint.Visible = checkBoxPaintFlags.Checked;
            this.textBoxMaterialName.Visible = checkBoxPaintFlags.Checked;
        }
        /// <summary>
        /// ctr輸入文本到order訂單對象里
        /// </summary>
        /// <returns></returns>
        private bool CtrTextToOrder()
        {
            using (var db=new WeltaDexEntities())
            using (var transaction = db.Database.BeginTransaction())
            {
                var theOrderList = db.orderLists.Where(x => x.orderGUID == this.orderGUIDstr).FirstOrDefault();
                if (theOrderList == null)
                {
                    MessageBox.Show("請先雙擊列表中要修改的訂單!");
                    return false;
                }
                theOrderList.product=textBoxProduct.Text;
                theOrderList.purchase=maskedTextBoxPurchase.Text;
                theOrderList.orderNumber=maskedTextBoxOrderNumber.Text;
                theOrderList.materialName=textBoxMaterialName.Text;
                // The total is pairs, that is half of all left and right counts together. For
                // example, rows with 10 and 10 and with 3 and 4 give 10 + 3.5 = 13.5.
                theOrderList.totalNumbers = orderModelSizeSmalls.Sum(x => Convert.ToSingle(x.leftFootNumbers + x.rightFootNumbers)/2);

                //curModle計算產生
                theOrderList.orderUnit=curModel.unit;
                // The combo texts must be keys of the type and state maps. Free text typed into
                // either box throws KeyNotFoundException before anything is saved.
                theOrderList.modelNumber=comboBoxModelNumber.Text;
                theOrderList.recvOrderDate=dateTimePickerRecvOrderDate.Value;
                theOrderList.recvOrderUserNumber=comboBoxRecvOrderUserNumber.Text;
                theOrderList.customereName=comboBoxCustomerName.Text;
                theOrderList.orderType=dicOrderType[comboBoxOrderType.Text];
                theOrderList.color=comboBoxColor.Text;
                theOrderList.orderState = dicOrderState[comboBoxOrderState.Text];

                theOrderList.paintflags=(checkBoxPaintFlags.Checked ? 1 : 0);

                // Production-order and delivery states and the size rows change only when the grid
                // or the state box changed after loading. Otherwise the stored size rows stay as
                // they are, even if the model box rebuilt the grid.
                if (orderSizeChangeFlag||orderStateChangeFlag)
                {
                    // MySQL's SQL_SAFE_UPDATES is turned off for the session so that these
                    // statements can filter by orderGUID. The production-order and delivery states
                    // are set to the same number as the order state.
                    var sql_updateProductionOrder = (string.Format(@"SET SQL_SAFE_UPDATES = 0;
 update  WeltaDex.productionOrder set   productionOrderState={0} where orderGUID=@guid; 
 update WeltaDex.delivery set deliveryState ={0} where orderGUID = @guid; ",
                        dicOrderState[comboBoxOrderState.Text]));
                    db.Database.ExecuteSqlCommand(sql_updateProductionOrder, new MySqlParameter("@guid", this.orderGUIDstr));

                    // The order's size rows are replaced as a whole: all old rows are deleted,
                    // then one row is added for each grid row that has a count.
                    var sql_deleteOrderSize = @"SET SQL_SAFE_UPDATES = 0;
 delete from orderSizeList where orderGUID=@guid;";
                    db.Database.ExecuteSqlCommand(sql_deleteOrderSize, new MySqlParameter("@guid", orderGUIDstr));

                    // Rows with both counts at zero are left out, so the stored rows are only
                    // sizes that were actually ordered.
                    foreach (var row in orderModelSizeSmalls.Where(x => x.leftFootNumbers > 0 || x.rightFootNumbers > 0).ToList())
                    {
                        //單個型號的重量
                        var curModelSize =new modelSize();//型號的消耗量
                        // The size is looked up under the model in the model box. Every saved
                        // style and size must exist for that model, because the dosage line below
                        // reads curModelSize.
                        curModelSize = dicModelSizes[comboBoxModelNumber.Text].ToList().Where(y => y.style == row.style && y.size == row.size).FirstOrDefault();
                        orderSizeList newOrderSizeList = new orderSizeList()
                        {
                            orderNumber = theOrderList.orderNumber,
                            style = row.style,
                            size = row.size,
                            leftFootNumbers = row.leftFootNumbers,
                            rightFootNumbers=row.rightFootNumbers,
                           dosageForThisSize=(Convert.ToSingle(row.leftFootNumbers + row.rightFootNumbers)*curModelSize.priceWeight )/1000/2,

                            orderState=theOrderList.orderState,
                            orderStyle=theOrderList.orderType,
                            orderDate=theOrderList.orderDate,
                            orderGUID=theOrderList.orderGUID


                        };

                        db.orderSizeLists.Add(newOrderSizeList);

                    }
                }
                // The raw SQL above runs in the same transaction, so a failure before the commit
                // keeps the stored states and size rows.
                db.SaveChanges();
                transaction.Commit();
            }

            // Failures surface as exceptions.
            return true;

        }
        /// <summary>
        /// 判斷輸入是否正確 是否有單段號輸入 判斷完整性
        /// </summary>
        /// <returns></returns>
        private bool checkEnterText()
        {
            //存在一個訂單段號 log
            bool hasOrderSize = false;
            foreach (var row in orderModelSizeSmalls)
            {
                if (row.leftFootNumbers > 0 || row.rightFootNumbers > 0)
                {
                    hasOrderSize = true;
                    break;
                }
            }

            foreach (var x in this.Controls)
            {
                if (x is TextBox || x is MaskedTextBox || x is ComboBox)
                {
                    if ((x as Control).Visible)
                    {
                        // If there is no size row with a count, the first visible box checked
                        // fails whatever its text is, and the same message is shown.
                        if ((x as Control).Text.Length == 0 || hasOrderSize==false)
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
        /// Appends the current model's sizes that are missing from the grid, with zero counts. Ids
        /// continue from the row count: with 3 rows and 2 missing sizes, the new rows get ids 4 and
        /// 5.
        /// </summary>
        private void orderSizeEdit_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == "toolStripMenuItemADD")//右鍵點擊增加段號
            {
                var index = orderModelSizeSmalls.Count;
                // This reads the sizes of curModel, which is the loaded order's model or the model
                // last accepted by the model box, not necessarily the text now in that box.
                foreach (var row in dicModelSizes[curModel.modelNumber])
                {
                    if (orderModelSizeSmalls.Where(x => x.style == row.style && x.size == row.size).ToList().Count == 0)
                    {
                        index++;
                        lib.OrderModelSizeSmall notAddOne = new lib.OrderModelSizeSmall();
                        notAddOne.id = index;
                        notAddOne.style = row.style;
                        notAddOne.size = row.size;
                        notAddOne.leftFootNumbers = 0;
                        notAddOne.rightFootNumbers = 0;
                        orderModelSizeSmalls.Add(notAddOne);
                    }
                   
                }
               

                InitDataGridView1();
            }
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            OpenModify();
        }

        /// <summary>
        /// Saves only after the input check passes and the user confirms. The success message
        /// depends on CtrTextToOrder returning true, which also means the order had been loaded.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (this.checkEnterText())
            {
                if (MessageBox.Show("輸入完整，確實需要保存嗎？", "確認保存", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (CtrTextToOrder())
                    {
                        MessageBox.Show("更新成功");
                    };
                }
            }
 
        }

        /// <summary>
        /// Any edit in the size grid marks the sizes as changed, so the next save rewrites the
        /// stored size rows. Typing a left count copies it into the right count. That copy changes
        /// column 4 and raises this handler again, which stops because the column is no longer 3.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            orderSizeChangeFlag = true;
            try
            {
                if (e.ColumnIndex == 3)
                    dataGridView1.CurrentRow.Cells[4].Value = dataGridView1.CurrentRow.Cells[3].Value;
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the size grid when the model box is left with a different model or while the
        /// grid is empty. It also fills in the product name from the model.
        /// </summary>
        private void comboBoxModelNumber_Leave(object sender, EventArgs e)
        {
            // Leaving the model box unchanged keeps the sizes and quantities in the grid.
            if (comboBoxModelNumber.Text == curModel.modelNumber && orderModelSizeSmalls.Count > 0)
            {
                return;
            }
            try
            {
                // Leaving the model box with another model rebuilds the size grid with every size
                // of the model at zero. It does not set orderSizeChangeFlag.
                orderModelSizeSmalls.Clear();
                var index = 0;
                // An unknown model throws here. The catch then shows the emptied size list, keeps
                // the previous curModel and clears the product.
                foreach (var row in dicModelSizes[comboBoxModelNumber.Text])
                {
                    index++;
                    lib.OrderModelSizeSmall orderModelSize = new lib.OrderModelSizeSmall();
                    orderModelSize.id = index;
                    orderModelSize.style = row.style;
                    orderModelSize.size = row.size;
                    orderModelSize.leftFootNumbers = 0;
                    orderModelSize.rightFootNumbers = 0;
                    orderModelSizeSmalls.Add(orderModelSize);

                }
                curModel = dicModels[comboBoxModelNumber.Text];
                InitDataGridView1();
                // The product box is overwritten only when the model has a product name. Otherwise
                // the previous product text stays.
                if (dicModels[comboBoxModelNumber.Text].product != null)
                {
                    textBoxProduct.Text = dicModels[comboBoxModelNumber.Text].product;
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

        /// <summary>
        /// Unticking the box hides the print note and empties it, so an unticked order is saved
        /// with an empty material name.
        /// </summary>
        private void checkBoxPaintFlags_CheckedChanged(object sender, EventArgs e)
        {
            this.label1IsPaint.Visible = checkBoxPaintFlags.Checked;
            this.textBoxMaterialName.Visible = checkBoxPaintFlags.Checked;
            if (!checkBoxPaintFlags.Checked)
            {
                this.textBoxMaterialName.Text = "";
            }
        }

        /// <summary>
        /// Deletes the loaded order's size rows and the order itself. Production orders and
        /// deliveries for the same GUID are removed only while the search checkbox is ticked. The
        /// statements run without a transaction, so each one that succeeds stays in effect.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int num = 0;
            if (MessageBox.Show("你確認要刪除當前訂單嗎？刪除后沒有辦法恢復！！！", "確認保存", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                var sql_deleteOrder = @"SET SQL_SAFE_UPDATES = 0;
 delete from orderSizeList where orderGUID = @guid;
 delete from  orderList where orderGUID = @guid; ";
                using (WeltaDexEntities db=new WeltaDexEntities())
                {
                    num = db.Database.ExecuteSqlCommand(sql_deleteOrder, new MySqlParameter("@guid", orderGUIDstr));
                    if (checkBoxOrderStateFlag.Checked)
                    {
                        var sql_deleteProductionOrderAndDelivery = @"SET SQL_SAFE_UPDATES = 0;
 delete from WeltaDex.productionOrder where orderGUID = @guid;
 delete from  WeltaDex.delivery where orderGUID = @guid; ";
                        db.Database.ExecuteSqlCommand(sql_deleteProductionOrderAndDelivery, new MySqlParameter("@guid", orderGUIDstr));
                    }

                }
                // The success message shows only when the delete reports affected rows. With no
                // order loaded nothing matches and no message appears.
                if (num > 0)
                {
                    MessageBox.Show("刪除成功！");                
                }
            }
            
        }
        /// <summary>
        /// Empties the main text fields and the size grid. orderGUIDstr, curModel, the customer,
        /// user, type and state boxes, and the date are left as they are, so a later save still
        /// targets the loaded order.
        /// </summary>
        private void ctrTextClear()
        {
            maskedTextBoxOrderNumber.Text = "";
            maskedTextBoxPurchase.Text = "";
            comboBoxModelNumber.Text = "";
            textBoxProduct.Text = "";
            textBoxMaterialName.Text = "";
            comboBoxColor.Text = "";
            orderModelSizeSmalls.Clear();
            InitDataGridView1();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.ctrTextClear();
        }
        /// <summary>
        /// View-only setup: the inputs are locked and the save, modify and delete buttons are
        /// hidden.
        /// </summary>
        public void serachMode()
        {
            FullReadOnly();
            this.buttonSave.Visible = false;
            this.buttonModify.Visible = false;
            this.buttonDelete.Visible = false;
        }
        /// <summary>
        /// Edit setup: the inputs are unlocked and only Save is shown.
        /// </summary>
        public void modifyMode()
        {
            OpenModify();
            this.buttonSave.Visible = true;
            this.buttonModify.Visible = false;
            this.buttonDelete.Visible = false;
        }
        /// <summary>
        /// Delete setup: the inputs are locked and only Delete is shown, so the loaded order can be
        /// viewed but not changed before deleting it.
        /// </summary>
        public void deleteMode()
        {
            FullReadOnly();
            this.buttonSave.Visible = false;
            this.buttonModify.Visible = false;
            this.buttonDelete.Visible = true;
        }

        /// <summary>
        /// Any change of the selected state marks the order state as changed. Loading an order sets
        /// this too, which is why the double-click clears it afterwards.
        /// </summary>
        private void comboBoxOrderState_SelectedValueChanged(object sender, EventArgs e)
        {
            orderStateChangeFlag = true;
        }

        /// <summary>
        /// Pressing Return while the search button has focus runs the search, the same as a click.
        /// </summary>
        private void buttonSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode==Keys.Return)
            {
                buttonSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Pressing Return on the save button goes through the same check and confirmation as a
        /// click.
        /// </summary>
        private void buttonSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonSave_Click(sender, e);
            }
        }
    }

    
}
