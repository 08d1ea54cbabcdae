namespace ellanix.ProductionOrder
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;

    /// <summary>
    /// Creates a production notice for every order in state 0 (正常) that has none yet. The order
    /// and its notice move to state 1 (在產); the notice starts unprinted.
    /// </summary>
    public class FormProductionOrderAutoCreated : Form
    {
        private IContainer components;
        private Button buttonCreate;
        private Label labelState;
        private DataGridView dataGridView1;
        private List<orderList> orderLists = new List<orderList>();
        private List<OrderListSmall> orderListSmalls = new List<OrderListSmall>();

        public FormProductionOrderAutoCreated()
        {
            InitializeComponent();
        }

        private void FormProductionOrderAutoCreated_Load(object sender, EventArgs e)
        {
            InitDataGridView1();
        }

        /// <summary>
        /// Lists the orders in state 0 without a production notice.
        /// </summary>
        private void InitDataGridView1()
        {
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                List<string> guids = db.productionOrders.Select(x => x.orderGUID).ToList();
                orderLists = db.orderLists.Where(x => x.orderState == 0).ToList().Where(x => !guids.Contains(x.orderGUID)).ToList();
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
            labelState.Text = string.Format("待生成制造通知單的訂單列表：(共有{0}條)", orderLists.Count);
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            int count = 0;
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                HashSet<string> numbers = new HashSet<string>(db.productionOrders.Select(x => x.manufactureNumber).ToList());
                string prefix = "M" + DateTime.Now.ToString("yyyyMMdd");
                int index = 0;
                foreach (orderList order in orderLists)
                {
                    long orderId = order.id;
                    string guid = order.orderGUID;
                    string modelNumber = order.modelNumber;
                    orderList curOrder = db.orderLists.Where(x => x.id == orderId).First();
                    model curModel = db.models.Where(x => x.modelNumber == modelNumber).FirstOrDefault();
                    sourceData firstSour = db.sourceDatas.Where(x => x.orderGUID == guid).ToList().OrderBy(x => x.id).FirstOrDefault();
                    string manufactureNumber;
                    do
                    {
                        manufactureNumber = prefix + (++index).ToString("000");
                    }
                    while (numbers.Contains(manufactureNumber));
                    db.productionOrders.Add(new productionOrder()
                    {
                        manufactureNumber = manufactureNumber,
                        orderNumber = curOrder.orderNumber,
                        purchase = curOrder.purchase,
                        product = curOrder.product,
                        color = curOrder.color,
                        customerName = curOrder.customereName,
                        modelNumber = curOrder.modelNumber,
                        orderType = curOrder.orderType,
                        orderDate = curOrder.orderDate,
                        recvOrderDate = curOrder.recvOrderDate,
                        orderGUID = curOrder.orderGUID,
                        memory = curModel?.memory,
                        deliveryDate = firstSour?.demandDate,
                        productionOrderState = 1,
                        printNumbers = 0
                    });
                    curOrder.orderState = 1;
                    count++;
                }
                db.SaveChanges();
            }
            InitDataGridView1();
            MessageBox.Show(string.Format("共生成{0}張制造通知單!", count));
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
            this.buttonCreate.Text = "生成制造通知單(&C)";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new Point(12, 123);
            this.labelState.Name = "labelState";
            this.labelState.Text = "待生成制造通知單的訂單列表：";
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
            this.Name = "FormProductionOrderAutoCreated";
            this.Text = "制造通知單自動生成";
            this.Load += new EventHandler(this.FormProductionOrderAutoCreated_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
