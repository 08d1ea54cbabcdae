/*
 * Edits one mould record and its list of sizes. On load the customer box is filled from the
 * customers table. SerachDiag opens ModelSearchForm, reads the mould number that form leaves in
 * the static modelNumberStr, and copies that mould and its size rows into the fields and grid,
 * remembering its id in curModelId. Saving checks that the number is unique, inserts a new mould
 * or updates the remembered one, and rewrites its size rows. Size rows are joined to their mould
 * by modelNumber, not by id.
 */
namespace ellanix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;

    /// <summary>
    /// The mould form. Opened empty (新模具) it enters a new mould with its sizes; after
    /// SerachDiag it shows the mould chosen in ModelSearchForm, whose fields and sizes can be
    /// changed and saved.
    /// </summary>
    public class ModelManager : Form
    {
        /// <summary>
        /// Set by a double-click in ModelSearchForm to the chosen mould's number.
        /// </summary>
        public static string modelNumberStr;
        /// <summary>
        /// Id of the mould shown; it stays 0 until SerachDiag loads a mould or a save stores one,
        /// and buttonSave_Click inserts a new mould when no record has this id.
        /// </summary>
        private long curModelId;
        private IContainer components;
        private Label[] labels;
        private TextBox textBoxModelNumber;
        private TextBox textBoxProduct;
        private TextBox textBoxBrand;
        private DateTimePicker dateTimePickerConfirmDate;
        private TextBox textBoxUnit;
        private TextBox textBoxDosageForUnit;
        private TextBox textBoxRawMaterial;
        private TextBox textBoxMemory;
        private TextBox textBoxModelAlias;
        private TextBox textBoxVersion;
        private ComboBox comboBoxCustomerName;
        private TextBox textBoxHardNumber;
        private Label labelSizes;
        private DataGridView dataGridViewSizes;
        private Button buttonSave;

        public ModelManager()
        {
            InitializeComponent();
        }

        private void ModelManager_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // Only fills the drop-down list; the saved customer name is whatever text the box
                // holds, so a name not in the list is also accepted.
                foreach (customer c in db.customers.ToList())
                {
                    comboBoxCustomerName.Items.Add(c.customerName);
                }
            }
        }

        /// <summary>
        /// Opens the mould search as a dialog; a mould chosen there by double-click is shown here.
        /// </summary>
        public void SerachDiag()
        {
            // Cleared first so that closing the dialog without a double-click leaves it empty, and
            // the method returns without touching the form.
            modelNumberStr = null;
            using (ModelSearchForm searchForm = new ModelSearchForm())
            {
                searchForm.ShowDialog();
            }
            if (string.IsNullOrEmpty(modelNumberStr))
            {
                return;
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                model m = db.models.Where(x => x.modelNumber == modelNumberStr).FirstOrDefault();
                if (m == null)
                {
                    return;
                }
                curModelId = m.id;
                textBoxModelNumber.Text = m.modelNumber;
                textBoxProduct.Text = m.product;
                textBoxBrand.Text = m.brand;
                // A mould without a confirm date shows the current date, and a later save stores
                // that date.
                dateTimePickerConfirmDate.Value = m.confirmDate ?? DateTime.Now;
                textBoxUnit.Text = m.unit;
                textBoxDosageForUnit.Text = Convert.ToString(m.dosageForUnit);
                textBoxRawMaterial.Text = m.rawMaterial;
                textBoxMemory.Text = m.memory;
                textBoxModelAlias.Text = m.modelAlias;
                textBoxVersion.Text = Convert.ToString(m.version);
                comboBoxCustomerName.Text = m.customerName;
                textBoxHardNumber.Text = m.hardNumber;
                // Sizes are found by mould number, so only rows saved under this exact number
                // appear.
                foreach (modelSize s in db.modelSizes.Where(x => x.modelNumber == m.modelNumber).ToList())
                {
                    dataGridViewSizes.Rows.Add(s.style, s.size, s.priceWeight);
                }
            }
            this.Text = "模具資料->" + modelNumberStr;
        }

        /// <summary>
        /// Gives null for any text that is not a whole number: "12" gives 12, while "", "1.5" or
        /// "abc" give null, and null is what gets saved.
        /// </summary>
        private static int? ToInt(string text)
        {
            return int.TryParse(text, out int value) ? value : (int?)null;
        }

        /// <summary>
        /// Inserts a new mould, or updates the shown one, with the sizes in the grid: the mould's
        /// old size rows are replaced. An empty or already used mould number is refused.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string number = textBoxModelNumber.Text.Trim();
            if (number.Length == 0)
            {
                MessageBox.Show("請輸入模具代號!");
                return;
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // Excluding curModelId lets a mould keep its own number; for a new mould (id 0)
                // any existing row with the number refuses the save.
                if (db.models.Where(x => x.modelNumber == number && x.id != curModelId).Count() > 0)
                {
                    MessageBox.Show("此模具代號已存在，請重新輸入...");
                    return;
                }
                model m = db.models.Where(x => x.id == curModelId).FirstOrDefault();
                if (m == null)
                {
                    m = new model();
                    db.models.Add(m);
                }
                else
                {
                    // The old number is used because the user may have changed it; rows under the
                    // old number are deleted and the grid's rows are added under the new one, so
                    // renaming also moves the sizes.
                    string oldNumber = m.modelNumber;
                    foreach (modelSize s in db.modelSizes.Where(x => x.modelNumber == oldNumber).ToList())
                    {
                        db.modelSizes.Remove(s);
                    }
                }
                m.modelNumber = number;
                m.product = textBoxProduct.Text;
                m.brand = textBoxBrand.Text;
                // Only the day is kept; the time of day is dropped.
                m.confirmDate = dateTimePickerConfirmDate.Value.Date;
                m.unit = textBoxUnit.Text;
                m.dosageForUnit = ToInt(textBoxDosageForUnit.Text);
                m.rawMaterial = textBoxRawMaterial.Text;
                m.memory = textBoxMemory.Text;
                m.modelAlias = textBoxModelAlias.Text;
                m.version = ToInt(textBoxVersion.Text);
                m.customerName = comboBoxCustomerName.Text;
                m.hardNumber = textBoxHardNumber.Text;
                foreach (DataGridViewRow row in dataGridViewSizes.Rows)
                {
                    // Skips the grid's blank entry row at the bottom, which holds no size.
                    if (row.IsNewRow)
                    {
                        continue;
                    }
                    // A weight cell that is empty or not a number is saved as null rather than
                    // refusing the save; "3.2" becomes 3.2.
                    db.modelSizes.Add(new modelSize()
                    {
                        modelNumber = number,
                        style = Convert.ToString(row.Cells[0].Value),
                        size = Convert.ToString(row.Cells[1].Value),
                        priceWeight = float.TryParse(Convert.ToString(row.Cells[2].Value), out float weight) ? weight : (float?)null
                    });
                }
                db.SaveChanges();
                // Keeps the stored record's id so that clicking save again updates this mould
                // instead of inserting it a second time.
                curModelId = m.id;
                modelNumberStr = number;
            }
            MessageBox.Show("保存成功");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fields are laid out in two columns: i % 2 picks the column and i / 2 the row, so i = 5
        /// puts its label at (350, 91) and its box at (440, 88). Tab order follows the array, 0 to
        /// 11, then the grid and the save button.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxModelNumber = new TextBox();
            this.textBoxProduct = new TextBox();
            this.textBoxBrand = new TextBox();
            this.dateTimePickerConfirmDate = new DateTimePicker();
            this.textBoxUnit = new TextBox();
            this.textBoxDosageForUnit = new TextBox();
            this.textBoxRawMaterial = new TextBox();
            this.textBoxMemory = new TextBox();
            this.textBoxModelAlias = new TextBox();
            this.textBoxVersion = new TextBox();
            this.comboBoxCustomerName = new ComboBox();
            this.textBoxHardNumber = new TextBox();
            this.labelSizes = new Label();
            this.dataGridViewSizes = new DataGridView();
            this.buttonSave = new Button();
            ((ISupportInitialize)(this.dataGridViewSizes)).BeginInit();
            this.SuspendLayout();
            // 
            // the mould fields, two columns of label and box
            // 
            Control[] boxes = { textBoxModelNumber, textBoxProduct, textBoxBrand, dateTimePickerConfirmDate, textBoxUnit, textBoxDosageForUnit,
                textBoxRawMaterial, textBoxMemory, textBoxModelAlias, textBoxVersion, comboBoxCustomerName, textBoxHardNumber };
            string[] names = { "模具代號：", "品名：", "品牌：", "確認日期：", "單位：", "原料用量：", "使用物料：", "備注：", "模具別名：", "版本：", "客戶名稱：", "硬度：" };
            this.labels = new Label[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                this.labels[i] = new Label() { AutoSize = true, Location = new Point(20 + (i % 2) * 330, 27 + (i / 2) * 32), Text = names[i] };
                boxes[i].Location = new Point(110 + (i % 2) * 330, 24 + (i / 2) * 32);
                boxes[i].Size = new Size(200, 21);
                boxes[i].TabIndex = i;
                this.Controls.Add(this.labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.textBoxModelNumber.Name = "textBoxModelNumber";
            this.dateTimePickerConfirmDate.Format = DateTimePickerFormat.Short;
            // 
            // labelSizes
            // 
            this.labelSizes.AutoSize = true;
            this.labelSizes.Location = new Point(20, 225);
            this.labelSizes.Name = "labelSizes";
            this.labelSizes.Text = "段號列表：";
            // 
            // dataGridViewSizes
            // 
            this.dataGridViewSizes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSizes.Columns.Add("style", "段號類型");
            this.dataGridViewSizes.Columns.Add("size", "段號");
            this.dataGridViewSizes.Columns.Add("priceWeight", "單重");
            this.dataGridViewSizes.Location = new Point(20, 245);
            this.dataGridViewSizes.Name = "dataGridViewSizes";
            this.dataGridViewSizes.RowTemplate.Height = 23;
            this.dataGridViewSizes.Size = new Size(520, 400);
            this.dataGridViewSizes.TabIndex = 12;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(570, 245);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(90, 40);
            this.buttonSave.TabIndex = 13;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // ModelManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.labelSizes);
            this.Controls.Add(this.dataGridViewSizes);
            this.Controls.Add(this.buttonSave);
            this.Name = "ModelManager";
            this.Text = "模具資料";
            this.Load += new EventHandler(this.ModelManager_Load);
            ((ISupportInitialize)(this.dataGridViewSizes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
