/*
 * Changes the password of the operator named by MainWindow.userName. The two new entries must
 * match, and the old password must match the stored row before the new one is written.
 */
namespace ellanix.other
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;

    /// <summary>
    /// Changes the password of the operator who logged in (MainWindow.userName).
    /// </summary>
    public class FormChangePwd : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBoxOldPwd;
        private TextBox textBoxNewPwd;
        private TextBox textBoxNewPwd2;
        private Button buttonOK;

        public FormChangePwd()
        {
            InitializeComponent();
        }

        private void FormChangePwd_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            this.Text = "密碼修改->" + MainWindow.userName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Checked before any database work, so a mismatch never touches the user table.
            if (textBoxNewPwd.Text != textBoxNewPwd2.Text)
            {
                MessageBox.Show("兩次密碼輸入不一致，請檢查后再試...");
                return;
            }
            string name = MainWindow.userName;
            string oldPwd = textBoxOldPwd.Text;
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // Name and old password are matched together, so a wrong old password and an
                // unknown name both give null.
                user curUser = db.users.Where(x => x.userName == name && x.pwd == oldPwd).FirstOrDefault();
                if (curUser == null)
                {
                    MessageBox.Show("舊密碼錯誤，請檢查后再試...");
                    return;
                }
                curUser.pwd = textBoxNewPwd.Text;
                db.SaveChanges();
            }
            // Clears all three boxes only on success; on failure they keep what was typed.
            textBoxOldPwd.Text = textBoxNewPwd.Text = textBoxNewPwd2.Text = "";
            MessageBox.Show("密碼修改成功!");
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
        /// Lays out the three label and box pairs 60 pixels apart, each masked with '*', with tab
        /// order 1 to 3 and the button at 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBoxOldPwd = new TextBox();
            this.textBoxNewPwd = new TextBox();
            this.textBoxNewPwd2 = new TextBox();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labels and password boxes
            // 
            Label[] labels = { label1, label2, label3 };
            TextBox[] boxes = { textBoxOldPwd, textBoxNewPwd, textBoxNewPwd2 };
            string[] texts = { "舊密碼：", "新密碼：", "密碼驗證：" };
            for (int i = 0; i < boxes.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new Point(308, 98 + i * 60);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(379, 95 + i * 60);
                boxes[i].PasswordChar = '*';
                boxes[i].Size = new Size(120, 21);
                boxes[i].TabIndex = i + 1;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.textBoxOldPwd.Name = "textBoxOldPwd";
            this.textBoxNewPwd.Name = "textBoxNewPwd";
            this.textBoxNewPwd2.Name = "textBoxNewPwd2";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(379, 280);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(90, 30);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "確定修改(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // FormChangePwd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.buttonOK);
            this.Name = "FormChangePwd";
            this.Text = "密碼修改";
            this.Load += new EventHandler(this.FormChangePwd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
