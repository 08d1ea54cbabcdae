namespace ellanix.OrderManager
{
    partial class FormErrorOrder
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("塑合模具列表");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErrorOrder));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelErrorList = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.labelModelList = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSingle = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(283, 86);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(681, 637);
            this.dataGridView1.TabIndex = 2;
            // 
            // labelErrorList
            // 
            this.labelErrorList.AutoSize = true;
            this.labelErrorList.Location = new System.Drawing.Point(281, 68);
            this.labelErrorList.Name = "labelErrorList";
            this.labelErrorList.Size = new System.Drawing.Size(281, 12);
            this.labelErrorList.TabIndex = 1;
            this.labelErrorList.Text = "無法自動識別的訂單列表：（選擇一個錯誤的訂單）";
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(3, 86);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "models";
            treeNode1.Text = "塑合模具列表";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView1.Size = new System.Drawing.Size(274, 637);
            this.treeView1.TabIndex = 1;
            // 
            // labelModelList
            // 
            this.labelModelList.AutoSize = true;
            this.labelModelList.Location = new System.Drawing.Point(3, 68);
            this.labelModelList.Name = "labelModelList";
            this.labelModelList.Size = new System.Drawing.Size(197, 12);
            this.labelModelList.TabIndex = 3;
            this.labelModelList.Text = "模具列表(在這兒指定一個模具編碼)";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(854, 8);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(110, 50);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "批量匹配處理";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 5;
            // 
            // buttonSingle
            // 
            this.buttonSingle.Location = new System.Drawing.Point(749, 8);
            this.buttonSingle.Name = "buttonSingle";
            this.buttonSingle.Size = new System.Drawing.Size(99, 50);
            this.buttonSingle.TabIndex = 3;
            this.buttonSingle.Text = "單條匹配處理";
            this.buttonSingle.UseVisualStyleBackColor = true;
            this.buttonSingle.Click += new System.EventHandler(this.buttonSingle_Click);
            // 
            // FormErrorOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.buttonSingle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelModelList);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.labelErrorList);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormErrorOrder";
            this.Text = "導入異常處理";
            this.Load += new System.EventHandler(this.FormErrorOrder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelErrorList;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label labelModelList;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSingle;
    }
}
