namespace ellanix
{
    partial class ModelSearchForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelSearchForm));
            this.ModeldataGridView = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.Col1comboBox = new System.Windows.Forms.ComboBox();
            this.Oprater1comboBox = new System.Windows.Forms.ComboBox();
            this.Col1textBox = new System.Windows.Forms.TextBox();
            this.AndradioButton = new System.Windows.Forms.RadioButton();
            this.OrradioButton = new System.Windows.Forms.RadioButton();
            this.Col2textBox = new System.Windows.Forms.TextBox();
            this.Oprater2comboBox = new System.Windows.Forms.ComboBox();
            this.Col2comboBox = new System.Windows.Forms.ComboBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.Clearbutton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ModeldataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ModeldataGridView
            // 
            this.ModeldataGridView.AllowUserToAddRows = false;
            this.ModeldataGridView.AllowUserToDeleteRows = false;
            this.ModeldataGridView.AllowUserToOrderColumns = true;
            this.ModeldataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ModeldataGridView.Location = new System.Drawing.Point(24, 187);
            this.ModeldataGridView.Name = "ModeldataGridView";
            this.ModeldataGridView.ReadOnly = true;
            this.ModeldataGridView.RowTemplate.Height = 23;
            this.ModeldataGridView.Size = new System.Drawing.Size(733, 362);
            this.ModeldataGridView.TabIndex = 11;
            this.ModeldataGridView.DoubleClick += new System.EventHandler(this.ModeldataGridView_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "模具列表：";
            // 
            // Col1comboBox
            // 
            this.Col1comboBox.FormattingEnabled = true;
            this.Col1comboBox.Location = new System.Drawing.Point(173, 27);
            this.Col1comboBox.Name = "Col1comboBox";
            this.Col1comboBox.Size = new System.Drawing.Size(121, 20);
            this.Col1comboBox.TabIndex = 1;
            // 
            // Oprater1comboBox
            // 
            this.Oprater1comboBox.FormattingEnabled = true;
            this.Oprater1comboBox.Location = new System.Drawing.Point(319, 27);
            this.Oprater1comboBox.Name = "Oprater1comboBox";
            this.Oprater1comboBox.Size = new System.Drawing.Size(101, 20);
            this.Oprater1comboBox.TabIndex = 2;
            // 
            // Col1textBox
            // 
            this.Col1textBox.Location = new System.Drawing.Point(443, 25);
            this.Col1textBox.Name = "Col1textBox";
            this.Col1textBox.Size = new System.Drawing.Size(100, 21);
            this.Col1textBox.TabIndex = 3;
            // 
            // AndradioButton
            // 
            this.AndradioButton.AutoSize = true;
            this.AndradioButton.Location = new System.Drawing.Point(319, 67);
            this.AndradioButton.Name = "AndradioButton";
            this.AndradioButton.Size = new System.Drawing.Size(35, 16);
            this.AndradioButton.TabIndex = 4;
            this.AndradioButton.TabStop = true;
            this.AndradioButton.Text = "和";
            this.AndradioButton.UseVisualStyleBackColor = true;
            // 
            // OrradioButton
            // 
            this.OrradioButton.AutoSize = true;
            this.OrradioButton.Location = new System.Drawing.Point(385, 67);
            this.OrradioButton.Name = "OrradioButton";
            this.OrradioButton.Size = new System.Drawing.Size(35, 16);
            this.OrradioButton.TabIndex = 5;
            this.OrradioButton.TabStop = true;
            this.OrradioButton.Text = "或";
            this.OrradioButton.UseVisualStyleBackColor = true;
            // 
            // Col2textBox
            // 
            this.Col2textBox.Location = new System.Drawing.Point(443, 93);
            this.Col2textBox.Name = "Col2textBox";
            this.Col2textBox.Size = new System.Drawing.Size(100, 21);
            this.Col2textBox.TabIndex = 8;
            // 
            // Oprater2comboBox
            // 
            this.Oprater2comboBox.FormattingEnabled = true;
            this.Oprater2comboBox.ItemHeight = 12;
            this.Oprater2comboBox.Location = new System.Drawing.Point(319, 95);
            this.Oprater2comboBox.Name = "Oprater2comboBox";
            this.Oprater2comboBox.Size = new System.Drawing.Size(101, 20);
            this.Oprater2comboBox.TabIndex = 8;
            // 
            // Col2comboBox
            // 
            this.Col2comboBox.FormattingEnabled = true;
            this.Col2comboBox.ItemHeight = 12;
            this.Col2comboBox.Location = new System.Drawing.Point(173, 95);
            this.Col2comboBox.Name = "Col2comboBox";
            this.Col2comboBox.Size = new System.Drawing.Size(121, 20);
            this.Col2comboBox.TabIndex = 7;
            this.Col2comboBox.Enter += new System.EventHandler(this.Col2comboBox_Enter);
            // 
            // OKbutton
            // 
            this.OKbutton.Location = new System.Drawing.Point(614, 59);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 23);
            this.OKbutton.TabIndex = 9;
            this.OKbutton.Text = "查詢";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            this.OKbutton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OKbutton_KeyDown);
            // 
            // Clearbutton
            // 
            this.Clearbutton.Location = new System.Drawing.Point(614, 91);
            this.Clearbutton.Name = "Clearbutton";
            this.Clearbutton.Size = new System.Drawing.Size(75, 23);
            this.Clearbutton.TabIndex = 10;
            this.Clearbutton.Text = "清除條件";
            this.Clearbutton.UseVisualStyleBackColor = true;
            this.Clearbutton.Click += new System.EventHandler(this.Clearbutton_Click);
            // 
            // ModelSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.Clearbutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.Col2textBox);
            this.Controls.Add(this.Oprater2comboBox);
            this.Controls.Add(this.Col2comboBox);
            this.Controls.Add(this.OrradioButton);
            this.Controls.Add(this.AndradioButton);
            this.Controls.Add(this.Col1textBox);
            this.Controls.Add(this.Oprater1comboBox);
            this.Controls.Add(this.Col1comboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ModeldataGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ModelSearchForm";
            this.Text = "宏遠訂單處理系統->模具管理->模具查詢";
            this.Load += new System.EventHandler(this.ModelSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ModeldataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView ModeldataGridView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Col1comboBox;
        private System.Windows.Forms.ComboBox Oprater1comboBox;
        private System.Windows.Forms.TextBox Col1textBox;
        private System.Windows.Forms.RadioButton AndradioButton;
        private System.Windows.Forms.RadioButton OrradioButton;
        private System.Windows.Forms.TextBox Col2textBox;
        private System.Windows.Forms.ComboBox Oprater2comboBox;
        private System.Windows.Forms.ComboBox Col2comboBox;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Button Clearbutton;
    }
}
