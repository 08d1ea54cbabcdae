namespace ellanix.ProductionOrder
{
    partial class FormMaterialQuery
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaterialQuery));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCol1 = new System.Windows.Forms.ComboBox();
            this.comboBoxOprater1 = new System.Windows.Forms.ComboBox();
            this.textBoxCol1 = new System.Windows.Forms.TextBox();
            this.buttonSerach = new System.Windows.Forms.Button();
            this.radioButtonAnd = new System.Windows.Forms.RadioButton();
            this.radioButtonOr = new System.Windows.Forms.RadioButton();
            this.textBoxCol2 = new System.Windows.Forms.TextBox();
            this.comboBoxOprater2 = new System.Windows.Forms.ComboBox();
            this.comboBoxCol2 = new System.Windows.Forms.ComboBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.checkBoxGroupFlag = new System.Windows.Forms.CheckBox();
            this.comboBoxGroupLists = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonExportData = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "條件";
            // 
            // comboBoxCol1
            // 
            this.comboBoxCol1.FormattingEnabled = true;
            this.comboBoxCol1.Location = new System.Drawing.Point(88, 26);
            this.comboBoxCol1.Name = "comboBoxCol1";
            this.comboBoxCol1.Size = new System.Drawing.Size(121, 20);
            this.comboBoxCol1.TabIndex = 1;
            this.comboBoxCol1.Enter += new System.EventHandler(this.comboBoxCol1_Enter);
            // 
            // comboBoxOprater1
            // 
            this.comboBoxOprater1.FormattingEnabled = true;
            this.comboBoxOprater1.Location = new System.Drawing.Point(226, 26);
            this.comboBoxOprater1.Name = "comboBoxOprater1";
            this.comboBoxOprater1.Size = new System.Drawing.Size(83, 20);
            this.comboBoxOprater1.TabIndex = 2;
            // 
            // textBoxCol1
            // 
            this.textBoxCol1.Location = new System.Drawing.Point(336, 26);
            this.textBoxCol1.Name = "textBoxCol1";
            this.textBoxCol1.Size = new System.Drawing.Size(100, 21);
            this.textBoxCol1.TabIndex = 3;
            this.textBoxCol1.Leave += new System.EventHandler(this.textBoxCol1_Leave);
            // 
            // buttonSerach
            // 
            this.buttonSerach.Location = new System.Drawing.Point(482, 45);
            this.buttonSerach.Name = "buttonSerach";
            this.buttonSerach.Size = new System.Drawing.Size(75, 48);
            this.buttonSerach.TabIndex = 9;
            this.buttonSerach.Text = "查詢";
            this.buttonSerach.UseVisualStyleBackColor = true;
            this.buttonSerach.Click += new System.EventHandler(this.buttonSerach_Click);
            // 
            // radioButtonAnd
            // 
            this.radioButtonAnd.AutoSize = true;
            this.radioButtonAnd.Location = new System.Drawing.Point(226, 61);
            this.radioButtonAnd.Name = "radioButtonAnd";
            this.radioButtonAnd.Size = new System.Drawing.Size(35, 16);
            this.radioButtonAnd.TabIndex = 4;
            this.radioButtonAnd.TabStop = true;
            this.radioButtonAnd.Text = "和";
            this.radioButtonAnd.UseVisualStyleBackColor = true;
            // 
            // radioButtonOr
            // 
            this.radioButtonOr.AutoSize = true;
            this.radioButtonOr.Location = new System.Drawing.Point(294, 61);
            this.radioButtonOr.Name = "radioButtonOr";
            this.radioButtonOr.Size = new System.Drawing.Size(35, 16);
            this.radioButtonOr.TabIndex = 5;
            this.radioButtonOr.TabStop = true;
            this.radioButtonOr.Text = "或";
            this.radioButtonOr.UseVisualStyleBackColor = true;
            // 
            // textBoxCol2
            // 
            this.textBoxCol2.Location = new System.Drawing.Point(336, 86);
            this.textBoxCol2.Name = "textBoxCol2";
            this.textBoxCol2.Size = new System.Drawing.Size(100, 21);
            this.textBoxCol2.TabIndex = 8;
            this.textBoxCol2.Leave += new System.EventHandler(this.textBoxCol2_Leave);
            // 
            // comboBoxOprater2
            // 
            this.comboBoxOprater2.FormattingEnabled = true;
            this.comboBoxOprater2.Location = new System.Drawing.Point(226, 86);
            this.comboBoxOprater2.Name = "comboBoxOprater2";
            this.comboBoxOprater2.Size = new System.Drawing.Size(83, 20);
            this.comboBoxOprater2.TabIndex = 7;
            // 
            // comboBoxCol2
            // 
            this.comboBoxCol2.FormattingEnabled = true;
            this.comboBoxCol2.Location = new System.Drawing.Point(88, 86);
            this.comboBoxCol2.Name = "comboBoxCol2";
            this.comboBoxCol2.Size = new System.Drawing.Size(121, 20);
            this.comboBoxCol2.TabIndex = 6;
            this.comboBoxCol2.Enter += new System.EventHandler(this.comboBoxCol2_Enter);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(579, 45);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 48);
            this.buttonClear.TabIndex = 10;
            this.buttonClear.Text = "清除條件";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // checkBoxGroupFlag
            // 
            this.checkBoxGroupFlag.AutoSize = true;
            this.checkBoxGroupFlag.Location = new System.Drawing.Point(724, 61);
            this.checkBoxGroupFlag.Name = "checkBoxGroupFlag";
            this.checkBoxGroupFlag.Size = new System.Drawing.Size(72, 16);
            this.checkBoxGroupFlag.TabIndex = 11;
            this.checkBoxGroupFlag.Text = "分組匯總";
            this.checkBoxGroupFlag.UseVisualStyleBackColor = true;
            this.checkBoxGroupFlag.CheckedChanged += new System.EventHandler(this.checkBoxGroupFlag_CheckedChanged);
            // 
            // comboBoxGroupLists
            // 
            this.comboBoxGroupLists.FormattingEnabled = true;
            this.comboBoxGroupLists.Location = new System.Drawing.Point(802, 57);
            this.comboBoxGroupLists.Name = "comboBoxGroupLists";
            this.comboBoxGroupLists.Size = new System.Drawing.Size(121, 20);
            this.comboBoxGroupLists.TabIndex = 12;
            this.comboBoxGroupLists.SelectedValueChanged += new System.EventHandler(this.comboBoxGroupLists_SelectedValueChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(4, 176);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(992, 541);
            this.dataGridView1.TabIndex = 13;
            // 
            // buttonExportData
            // 
            this.buttonExportData.Location = new System.Drawing.Point(857, 147);
            this.buttonExportData.Name = "buttonExportData";
            this.buttonExportData.Size = new System.Drawing.Size(98, 23);
            this.buttonExportData.TabIndex = 14;
            this.buttonExportData.Text = "導出列表數據";
            this.buttonExportData.UseVisualStyleBackColor = true;
            this.buttonExportData.Click += new System.EventHandler(this.buttonExportData_Click);
            // 
            // FormMaterialQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.buttonExportData);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.comboBoxGroupLists);
            this.Controls.Add(this.checkBoxGroupFlag);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxCol2);
            this.Controls.Add(this.comboBoxOprater2);
            this.Controls.Add(this.comboBoxCol2);
            this.Controls.Add(this.radioButtonOr);
            this.Controls.Add(this.radioButtonAnd);
            this.Controls.Add(this.buttonSerach);
            this.Controls.Add(this.textBoxCol1);
            this.Controls.Add(this.comboBoxOprater1);
            this.Controls.Add(this.comboBoxCol1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMaterialQuery";
            this.Text = "制單原材料查詢";
            this.Load += new System.EventHandler(this.FormMaterialQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxCol1;
        private System.Windows.Forms.ComboBox comboBoxOprater1;
        private System.Windows.Forms.TextBox textBoxCol1;
        private System.Windows.Forms.Button buttonSerach;
        private System.Windows.Forms.RadioButton radioButtonAnd;
        private System.Windows.Forms.RadioButton radioButtonOr;
        private System.Windows.Forms.TextBox textBoxCol2;
        private System.Windows.Forms.ComboBox comboBoxOprater2;
        private System.Windows.Forms.ComboBox comboBoxCol2;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.CheckBox checkBoxGroupFlag;
        private System.Windows.Forms.ComboBox comboBoxGroupLists;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonExportData;
    }
}
