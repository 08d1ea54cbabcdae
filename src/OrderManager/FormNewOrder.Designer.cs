namespace ellanix.OrderManager
{
    partial class FormNewOrder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewOrder));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCustomerName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.maskedTextBoxOrderNumber = new System.Windows.Forms.MaskedTextBox();
            this.maskedTextBoxPurchase = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerRecvOrderDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxModelNumber = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxProduct = new System.Windows.Forms.TextBox();
            this.comboBoxRecvOrderUserNumber = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxOrderState = new System.Windows.Forms.ComboBox();
            this.comboBoxOrderType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.labelOrderSizeListState = new System.Windows.Forms.Label();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.labelNewListSate = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label1IsPaint = new System.Windows.Forms.Label();
            this.textBoxMaterialName = new System.Windows.Forms.TextBox();
            this.checkBoxPaintFlags = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(260, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "客戶：";
            // 
            // comboBoxCustomerName
            // 
            this.comboBoxCustomerName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxCustomerName.FormattingEnabled = true;
            this.comboBoxCustomerName.Location = new System.Drawing.Point(307, 24);
            this.comboBoxCustomerName.Name = "comboBoxCustomerName";
            this.comboBoxCustomerName.Size = new System.Drawing.Size(121, 20);
            this.comboBoxCustomerName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "訂單號碼：";
            // 
            // maskedTextBoxOrderNumber
            // 
            this.maskedTextBoxOrderNumber.Location = new System.Drawing.Point(108, 68);
            this.maskedTextBoxOrderNumber.Name = "maskedTextBoxOrderNumber";
            this.maskedTextBoxOrderNumber.Size = new System.Drawing.Size(157, 21);
            this.maskedTextBoxOrderNumber.TabIndex = 5;
            // 
            // maskedTextBoxPurchase
            // 
            this.maskedTextBoxPurchase.Location = new System.Drawing.Point(388, 68);
            this.maskedTextBoxPurchase.Name = "maskedTextBoxPurchase";
            this.maskedTextBoxPurchase.Size = new System.Drawing.Size(133, 21);
            this.maskedTextBoxPurchase.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(329, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "訂購單號：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(704, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "訂單日期：";
            // 
            // dateTimePickerRecvOrderDate
            // 
            this.dateTimePickerRecvOrderDate.Location = new System.Drawing.Point(785, 22);
            this.dateTimePickerRecvOrderDate.Name = "dateTimePickerRecvOrderDate";
            this.dateTimePickerRecvOrderDate.Size = new System.Drawing.Size(200, 21);
            this.dateTimePickerRecvOrderDate.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "模具代碼：";
            // 
            // comboBoxModelNumber
            // 
            this.comboBoxModelNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxModelNumber.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.comboBoxModelNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.comboBoxModelNumber.FormattingEnabled = true;
            this.comboBoxModelNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxModelNumber.Location = new System.Drawing.Point(108, 114);
            this.comboBoxModelNumber.Name = "comboBoxModelNumber";
            this.comboBoxModelNumber.Size = new System.Drawing.Size(121, 20);
            this.comboBoxModelNumber.TabIndex = 9;
            this.comboBoxModelNumber.Leave += new System.EventHandler(this.comboBoxModelNumber_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(269, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "產品名稱：";
            // 
            // textBoxProduct
            // 
            this.textBoxProduct.Location = new System.Drawing.Point(338, 113);
            this.textBoxProduct.Name = "textBoxProduct";
            this.textBoxProduct.Size = new System.Drawing.Size(647, 21);
            this.textBoxProduct.TabIndex = 10;
            // 
            // comboBoxRecvOrderUserNumber
            // 
            this.comboBoxRecvOrderUserNumber.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxRecvOrderUserNumber.FormattingEnabled = true;
            this.comboBoxRecvOrderUserNumber.ItemHeight = 12;
            this.comboBoxRecvOrderUserNumber.Location = new System.Drawing.Point(108, 25);
            this.comboBoxRecvOrderUserNumber.Name = "comboBoxRecvOrderUserNumber";
            this.comboBoxRecvOrderUserNumber.Size = new System.Drawing.Size(121, 20);
            this.comboBoxRecvOrderUserNumber.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(40, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "接單人員：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(621, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "訂單狀態：";
            // 
            // comboBoxOrderState
            // 
            this.comboBoxOrderState.FormattingEnabled = true;
            this.comboBoxOrderState.Location = new System.Drawing.Point(684, 68);
            this.comboBoxOrderState.Name = "comboBoxOrderState";
            this.comboBoxOrderState.Size = new System.Drawing.Size(67, 20);
            this.comboBoxOrderState.TabIndex = 7;
            // 
            // comboBoxOrderType
            // 
            this.comboBoxOrderType.FormattingEnabled = true;
            this.comboBoxOrderType.Location = new System.Drawing.Point(534, 24);
            this.comboBoxOrderType.Name = "comboBoxOrderType";
            this.comboBoxOrderType.Size = new System.Drawing.Size(89, 20);
            this.comboBoxOrderType.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(471, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "訂單類型：";
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxColor.FormattingEnabled = true;
            this.comboBoxColor.ItemHeight = 12;
            this.comboBoxColor.Location = new System.Drawing.Point(108, 158);
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new System.Drawing.Size(121, 20);
            this.comboBoxColor.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(60, 163);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 18;
            this.label10.Text = "顏色：";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(12, 243);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(543, 474);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // labelOrderSizeListState
            // 
            this.labelOrderSizeListState.AutoSize = true;
            this.labelOrderSizeListState.Location = new System.Drawing.Point(12, 218);
            this.labelOrderSizeListState.Name = "labelOrderSizeListState";
            this.labelOrderSizeListState.Size = new System.Drawing.Size(77, 12);
            this.labelOrderSizeListState.TabIndex = 21;
            this.labelOrderSizeListState.Text = "訂單段號明細";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(601, 243);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(395, 474);
            this.dataGridView2.TabIndex = 14;
            // 
            // labelNewListSate
            // 
            this.labelNewListSate.AutoSize = true;
            this.labelNewListSate.Location = new System.Drawing.Point(895, 218);
            this.labelNewListSate.Name = "labelNewListSate";
            this.labelNewListSate.Size = new System.Drawing.Size(101, 12);
            this.labelNewListSate.TabIndex = 23;
            this.labelNewListSate.Text = "本次新增訂單列表";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(605, 192);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(118, 38);
            this.buttonSave.TabIndex = 15;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSave_KeyDown);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(751, 192);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(118, 38);
            this.buttonClear.TabIndex = 16;
            this.buttonClear.Text = "清除(&C)";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // label1IsPaint
            // 
            this.label1IsPaint.AutoSize = true;
            this.label1IsPaint.Location = new System.Drawing.Point(267, 161);
            this.label1IsPaint.Name = "label1IsPaint";
            this.label1IsPaint.Size = new System.Drawing.Size(65, 12);
            this.label1IsPaint.TabIndex = 27;
            this.label1IsPaint.Text = "印刷說明：";
            // 
            // textBoxMaterialName
            // 
            this.textBoxMaterialName.Location = new System.Drawing.Point(338, 154);
            this.textBoxMaterialName.Name = "textBoxMaterialName";
            this.textBoxMaterialName.Size = new System.Drawing.Size(647, 21);
            this.textBoxMaterialName.TabIndex = 12;
            // 
            // checkBoxPaintFlags
            // 
            this.checkBoxPaintFlags.AutoSize = true;
            this.checkBoxPaintFlags.Location = new System.Drawing.Point(815, 68);
            this.checkBoxPaintFlags.Name = "checkBoxPaintFlags";
            this.checkBoxPaintFlags.Size = new System.Drawing.Size(72, 16);
            this.checkBoxPaintFlags.TabIndex = 8;
            this.checkBoxPaintFlags.Text = "是否印刷";
            this.checkBoxPaintFlags.UseVisualStyleBackColor = true;
            this.checkBoxPaintFlags.CheckedChanged += new System.EventHandler(this.checkBoxPaintFlags_CheckedChanged);
            // 
            // FormNewOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.checkBoxPaintFlags);
            this.Controls.Add(this.textBoxMaterialName);
            this.Controls.Add(this.label1IsPaint);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelNewListSate);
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormNewOrder";
            this.Text = "建立新訂單";
            this.Load += new System.EventHandler(this.FormNewOrder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxCustomerName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxOrderNumber;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxPurchase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dateTimePickerRecvOrderDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxModelNumber;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxProduct;
        private System.Windows.Forms.ComboBox comboBoxRecvOrderUserNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxOrderState;
        private System.Windows.Forms.ComboBox comboBoxOrderType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxColor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelOrderSizeListState;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label labelNewListSate;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label1IsPaint;
        private System.Windows.Forms.TextBox textBoxMaterialName;
        private System.Windows.Forms.CheckBox checkBoxPaintFlags;
    }
}
