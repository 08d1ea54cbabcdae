/*
 * Asks for an operator and a password and checks them against the user table. Load fills a
 * drop-down list with every user name and preselects the first. OK looks for a row that matches
 * both the name and the password; on a match it stores the name in MainWindow.userName and closes
 * with DialogResult.OK. Cancel closes with DialogResult.Cancel.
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
    /// The login dialog MainWindow shows before its menus: an operator from the user table and
    /// the password UserManager stored for it.
    /// </summary>
    public class FormLogin : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private ComboBox comboBoxUserName;
        private TextBox textBoxPwd;
        private Button buttonOK;
        private Button buttonCancel;

        public FormLogin()
        {
            InitializeComponent();
        }

        private void FormLogin_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                foreach (user u in db.users.ToList())
                {
                    comboBoxUserName.Items.Add(u.userName);
                }
            }
            // If the user table is empty, nothing is selected and Text stays empty, so OK stops at
            // the empty-name check.
            if (comboBoxUserName.Items.Count > 0)
            {
                comboBoxUserName.SelectedIndex = 0;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = comboBoxUserName.Text;
            string pwd = textBoxPwd.Text;
            if (name.Length == 0)
            {
                MessageBox.Show("請選擇操作員!");
                return;
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // The name and the password must match on the same row. On a mismatch only the
                // password box is cleared, so the chosen operator stays selected for the retry.
                if (db.users.Where(x => x.userName == name && x.pwd == pwd).Count() == 0)
                {
                    MessageBox.Show("操作員或密碼錯誤，請檢查后再試...");
                    textBoxPwd.Text = "";
                    return;
                }
            }
            // The name is stored in a static field on MainWindow before the dialog closes, so it
            // is set exactly when the dialog ends with OK.
            MainWindow.userName = name;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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
            this.comboBoxUserName = new ComboBox();
            this.textBoxPwd = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(40, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.Text = "操作員：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(40, 80);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.Text = "密碼：";
            // 
            // comboBoxUserName
            // 
            this.comboBoxUserName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUserName.Location = new Point(110, 36);
            this.comboBoxUserName.Name = "comboBoxUserName";
            this.comboBoxUserName.Size = new Size(150, 20);
            this.comboBoxUserName.TabIndex = 1;
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new Point(110, 76);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new Size(150, 21);
            this.textBoxPwd.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(60, 125);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "登錄(&L)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(170, 125);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // FormLogin
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(310, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxUserName);
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "樣例公司訂單處理系統->登錄";
            this.Load += new EventHandler(this.FormLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
