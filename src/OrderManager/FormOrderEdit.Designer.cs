namespace ellanix.OrderManager
{
    partial class FormOrderEdit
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
            this.components = new System.ComponentModel.Container();
            this.checkBoxPaintFlags = new System.Windows.Forms.CheckBox();
            this.textBoxMaterialName = new System.Windows.Forms.TextBox();
            this.label1IsPaint = new System.Windows.Forms.Label();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelSearchListSate = new System.Windows.Forms.Label();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.labelOrderSizeListState = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.orderSizeEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemADD = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxOrderState = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxRecvOrderUserNumber = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxProduct = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxModelNumber = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerRecvOrderDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.maskedTextBoxPurchase = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.maskedTextBoxOrderNumber = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxCustomerName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.checkBoxOrderStateFlag = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.orderSizeEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxPaintFlags
            // 
            this.checkBoxPaintFlags.AutoSize = true;
            this.checkBoxPaintFlags.Location = new System.Drawing.Point(722, 187);
            this.checkBoxPaintFlags.Name = "checkBoxPaintFlags";
            this.checkBoxPaintFlags.Size = new System.Drawing.Size(72, 16);
            this.checkBoxPaintFlags.TabIndex = 16;
            this.checkBoxPaintFlags.Text = "是否印刷";
            this.checkBoxPaintFlags.UseVisualStyleBackColor = true;
            this.checkBoxPaintFlags.CheckedChanged += new System.EventHandler(this.checkBoxPaintFlags_CheckedChanged);
            // 
            // textBoxMaterialName
            // 
            this.textBoxMaterialName.Location = new System.Drawing.Point(565, 156);
            this.textBoxMaterialName.Name = "textBoxMaterialName";
            this.textBoxMaterialName.Size = new System.Drawing.Size(413, 21);
            this.textBoxMaterialName.TabIndex = 14;
            // 
            // label1IsPaint
            // 
            this.label1IsPaint.AutoSize = true;
            this.label1IsPaint.Location = new System.Drawing.Point(494, 160);
            this.label1IsPaint.Name = "label1IsPaint";
            this.label1IsPaint.Size = new System.Drawing.Size(65, 12);
            this.label1IsPaint.TabIndex = 56;
            this.label1IsPaint.Text = "印刷說明：";
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(711, 215);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(82, 54);
            this.buttonModify.TabIndex = 19;
            this.buttonModify.Text = "修改(&M)";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(618, 215);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(82, 54);
            this.buttonSave.TabIndex = 18;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSave_KeyDown);
            // 
            // labelSearchListSate
            // 
            this.labelSearchListSate.AutoSize = true;
            this.labelSearchListSate.Location = new System.Drawing.Point(12, 111);
            this.labelSearchListSate.Name = "labelSearchListSate";
            this.labelSearchListSate.Size = new System.Drawing.Size(53, 12);
            this.labelSearchListSate.TabIndex = 55;
            this.labelSearchListSate.Text = "訂單列表";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(3, 129);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(477, 598);
            this.dataGridView2.TabIndex = 4;
            this.dataGridView2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            // 
            // labelOrderSizeListState
            // 
            this.labelOrderSizeListState.AutoSize = true;
            this.labelOrderSizeListState.Location = new System.Drawing.Point(502, 272);
            this.labelOrderSizeListState.Name = "labelOrderSizeListState";
            this.labelOrderSizeListState.Size = new System.Drawing.Size(77, 12);
            this.labelOrderSizeListState.TabIndex = 53;
            this.labelOrderSizeListState.Text = "訂單段號明細";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.orderSizeEdit;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(492, 287);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(494, 440);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // orderSizeEdit
            // 
            this.orderSizeEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemADD});
            this.orderSizeEdit.Name = "orderSizeEdit";
            this.orderSizeEdit.Size = new System.Drawing.Size(101, 26);
            this.orderSizeEdit.Text = "段號編輯";
            this.orderSizeEdit.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.orderSizeEdit_ItemClicked);
            // 
            // toolStripMenuItemADD
            // 
            this.toolStripMenuItemADD.Name = "toolStripMenuItemADD";
            this.toolStripMenuItemADD.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemADD.Text = "添加";
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxColor.FormattingEnabled = true;
            this.comboBoxColor.ItemHeight = 12;
            this.comboBoxColor.Location = new System.Drawing.Point(793, 101);
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new System.Drawing.Size(185, 20);
            this.comboBoxColor.TabIndex = 12;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(746, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 52;
            this.label10.Text = "顏色：";
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.FormattingEnabled = true;
            this.comboBoxOrderType.Location = new System.Drawing.Point(793, 71);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(185, 20);
            this.comboBoxOrderType.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(722, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 51;
            this.label9.Text = "訂單類型：";
            // 
            // comboBoxOrderState
            // 
            this.comboBoxOrderState.FormattingEnabled = true;
            this.comboBoxOrderState.ItemHeight = 12;
            this.comboBoxOrderState.Location = new System.Drawing.Point(565, 185);
            this.comboBoxOrderState.Name = "comboBoxOrderState";
            this.comboBoxOrderState.Size = new System.Drawing.Size(67, 20);
            this.comboBoxOrderState.TabIndex = 14;
            this.comboBoxOrderState.SelectedValueChanged += new System.EventHandler(this.comboBoxOrderState_SelectedValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(494, 189);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "訂單狀態：";
            // 
            // comboBoxRecvOrderUserNumber
            // 
            this.comboBoxRecvOrderUserNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxRecvOrderUserNumber.FormattingEnabled = true;
            this.comboBoxRecvOrderUserNumber.Location = new System.Drawing.Point(793, 47);
            this.comboBoxRecvOrderUserNumber.Name = "comboBoxRecvOrderUserNumber";
            this.comboBoxRecvOrderUserNumber.Size = new System.Drawing.Size(185, 20);
            this.comboBoxRecvOrderUserNumber.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(722, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 45;
            this.label7.Text = "接單人員：";
            // 
            // textBoxProduct
            // 
            this.textBoxProduct.Location = new System.Drawing.Point(565, 129);
            this.textBoxProduct.Name = "textBoxProduct";
            this.textBoxProduct.Size = new System.Drawing.Size(413, 21);
            this.textBoxProduct.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(494, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 43;
            this.label6.Text = "產品名稱：";
            // 
            // comboBoxModelNumber
            // 
            this.comboBoxModelNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxModelNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboBoxModelNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.comboBoxModelNumber.FormattingEnabled = true;
            this.comboBoxModelNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxModelNumber.Location = new System.Drawing.Point(565, 101);
            this.comboBoxModelNumber.Name = "comboBoxModelNumber";
            this.comboBoxModelNumber.Size = new System.Drawing.Size(133, 20);
            this.comboBoxModelNumber.TabIndex = 11;
            this.comboBoxModelNumber.Leave += new System.EventHandler(this.comboBoxModelNumber_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(494, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 39;
            this.label5.Text = "模具代碼：";
            // 
            // dateTimePickerRecvOrderDate
            // 
            this.dateTimePickerRecvOrderDate.Location = new System.Drawing.Point(793, 17);
            this.dateTimePickerRecvOrderDate.Name = "dateTimePickerRecvOrderDate";
            this.dateTimePickerRecvOrderDate.Size = new System.Drawing.Size(185, 21);
            this.dateTimePickerRecvOrderDate.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(722, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 37;
            this.label4.Text = "訂單日期：";
            // 
            // maskedTextBoxPurchase
            // 
            this.maskedTextBoxPurchase.Location = new System.Drawing.Point(565, 47);
            this.maskedTextBoxPurchase.Name = "maskedTextBoxPurchase";
            this.maskedTextBoxPurchase.Size = new System.Drawing.Size(133, 21);
            this.maskedTextBoxPurchase.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(494, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 33;
            this.label3.Text = "訂購單號：";
            // 
            // maskedTextBoxOrderNumber
            // 
            this.maskedTextBoxOrderNumber.Location = new System.Drawing.Point(565, 17);
            this.maskedTextBoxOrderNumber.Name = "maskedTextBoxOrderNumber";
            this.maskedTextBoxOrderNumber.Size = new System.Drawing.Size(133, 21);
            this.maskedTextBoxOrderNumber.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(494, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 30;
            this.label2.Text = "訂單號碼：";
            // 
            // comboBoxCustomerName
            // 
            this.comboBoxCustomerName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxCustomerName.FormattingEnabled = true;
            this.comboBoxCustomerName.Location = new System.Drawing.Point(565, 71);
            this.comboBoxCustomerName.Name = "comboBoxCustomerName";
            this.comboBoxCustomerName.Size = new System.Drawing.Size(133, 20);
            this.comboBoxCustomerName.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(518, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 28;
            this.label1.Text = "客戶：";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(897, 215);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(82, 54);
            this.buttonDelete.TabIndex = 21;
            this.buttonDelete.Text = "刪除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(23, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 58;
            this.label11.Text = "訂單號碼：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(22, 35);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 60;
            this.label12.Text = "訂購單號：";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(278, 23);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(82, 25);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = "查找(&F)";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            this.buttonSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSearch_KeyDown);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Location = new System.Drawing.Point(93, 26);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(179, 21);
            this.textBoxSearch.TabIndex = 1;
            this.textBoxSearch.Text = "%%";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(804, 215);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(82, 54);
            this.buttonClear.TabIndex = 20;
            this.buttonClear.Text = "清除(&C)";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // checkBoxOrderStateFlag
            // 
            this.checkBoxOrderStateFlag.AutoSize = true;
            this.checkBoxOrderStateFlag.Location = new System.Drawing.Point(278, 75);
            this.checkBoxOrderStateFlag.Name = "checkBoxOrderStateFlag";
            this.checkBoxOrderStateFlag.Size = new System.Drawing.Size(132, 16);
            this.checkBoxOrderStateFlag.TabIndex = 3;
            this.checkBoxOrderStateFlag.Text = "包含已處理過的訂單";
            this.checkBoxOrderStateFlag.UseVisualStyleBackColor = true;
            // 
            // FormOrderEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 800);
            this.Controls.Add(this.checkBoxOrderStateFlag);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.checkBoxPaintFlags);
            this.Controls.Add(this.textBoxMaterialName);
            this.Controls.Add(this.label1IsPaint);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelSearchListSate);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.labelOrderSizeListState);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.comboBoxColor);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBoxOrderType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboBoxOrderState);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxRecvOrderUserNumber);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxProduct);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxModelNumber);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dateTimePickerRecvOrderDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.maskedTextBoxPurchase);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.maskedTextBoxOrderNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxCustomerName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormOrderEdit";
            this.Text = "訂單編輯操作";
            this.Load += new System.EventHandler(this.FormOrderEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.orderSizeEdit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkBoxPaintFlags;
        private System.Windows.Forms.TextBox textBoxMaterialName;
        private System.Windows.Forms.Label label1IsPaint;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelSearchListSate;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label labelOrderSizeListState;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboBoxColor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxOrderType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxOrderState;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxRecvOrderUserNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxProduct;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxModelNumber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateTimePickerRecvOrderDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxPurchase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxOrderNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxCustomerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.ContextMenuStrip orderSizeEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemADD;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.CheckBox checkBoxOrderStateFlag;
    }
}
