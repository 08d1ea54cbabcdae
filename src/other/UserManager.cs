/*
 * Lets an operator list, add, rename, re-password and delete user records stored through
 * WeltaDexEntities. The tree view's root node, named "node0", holds one child per user: the
 * child's Name is the user number and its Text is the user name. The number box's Enabled state
 * sets the mode. When enabled, the New button inserts a record; when disabled, a user picked from
 * the tree is being edited. Every handler goes through the shared CurUser record, which is filled
 * either from the text boxes or from the selected node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ellanix.lib;


namespace ellanix.other
{
    public class UserManager : Form
    {
        private IContainer components;
        private Button buttonNew;
        private Button buttonModify;
        private Button buttonDelete;
        private Label label1;
        private MaskedTextBox maskedTextBoxUserNumber;
        private MaskedTextBox maskedTextBoxUserName;
        private Label label2;
        private MaskedTextBox maskedTextBoxUserPwd;
        private Label label3;
        private MaskedTextBox maskedTextBoxUserPwd2;
        private Label label4;
        private CheckBox checkBoxDeleteShow;
        private TreeView treeViewUser;

        /// <summary>
        /// Maps each user number already shown in the tree to its name, so InitListViewUser can run
        /// again after an insert and add only the new rows.
        /// </summary>
        private Dictionary<String, String> theuser = new Dictionary<string, string>();

        /// <summary>
        /// Scratch record shared by all handlers; buttonNew_Click adds this very instance to the
        /// context.
        /// </summary>
        user CurUser = new user();

        public UserManager()
        {
            InitializeComponent();
        }

        private void UserManager_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);

            this.InitListViewUser();

            // Delete stays hidden until the checkbox is ticked; see
            // checkBoxDeleteShow_CheckStateChanged.
            this.buttonDelete.Visible = false;
        }

        /// <summary>
        /// Reads every user row and adds a child node only for numbers missing from theuser. Naming
        /// the node by user number lets buttonModify_Click and buttonDelete_Click later find it by
        /// key.
        /// </summary>
        private void InitListViewUser()
        {

            using (WeltaDexEntities ent = new WeltaDexEntities())
            {

                    IList<user> userList = ent.users.ToList();

                    foreach (user row in userList)
                    {
                        if (!this.theuser.ContainsKey(row.userNumber))
                        {
                            this.theuser.Add(row.userNumber, row.userName);

                            TreeNode tn = new TreeNode();
                            tn.Name = row.userNumber;
                            tn.Text = row.userName;

                            this.treeViewUser.Nodes[0].Nodes.Add(tn);
                           
                        }
                    }                
            }

            this.treeViewUser.ExpandAll();
               
        }

        private void TextBoxToCurUser()
        {
            CurUser.userNumber = maskedTextBoxUserNumber.Text;
            CurUser.userName = maskedTextBoxUserName.Text;
            // The stored password comes from the confirmation box only, so callers compare the two
            // password boxes before this runs.
            CurUser.pwd = maskedTextBoxUserPwd2.Text;
        }

        private void CurUsertoTextBox()
        {
            maskedTextBoxUserNumber.Text = CurUser.userNumber;
            maskedTextBoxUserName.Text = CurUser.userName;
            // The stored password is not shown; boxes left empty keep it on modify.
            maskedTextBoxUserPwd.Text = "";
            maskedTextBoxUserPwd2.Text = "";
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // If the number box is disabled, the first click only re-enables it and clears the
            // boxes; a second click then saves.
            if (this.maskedTextBoxUserNumber.Enabled)
            {
                if (this.maskedTextBoxUserPwd.Text == this.maskedTextBoxUserPwd2.Text)
                {
                    this.TextBoxToCurUser();

                    WeltaDexEntities db = new WeltaDexEntities();

                    // Rejects a number that already exists, so no duplicate row is inserted.
                    if (db.users.Where(x => x.userNumber == this.CurUser.userNumber).Count() > 0)
                    {
                        MessageBox.Show("此編號用戶已存在，請重新輸入...");
                        return;
                    }

                    db.users.Add(this.CurUser);
                    db.SaveChanges();
                    // Rerun to append the new node; numbers already in theuser are skipped.
                    this.InitListViewUser();
                }
                else
                {
                    MessageBox.Show("兩次密碼輸入不一致，請檢查后再試...");
                }

            }
            else
            {
                this.maskedTextBoxUserNumber.Enabled = true;
                this.TextBoxInit();
            }
            


           
        }

        private void TextBoxInit()
        {
            // Walks only the form's direct children, which is where all four masked boxes sit.
            foreach (Control c in this.Controls)
            {
                if (c is MaskedTextBox)
                {
                    c.Text = "";
                }
            }
        }

        private void checkBoxDeleteShow_CheckStateChanged(object sender, EventArgs e)
        {
            this.buttonDelete.Visible = this.checkBoxDeleteShow.Checked;
        }

        private void treeViewUser_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
            TreeNode tn = this.treeViewUser.SelectedNode;

            // The root node carries no user, so selecting it loads nothing but still locks the
            // number box below.
            if (tn.Name != "node0")
            {
                this.CurUser.userNumber = tn.Name;
                this.CurUser.userName = tn.Text;
                this.CurUsertoTextBox();
            }

            // Locks the number so Modify and Delete act on the selected user; New must be clicked
            // to unlock it.
            this.maskedTextBoxUserNumber.Enabled = false;
            
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (this.maskedTextBoxUserPwd.Text == this.maskedTextBoxUserPwd2.Text)
            {
                this.TextBoxToCurUser();

                WeltaDexEntities db = new WeltaDexEntities();

                user tempuser = db.users.Where(x => x.userNumber == this.CurUser.userNumber).FirstOrDefault();
                if (tempuser == null)
                {
                    MessageBox.Show("此編號用戶不存在，請重新輸入...");
                    return;
                }

                tempuser.userName = CurUser.userName;
                // An empty password keeps the stored one. For example, with both boxes empty the
                // equality check passes, pwd has length 0, and only the name is changed.
                if (CurUser.pwd.Length > 0)
                {
                    tempuser.pwd = CurUser.pwd;
                }

                db.SaveChanges();

                // Looks up the child node by key, which is the user number set as the node Name in
                // InitListViewUser.
                this.treeViewUser.Nodes[0].Nodes[this.CurUser.userNumber].Text = this.maskedTextBoxUserName.Text;

            }
            else
            {
                MessageBox.Show("兩次密碼輸入不一致，請檢查后再試...");
            }

            
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("你確認要刪除此用戶碼？", "確認刪除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The user number is read from the number box; the password boxes are not compared
                // on this path.
                this.TextBoxToCurUser();

                WeltaDexEntities db = new WeltaDexEntities();

                user tempuser = db.users.Where(x => x.userNumber == this.CurUser.userNumber).FirstOrDefault();
                if (tempuser == null)
                {
                    MessageBox.Show("此編號用戶不存在，請重新輸入...");
                    return;
                }

                db.users.Remove(tempuser);
                db.SaveChanges();

                // Dropping the key lets InitListViewUser show this number again if it is added
                // later.
                this.theuser.Remove(this.CurUser.userNumber);

                this.treeViewUser.Nodes[0].Nodes.RemoveByKey(CurUser.userNumber);

            }
        }

        private void buttonNew_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return while the New button has focus runs the same logic as clicking it.
            if (e.KeyCode == Keys.Return)
            {
                this.buttonNew_Click(sender, e);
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
            TreeNode rootNode = new TreeNode("所有用戶");
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserManager));
            this.buttonNew = new Button();
            this.buttonModify = new Button();
            this.buttonDelete = new Button();
            this.label1 = new Label();
            this.maskedTextBoxUserNumber = new MaskedTextBox();
            this.maskedTextBoxUserName = new MaskedTextBox();
            this.label2 = new Label();
            this.maskedTextBoxUserPwd = new MaskedTextBox();
            this.label3 = new Label();
            this.maskedTextBoxUserPwd2 = new MaskedTextBox();
            this.label4 = new Label();
            this.checkBoxDeleteShow = new CheckBox();
            this.treeViewUser = new TreeView();
            this.SuspendLayout();
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new Point(664, 65);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(75, 67);
            this.buttonNew.TabIndex = 5;
            this.buttonNew.Text = "新增(&N)";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            this.buttonNew.KeyDown += new KeyEventHandler(this.buttonNew_KeyDown);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new Point(664, 154);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new Size(75, 67);
            this.buttonModify.TabIndex = 6;
            this.buttonModify.Text = "修改(&M)";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new EventHandler(this.buttonModify_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new Point(664, 254);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 67);
            this.buttonDelete.TabIndex = 7;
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
            this.label1.TabIndex = 4;
            this.label1.Text = "用戶編號：";
            // 
            // maskedTextBoxUserNumber
            // 
            this.maskedTextBoxUserNumber.Location = new Point(379, 95);
            this.maskedTextBoxUserNumber.Name = "maskedTextBoxUserNumber";
            this.maskedTextBoxUserNumber.Size = new Size(100, 21);
            this.maskedTextBoxUserNumber.TabIndex = 1;
            // 
            // maskedTextBoxUserName
            // 
            this.maskedTextBoxUserName.Location = new Point(379, 157);
            this.maskedTextBoxUserName.Name = "maskedTextBoxUserName";
            this.maskedTextBoxUserName.Size = new Size(100, 21);
            this.maskedTextBoxUserName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(308, 160);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "用戶名稱：";
            // 
            // maskedTextBoxUserPwd
            // 
            this.maskedTextBoxUserPwd.Location = new Point(379, 218);
            this.maskedTextBoxUserPwd.Name = "maskedTextBoxUserPwd";
            this.maskedTextBoxUserPwd.PasswordChar = '*';
            this.maskedTextBoxUserPwd.Size = new Size(100, 21);
            this.maskedTextBoxUserPwd.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(308, 221);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "用戶密碼：";
            // 
            // maskedTextBoxUserPwd2
            // 
            this.maskedTextBoxUserPwd2.Location = new Point(379, 279);
            this.maskedTextBoxUserPwd2.Name = "maskedTextBoxUserPwd2";
            this.maskedTextBoxUserPwd2.PasswordChar = '*';
            this.maskedTextBoxUserPwd2.Size = new Size(100, 21);
            this.maskedTextBoxUserPwd2.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(308, 282);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "密碼驗證：";
            // 
            // checkBoxDeleteShow
            // 
            this.checkBoxDeleteShow.AutoSize = true;
            this.checkBoxDeleteShow.Location = new Point(643, 12);
            this.checkBoxDeleteShow.Name = "checkBoxDeleteShow";
            this.checkBoxDeleteShow.Size = new Size(96, 16);
            this.checkBoxDeleteShow.TabIndex = 8;
            this.checkBoxDeleteShow.Text = "顯示刪除功能";
            this.checkBoxDeleteShow.UseVisualStyleBackColor = true;
            this.checkBoxDeleteShow.CheckStateChanged += new EventHandler(this.checkBoxDeleteShow_CheckStateChanged);
            // 
            // treeViewUser
            // 
            this.treeViewUser.Location = new Point(2, 2);
            this.treeViewUser.Name = "treeViewUser";
            rootNode.Name = "node0";
            rootNode.Text = "所有用戶";
            this.treeViewUser.Nodes.AddRange(new TreeNode[] { rootNode });
            this.treeViewUser.Size = new Size(169, 449);
            this.treeViewUser.TabIndex = 13;
            this.treeViewUser.AfterSelect += new TreeViewEventHandler(this.treeViewUser_AfterSelect);
            // 
            // UserManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.treeViewUser);
            this.Controls.Add(this.checkBoxDeleteShow);
            this.Controls.Add(this.maskedTextBoxUserPwd2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.maskedTextBoxUserPwd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.maskedTextBoxUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.maskedTextBoxUserNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserManager";
            this.Text = "用戶管理";
            this.Load += new EventHandler(this.UserManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

     
    }
}
