namespace ellanix.deliveryManager
{
    partial class FormPrintDelivery
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox checkBoxPrinted;
        private System.Windows.Forms.Button buttonPrintAll;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSearchOrderNumberStr;
        private System.Windows.Forms.DataGridView dataGridView1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private DataSet1 dataSet11;
        private System.Windows.Forms.Button buttonPrintCur;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintDelivery));
            this.checkBoxPrinted = new System.Windows.Forms.CheckBox();
            this.buttonPrintAll = new System.Windows.Forms.Button();
            this.labelState = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSearchOrderNumberStr = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.dataSet11 = new ellanix.deliveryManager.DataSet1();
            this.buttonPrintCur = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet11)).BeginInit();
            this.SuspendLayout();
            //
            // checkBoxPrinted
            //
            this.checkBoxPrinted.AutoSize = true;
            this.checkBoxPrinted.Location = new System.Drawing.Point(271, 68);
            this.checkBoxPrinted.Name = "checkBoxPrinted";
            this.checkBoxPrinted.Size = new System.Drawing.Size(144, 16);
            this.checkBoxPrinted.TabIndex = 6;
            this.checkBoxPrinted.Text = "包含已打印過的出貨單";
            this.checkBoxPrinted.UseVisualStyleBackColor = true;
            this.checkBoxPrinted.CheckedChanged += new System.EventHandler(this.checkBoxPrinted_CheckedChanged);
            //
            // buttonPrintAll
            //
            this.buttonPrintAll.Location = new System.Drawing.Point(461, 14);
            this.buttonPrintAll.Name = "buttonPrintAll";
            this.buttonPrintAll.Size = new System.Drawing.Size(75, 23);
            this.buttonPrintAll.TabIndex = 4;
            this.buttonPrintAll.Text = "打印全部";
            this.buttonPrintAll.UseVisualStyleBackColor = true;
            this.buttonPrintAll.Click += new System.EventHandler(this.buttonPrintAll_Click);
            //
            // labelState
            //
            this.labelState.AutoSize = true;
            this.labelState.Location = new System.Drawing.Point(11, 73);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(77, 12);
            this.labelState.TabIndex = 24;
            this.labelState.Text = "待打印列表：";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 23;
            this.label1.Text = "訂單號碼：";
            //
            // buttonClear
            //
            this.buttonClear.Location = new System.Drawing.Point(326, 14);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "清除內容";
            this.buttonClear.UseVisualStyleBackColor = true;
            //
            // buttonSearch
            //
            this.buttonSearch.Location = new System.Drawing.Point(202, 15);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = "查找(&S)";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            this.buttonSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSearch_KeyDown);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "出貨單號碼：";
            //
            // textBoxSearchOrderNumberStr
            //
            this.textBoxSearchOrderNumberStr.Location = new System.Drawing.Point(80, 16);
            this.textBoxSearchOrderNumberStr.Name = "textBoxSearchOrderNumberStr";
            this.textBoxSearchOrderNumberStr.Size = new System.Drawing.Size(100, 21);
            this.textBoxSearchOrderNumberStr.TabIndex = 1;
            this.textBoxSearchOrderNumberStr.Text = "%%";
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(-1, 91);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(308, 623);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            //
            // reportViewer1
            //
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "";
            this.reportViewer1.LocalReport.ReportPath = "ReportProductionOrder.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(313, 91);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            this.reportViewer1.Size = new System.Drawing.Size(696, 623);
            this.reportViewer1.TabIndex = 7;
            //
            // printDocument1
            //
            this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            //
            // dataSet11
            //
            this.dataSet11.DataSetName = "DataSet1";
            this.dataSet11.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // buttonPrintCur
            //
            this.buttonPrintCur.Location = new System.Drawing.Point(562, 14);
            this.buttonPrintCur.Name = "buttonPrintCur";
            this.buttonPrintCur.Size = new System.Drawing.Size(75, 23);
            this.buttonPrintCur.TabIndex = 5;
            this.buttonPrintCur.Text = "打印当前页";
            this.buttonPrintCur.UseVisualStyleBackColor = true;
            this.buttonPrintCur.Click += new System.EventHandler(this.buttonPrintCur_Click);
            //
            // FormPrintDelivery
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 729);
            this.Controls.Add(this.buttonPrintCur);
            this.Controls.Add(this.checkBoxPrinted);
            this.Controls.Add(this.buttonPrintAll);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxSearchOrderNumberStr);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPrintDelivery";
            this.Text = "出貨單打印";
            this.Load += new System.EventHandler(this.FormPrintDelivery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet11)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
