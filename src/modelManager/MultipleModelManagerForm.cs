/*
 * Lists, adds and deletes multiplelModel rows. Load fills the mould drop-down from the model table
 * and then binds the grid. Each add or delete writes through its own short-lived WeltaDexEntities
 * context and then reloads the whole list, so after each change the grid shows the stored rows.
 */
namespace ellanix.modelManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;

    /// <summary>
    /// Keeps the multiplelModel rules FormOrdelConvert applies when one parsed mould number can
    /// mean several moulds: a description containing both initmodelNumber and keyWordStr goes to
    /// modelNumber.
    /// </summary>
    public class MultipleModelManagerForm : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBoxInitModelNumber;
        private TextBox textBoxKeyWord;
        private ComboBox comboBoxModelNumber;
        private Button buttonAdd;
        private Button buttonDelete;
        private DataGridView dataGridView1;
        /// <summary>
        /// The list the grid is bound to; buttonDelete_Click reads ids from it by row index, so it
        /// must be the same list that is set as DataSource.
        /// </summary>
        private List<multiplelModel> multiplelModels = new List<multiplelModel>();

        public MultipleModelManagerForm()
        {
            InitializeComponent();
        }

        private void MultipleModelManagerForm_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                foreach (model m in db.models.ToList())
                {
                    comboBoxModelNumber.Items.Add(m.modelNumber);
                }
            }
            InitDataGridView1();
        }

        /// <summary>
        /// Reloads all rows and rebinds them. Clearing DataSource first makes the grid rebuild its
        /// columns from the new list. The headers are then set by position, which follows
        /// multiplelModel's property order: id, initmodelNumber, keyWordStr, modelNumber.
        /// </summary>
        private void InitDataGridView1()
        {
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                multiplelModels = db.multiplelModels.ToList();
            }
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = multiplelModels;
            dataGridView1.Columns[0].HeaderCell.Value = "編號";
            dataGridView1.Columns[1].HeaderCell.Value = "識別出的模具號";
            dataGridView1.Columns[2].HeaderCell.Value = "關鍵字";
            dataGridView1.Columns[3].HeaderCell.Value = "指定模具";
            dataGridView1.Refresh();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // All three parts are required. The drop-down is a DropDownList, so the target can
            // only be a mould number loaded in Load.
            if (textBoxInitModelNumber.Text.Length == 0 || textBoxKeyWord.Text.Length == 0 || comboBoxModelNumber.Text.Length == 0)
            {
                MessageBox.Show("請檢查輸入的內容,然后再試...");
                return;
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                db.multiplelModels.Add(new multiplelModel()
                {
                    initmodelNumber = textBoxInitModelNumber.Text,
                    keyWordStr = textBoxKeyWord.Text,
                    modelNumber = comboBoxModelNumber.Text
                });
                db.SaveChanges();
            }
            InitDataGridView1();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            // The grid is bound straight to multiplelModels and the user can't add rows, so the
            // current row index is also the list index.
            long id = multiplelModels[dataGridView1.CurrentRow.Index].id;
            if (MessageBox.Show("你確認要刪除此指定嗎？", "確認刪除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (WeltaDexEntities db = new WeltaDexEntities())
                {
                    // Fetches the row again by id in this context, because entities in the list
                    // belong to a context that is already disposed.
                    db.multiplelModels.Remove(db.multiplelModels.Where(x => x.id == id).First());
                    db.SaveChanges();
                }
                InitDataGridView1();
            }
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBoxInitModelNumber = new TextBox();
            this.textBoxKeyWord = new TextBox();
            this.comboBoxModelNumber = new ComboBox();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.dataGridView1 = new DataGridView();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 27);
            this.label1.Text = "識別出的模具號：";
            // 
            // textBoxInitModelNumber
            // 
            this.textBoxInitModelNumber.Location = new Point(130, 24);
            this.textBoxInitModelNumber.Name = "textBoxInitModelNumber";
            this.textBoxInitModelNumber.Size = new Size(120, 21);
            this.textBoxInitModelNumber.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(270, 27);
            this.label2.Text = "關鍵字：";
            // 
            // textBoxKeyWord
            // 
            this.textBoxKeyWord.Location = new Point(330, 24);
            this.textBoxKeyWord.Name = "textBoxKeyWord";
            this.textBoxKeyWord.Size = new Size(120, 21);
            this.textBoxKeyWord.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(470, 27);
            this.label3.Text = "指定模具：";
            // 
            // comboBoxModelNumber
            // 
            this.comboBoxModelNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxModelNumber.Location = new Point(540, 24);
            this.comboBoxModelNumber.Name = "comboBoxModelNumber";
            this.comboBoxModelNumber.Size = new Size(120, 20);
            this.comboBoxModelNumber.TabIndex = 3;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new Point(680, 22);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(75, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "新增(&N)";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new Point(770, 22);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "刪除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(20, 65);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(825, 600);
            this.dataGridView1.TabIndex = 6;
            // 
            // MultipleModelManagerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxInitModelNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxKeyWord);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxModelNumber);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.dataGridView1);
            this.Name = "MultipleModelManagerForm";
            this.Text = "重复模具指定";
            this.Load += new EventHandler(this.MultipleModelManagerForm_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
