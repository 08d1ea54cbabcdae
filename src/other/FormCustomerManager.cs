/*
 * Maintains the customer table through a tree and two boxes. Under the tree's root there is one
 * child per customer, named by number and showing the name, and thecustomer mirrors those children
 * so a reload adds only the missing ones. Selecting a node copies it into CurCustomer and the
 * boxes and locks the number box. Modify and delete then act on the stored row with that number
 * and update the dictionary and the node in place.
 */
namespace ellanix.other
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;

    /// <summary>
    /// Keeps the customer table the way UserManager keeps user: a tree of customers, number and
    /// name boxes, new, modify and, behind a tick box, delete.
    /// </summary>
    public class FormCustomerManager : Form
    {
        private IContainer components;
        private Button buttonNew;
        private Button buttonModify;
        private Button buttonDelete;
        private Label label1;
        private MaskedTextBox maskedTextBoxCustomerNumber;
        private Label label2;
        private MaskedTextBox maskedTextBoxCustomerName;
        private CheckBox checkBoxDeleteShow;
        private TreeView treeViewCustomer;

        /// <summary>
        /// Maps number to name for each node under the root; InitTreeViewCustomer uses it to skip
        /// customers already shown.
        /// </summary>
        private Dictionary<string, string> thecustomer = new Dictionary<string, string>();

        /// <summary>
        /// Working copy of the boxes, filled by TextBoxToCurCustomer or by selecting a node.
        /// </summary>
        customer CurCustomer = new customer();

        public FormCustomerManager()
        {
            InitializeComponent();
        }

        private void FormCustomerManager_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            this.InitTreeViewCustomer();
            this.buttonDelete.Visible = false;
        }

        /// <summary>
        /// Can be called again after an add. Nodes already present are left as they are, and only
        /// customers whose number is not yet in thecustomer get a node.
        /// </summary>
        private void InitTreeViewCustomer()
        {
            using (WeltaDexEntities ent = new WeltaDexEntities())
            {
                foreach (customer c in ent.customers.ToList())
                {
                    if (!this.thecustomer.ContainsKey(c.customerNumber))
                    {
                        this.thecustomer.Add(c.customerNumber, c.customerName);
                        TreeNode tn = new TreeNode();
                        tn.Name = c.customerNumber;
                        tn.Text = c.customerName;
                        this.treeViewCustomer.Nodes[0].Nodes.Add(tn);
                    }
                }
            }
            this.treeViewCustomer.ExpandAll();
        }

        private void TextBoxToCurCustomer()
        {
            CurCustomer.customerNumber = maskedTextBoxCustomerNumber.Text;
            CurCustomer.customerName = maskedTextBoxCustomerName.Text;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // The button works in two steps. While the number box is locked after a selection, a
            // click only unlocks and clears the boxes, and the next click saves. The box starts
            // unlocked, so the first click on a fresh form saves.
            if (this.maskedTextBoxCustomerNumber.Enabled)
            {
                this.TextBoxToCurCustomer();
                if (CurCustomer.customerNumber.Length == 0 || CurCustomer.customerName.Length == 0)
                {
                    MessageBox.Show("請檢查輸入的內容,然后再試...");
                    return;
                }
                using (WeltaDexEntities db = new WeltaDexEntities())
                {
                    string number = CurCustomer.customerNumber;
                    // Numbers must be unique; a number already taken leaves the boxes as typed.
                    if (db.customers.Where(x => x.customerNumber == number).Count() > 0)
                    {
                        MessageBox.Show("此編號客戶已存在，請重新輸入...");
                        return;
                    }
                    db.customers.Add(new customer() { customerNumber = number, customerName = CurCustomer.customerName });
                    db.SaveChanges();
                }
                this.InitTreeViewCustomer();
            }
            else
            {
                this.maskedTextBoxCustomerNumber.Enabled = true;
                this.maskedTextBoxCustomerNumber.Text = "";
                this.maskedTextBoxCustomerName.Text = "";
            }
        }

        private void checkBoxDeleteShow_CheckStateChanged(object sender, EventArgs e)
        {
            this.buttonDelete.Visible = this.checkBoxDeleteShow.Checked;
        }

        private void treeViewCustomer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = this.treeViewCustomer.SelectedNode;
            // The root, named node0, fills no boxes, but the number box is locked either way.
            if (tn.Name != "node0")
            {
                this.CurCustomer.customerNumber = tn.Name;
                this.CurCustomer.customerName = tn.Text;
                maskedTextBoxCustomerNumber.Text = CurCustomer.customerNumber;
                maskedTextBoxCustomerName.Text = CurCustomer.customerName;
            }
            this.maskedTextBoxCustomerNumber.Enabled = false;
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            // Modify finds the row by the number in the box. After a selection that box is locked,
            // so only the name can change.
            this.TextBoxToCurCustomer();
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                string number = CurCustomer.customerNumber;
                customer tempcustomer = db.customers.Where(x => x.customerNumber == number).FirstOrDefault();
                // A number with no stored row, such as one typed after New, is refused.
                if (tempcustomer == null)
                {
                    MessageBox.Show("請先選擇一個客戶...");
                    return;
                }
                tempcustomer.customerName = CurCustomer.customerName;
                db.SaveChanges();
            }
            this.thecustomer[CurCustomer.customerNumber] = CurCustomer.customerName;
            // The node is found by key, which is the customer number given as its Name.
            this.treeViewCustomer.Nodes[0].Nodes[CurCustomer.customerNumber].Text = CurCustomer.customerName;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Delete is shown only while checkBoxDeleteShow is ticked. It asks first and reads the
            // boxes only after a Yes.
            if (MessageBox.Show("你確認要刪除此客戶嗎？", "確認刪除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.TextBoxToCurCustomer();
                using (WeltaDexEntities db = new WeltaDexEntities())
                {
                    string number = CurCustomer.customerNumber;
                    customer tempcustomer = db.customers.Where(x => x.customerNumber == number).FirstOrDefault();
                    if (tempcustomer == null)
                    {
                        // A number with no stored row ends quietly, leaving the tree and
                        // dictionary unchanged.
                        return;
                    }
                    db.customers.Remove(tempcustomer);
                    db.SaveChanges();
                }
                this.thecustomer.Remove(this.CurCustomer.customerNumber);
                this.treeViewCustomer.Nodes[0].Nodes.RemoveByKey(CurCustomer.customerNumber);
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
            TreeNode rootNode = new TreeNode("所有客戶");
            this.buttonNew = new Button();
            this.buttonModify = new Button();
            this.buttonDelete = new Button();
            this.label1 = new Label();
            this.maskedTextBoxCustomerNumber = new MaskedTextBox();
            this.label2 = new Label();
            this.maskedTextBoxCustomerName = new MaskedTextBox();
            this.checkBoxDeleteShow = new CheckBox();
            this.treeViewCustomer = new TreeView();
            this.SuspendLayout();
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new Point(664, 65);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(75, 67);
            this.buttonNew.TabIndex = 3;
            this.buttonNew.Text = "新增(&N)";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new Point(664, 154);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new Size(75, 67);
            this.buttonModify.TabIndex = 4;
            this.buttonModify.Text = "修改(&M)";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new EventHandler(this.buttonModify_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new Point(664, 254);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 67);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "刪除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(308, 98);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.Text = "客戶編號：";
            // 
            // maskedTextBoxCustomerNumber
            // 
            this.maskedTextBoxCustomerNumber.Location = new Point(379, 95);
            this.maskedTextBoxCustomerNumber.Name = "maskedTextBoxCustomerNumber";
            this.maskedTextBoxCustomerNumber.Size = new Size(150, 21);
            this.maskedTextBoxCustomerNumber.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(308, 160);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.Text = "客戶名稱：";
            // 
            // maskedTextBoxCustomerName
            // 
            this.maskedTextBoxCustomerName.Location = new Point(379, 157);
            this.maskedTextBoxCustomerName.Name = "maskedTextBoxCustomerName";
            this.maskedTextBoxCustomerName.Size = new Size(150, 21);
            this.maskedTextBoxCustomerName.TabIndex = 2;
            // 
            // checkBoxDeleteShow
            // 
            this.checkBoxDeleteShow.AutoSize = true;
            this.checkBoxDeleteShow.Location = new Point(643, 12);
            this.checkBoxDeleteShow.Name = "checkBoxDeleteShow";
            this.checkBoxDeleteShow.Size = new Size(96, 16);
            this.checkBoxDeleteShow.TabIndex = 6;
            this.checkBoxDeleteShow.Text = "顯示刪除功能";
            this.checkBoxDeleteShow.UseVisualStyleBackColor = true;
            this.checkBoxDeleteShow.CheckStateChanged += new EventHandler(this.checkBoxDeleteShow_CheckStateChanged);
            // 
            // treeViewCustomer
            // 
            this.treeViewCustomer.Location = new Point(2, 2);
            this.treeViewCustomer.Name = "treeViewCustomer";
            rootNode.Name = "node0";
            rootNode.Text = "所有客戶";
            this.treeViewCustomer.Nodes.AddRange(new TreeNode[] { rootNode });
            this.treeViewCustomer.Size = new Size(169, 449);
            this.treeViewCustomer.TabIndex = 7;
            this.treeViewCustomer.AfterSelect += new TreeViewEventHandler(this.treeViewCustomer_AfterSelect);
            // 
            // FormCustomerManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.treeViewCustomer);
            this.Controls.Add(this.checkBoxDeleteShow);
            this.Controls.Add(this.maskedTextBoxCustomerName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.maskedTextBoxCustomerNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Name = "FormCustomerManager";
            this.Text = "客戶管理";
            this.Load += new EventHandler(this.FormCustomerManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
