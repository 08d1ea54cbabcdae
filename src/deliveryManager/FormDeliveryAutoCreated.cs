namespace ellanix.deliveryManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;

    /// <summary>
    /// Creates a delivery note for every order in state 1 (在產) that has a production notice and
    /// no delivery note yet. The order, its notice and the note move to state 2 (完成); the note
    /// starts unprinted.
    /// </summary>
    public class FormDeliveryAutoCreated : Form
    {
        private IContainer components;
        private Button buttonCreate;
        private Label labelState;
        private DataGridView dataGridView1;
        private List<orderList> orderLists = new List<orderList>();
        private List<OrderListSmall> orderListSmalls = new List<OrderListSmall>();

        public FormDeliveryAutoCreated()
        {
            InitializeComponent();
        }

        private void FormDeliveryAutoCreated_Load(object sender, EventArgs e)
        {
            InitDataGridView1();
        }

        /// <summary>
        /// Lists the orders in state 1 with a production notice and without a delivery note.
        /// </summary>
        private void InitDataGridView1()
        {
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                List<string> produced = db.productionOrders.Select(x => x.orderGUID).ToList();
                List<string> delivered = db.deliveries.Select(x => x.orderGUID).ToList();
                orderLists = db.orderLists.Where(x => x.orderState == 1).ToList().Where(x => produced.Contains(x.orderGUID) && !delivered.Contains(x.orderGUID)).ToList();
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
            labelState.Text = string.Format("待生成出貨單的訂單列表：(共有{0}條)", orderLists.Count);
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            int count = 0;
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                HashSet<string> numbers = new HashSet<string>(db.deliveries.Select(x => x.deliveryNumber).ToList());
                string prefix = "D" + DateTime.Now.ToString("yyyyMMdd");
                int index = 0;
                foreach (orderList order in orderLists)
                {
                    long orderId = order.id;
                    string guid = order.orderGUID;
                    orderList curOrder = db.orderLists.Where(x => x.id == orderId).First();
                    productionOrder curProductionOrder = db.productionOrders.Where(x => x.orderGUID == guid).First();
                    List<orderSizeList> sizes = db.orderSizeLists.Where(x => x.orderGUID == guid).ToList();
                    // An imported order names its billing, factory, supplier and customs data on
                    // its source lines; an order entered by hand has none.
                    sourceData firstSour = db.sourceDatas.Where(x => x.orderGUID == guid).ToList().OrderBy(x => x.id).FirstOrDefault();
                    string deliveryNumber;
                    do
                    {
                        deliveryNumber = prefix + (++index).ToString("000");
                    }
                    while (numbers.Contains(deliveryNumber));
                    db.deliveries.Add(new delivery()
                    {
                        deliveryNumber = deliveryNumber,
                        deliveryDate = DateTime.Now.Date,
                        customerName = curOrder.customereName,
                        color = curOrder.color,
                        orderNumber = curOrder.orderNumber,
                        purchase = curOrder.purchase,
                        product = curOrder.product,
                        orderDate = curOrder.orderDate,
                        orderGUID = curOrder.orderGUID,
                        workingNumber = curProductionOrder.workingNumber,
                        dosageForOrder = sizes.Sum(x => x.dosageForThisSize),
                        claimCompany = firstSour?.billing,
                        claimFactory = firstSour?.demandFactory,
                        providerCompany = firstSour?.supplier,
                        nameForCustoms = firstSour?.materialName,
                        numberForCustoms = firstSour?.materialNumber,
                        deliveryState = 2,
                        printNumbers = 0
                    });
                    curOrder.orderState = 2;
                    curProductionOrder.productionOrderState = 2;
                    count++;
                }
                db.SaveChanges();
            }
            InitDataGridView1();
            MessageBox.Show(string.Format("共生成{0}張出貨單!", count));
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
            this.buttonCreate.Text = "生成出貨單(&C)";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new Point(12, 123);
            this.labelState.Name = "labelState";
            this.labelState.Text = "待生成出貨單的訂單列表：";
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
            // FormDeliveryAutoCreated
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonCreate);
            this.Name = "FormDeliveryAutoCreated";
            this.Text = "出貨單自動生成";
            this.Load += new EventHandler(this.FormDeliveryAutoCreated_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
