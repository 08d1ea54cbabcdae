/*
 * Lists the orders waiting for a document and creates one document per order; the two subclasses
 * decide which orders wait, which numbers are taken and what a document holds. Load fills the grid
 * from PendingOrders. The button reloads each listed order in a fresh context, finds its first
 * source line, picks the next free number and passes all three to Create. It then saves everything
 * at once and refreshes the grid. The button works from the list loaded at the last refresh, not
 * from a new query.
 */
namespace ellanix.lib
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The auto-create screens of production notices and delivery notes: both list the orders
    /// waiting for their document and, on the button, create one per order under a new number
    /// of the day.
    /// </summary>
    public abstract class FormOrdersAutoCreated : Form
    {
        /// <summary>
        /// Appears in the button, the label, the window title and the result message.
        /// </summary>
        private readonly string documentName;
        /// <summary>
        /// Goes in front of the yyyyMMdd date to start every new number.
        /// </summary>
        private readonly string numberPrefix;
        private IContainer components;
        private Button buttonCreate;
        private Label labelState;
        private DataGridView dataGridView1;
        /// <summary>
        /// The orders loaded at the last refresh; the button walks exactly this list.
        /// </summary>
        protected List<orderList> orderLists = new List<orderList>();
        private List<OrderListSmall> orderListSmalls = new List<OrderListSmall>();

        protected FormOrdersAutoCreated(string documentName, string numberPrefix)
        {
            this.documentName = documentName;
            this.numberPrefix = numberPrefix;
            // Must run after the fields are set, because it builds the button, label and title
            // texts from documentName.
            InitializeComponent();
        }

        /// <summary>
        /// The orders waiting for the document.
        /// </summary>
        protected abstract List<orderList> PendingOrders(WeltaDexEntities db);

        /// <summary>
        /// The numbers the documents already have.
        /// </summary>
        protected abstract List<string> UsedNumbers(WeltaDexEntities db);

        /// <summary>
        /// Adds the document of the order under the number and moves the order's states on.
        /// firstSour is the order's first source line, null for an order entered by hand.
        /// </summary>
        protected abstract void Create(WeltaDexEntities db, orderList curOrder, string number, sourceData firstSour);

        private void FormOrdersAutoCreated_Load(object sender, EventArgs e)
        {
            InitDataGridView1();
        }

        private void InitDataGridView1()
        {
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // The context is disposed right after the query, so these orders are detached; the
                // button therefore reloads each one by id.
                orderLists = PendingOrders(db);
            }
            orderListSmalls = orderLists.Select(x => new OrderListSmall()
            {
                orderNumber = x.orderNumber,
                purchase = x.purchase,
                product = x.product,
                recvOrderDate = x.recvOrderDate,
                materialName = x.materialName,
                totalNumbers = x.totalNumbers,
                modelNumber = x.modelNumber,
                customereName = x.customereName,
                orderType = x.orderType
            }).ToList();
            if (orderListSmalls.Count == 0)
            {
                // An empty list shows its column headers through one blank row.
                orderListSmalls.Add(new OrderListSmall());
            }
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = orderListSmalls;
            // Headers are set by position, so they follow OrderListSmall's nine properties in
            // declaration order.
            dataGridView1.Columns[0].HeaderCell.Value = "訂單號碼";
            dataGridView1.Columns[1].HeaderCell.Value = "采購單號";
            dataGridView1.Columns[2].HeaderCell.Value = "產品";
            dataGridView1.Columns[3].HeaderCell.Value = "下單日期";
            dataGridView1.Columns[4].HeaderCell.Value = "原料";
            dataGridView1.Columns[5].HeaderCell.Value = "訂單總量";
            dataGridView1.Columns[6].HeaderCell.Value = "模具編號";
            dataGridView1.Columns[7].HeaderCell.Value = "客戶";
            dataGridView1.Columns[8].HeaderCell.Value = "訂單類型";
            dataGridView1.Refresh();
            // The count comes from orderLists, so the blank placeholder row is not counted and an
            // empty list shows 0.
            labelState.Text = string.Format("待生成{0}的訂單列表：(共有{1}條)", documentName, orderLists.Count);
        }

        protected void buttonCreate_Click(object sender, EventArgs e)
        {
            int count = 0;
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // Numbers created during this run are not added to the set; index only grows, so
                // they still never repeat within a run.
                HashSet<string> numbers = new HashSet<string>(UsedNumbers(db));
                // The date is read once, so every number in a single run shares the same date.
                string prefix = numberPrefix + DateTime.Now.ToString("yyyyMMdd");
                int index = 0;
                foreach (orderList order in orderLists)
                {
                    long orderId = order.id;
                    string guid = order.orderGUID;
                    // The order must be tracked by this context for Create's state changes to be
                    // saved. First throws if the order has been deleted since the refresh, and
                    // then nothing is saved.
                    orderList curOrder = db.orderLists.Where(x => x.id == orderId).First();
                    // The order's source lines are sorted by id in memory, and the lowest id
                    // counts as the first; the result is null when the order has none.
                    sourceData firstSour = db.sourceDatas.Where(x => x.orderGUID == guid).ToList().OrderBy(x => x.id).FirstOrDefault();
                    string number;
                    do
                    {
                        // If the day's 001 and 002 are already taken, index steps 1, 2, 3 and
                        // yields 003. The 000 format pads to three digits, and past 999 it prints
                        // four.
                        number = prefix + (++index).ToString("000");
                    }
                    while (numbers.Contains(number));
                    Create(db, curOrder, number, firstSour);
                    count++;
                }
                // A single SaveChanges stores all new documents and state changes together, after
                // the loop has finished.
                db.SaveChanges();
            }
            // The orders just handled no longer meet the pending criteria, so they drop out of the
            // refreshed grid.
            InitDataGridView1();
            MessageBox.Show(string.Format("共生成{0}張{1}!", count, documentName));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonCreate = new Button();
            this.labelState = new Label();
            this.dataGridView1 = new DataGridView();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new Point(49, 25);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(130, 57);
            this.buttonCreate.TabIndex = 1;
            this.buttonCreate.Text = "生成" + documentName + "(&C)";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new Point(12, 123);
            this.labelState.Name = "labelState";
            this.labelState.Text = "待生成" + documentName + "的訂單列表：";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(2, 139);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(994, 578);
            this.dataGridView1.TabIndex = 2;
            // 
            // FormProductionOrderAutoCreated
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonCreate);
            this.Name = GetType().Name;
            this.Text = documentName + "自動生成";
            this.Load += new EventHandler(this.FormOrdersAutoCreated_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
