/*
 * Edits which menu entries each operator may use. Load gathers the text of every entry in the
 * parent window's menu tree, along with the user names. Choosing a user ticks the entries that
 * have an authority row for that name, and saving swaps that user's rows for the ticked ones in
 * one SaveChanges.
 */
namespace ellanix.other
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Menu rights: every entry text of the main window's menu, read from the menu itself, ticked
    /// where the chosen operator has an authority row. Saving replaces that operator's rows; they
    /// take effect at the next login.
    /// </summary>
    public class FormAuthority : Form
    {
        private IContainer components;
        private Label label1;
        private ComboBox comboBoxUserName;
        private CheckedListBox checkedListBoxMenu;
        private Button buttonSave;

        public FormAuthority()
        {
            InitializeComponent();
        }

        private void FormAuthority_Load(object sender, EventArgs e)
        {
            // Reads MdiParent, so the form must be opened as an MDI child of a window that has a
            // MainMenuStrip.
            foreach (ToolStripMenuItem item in MdiParent.MainMenuStrip.Items)
            {
                AddMenu(item);
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                foreach (user u in db.users.ToList())
                {
                    comboBoxUserName.Items.Add(u.userName);
                }
            }
        }

        /// <summary>
        /// Walks the menu depth first. Entries are kept by text, so two entries with the same
        /// caption share one tick.
        /// </summary>
        private void AddMenu(ToolStripMenuItem item)
        {
            if (!checkedListBoxMenu.Items.Contains(item.Text))
            {
                checkedListBoxMenu.Items.Add(item.Text);
            }
            foreach (ToolStripMenuItem child in item.DropDownItems)
            {
                AddMenu(child);
            }
        }

        private void comboBoxUserName_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = comboBoxUserName.Text;
            List<string> menus;
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                menus = db.authorities.Where(x => x.userName == name).Select(x => x.menu).ToList();
            }
            for (int i = 0; i < checkedListBoxMenu.Items.Count; i++)
            {
                // Ticks are matched by menu text, so an authority row whose text is not in the
                // current menu is not shown here and is dropped at the next save.
                checkedListBoxMenu.SetItemChecked(i, menus.Contains((string)checkedListBoxMenu.Items[i]));
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string name = comboBoxUserName.Text;
            if (name.Length == 0)
            {
                MessageBox.Show("請選擇操作員!");
                return;
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                // The old rows are removed and the ticked ones added before a single SaveChanges,
                // so a user with nothing ticked ends up with no rows.
                foreach (authority a in db.authorities.Where(x => x.userName == name).ToList())
                {
                    db.authorities.Remove(a);
                }
                foreach (string menu in checkedListBoxMenu.CheckedItems)
                {
                    db.authorities.Add(new authority() { userName = name, menu = menu });
                }
                db.SaveChanges();
            }
            MessageBox.Show("保存成功，操作員重新登錄后生效。");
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
            this.comboBoxUserName = new ComboBox();
            this.checkedListBoxMenu = new CheckedListBox();
            this.buttonSave = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 27);
            this.label1.Name = "label1";
            this.label1.Text = "操作員：";
            // 
            // comboBoxUserName
            // 
            this.comboBoxUserName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUserName.Location = new Point(90, 24);
            this.comboBoxUserName.Name = "comboBoxUserName";
            this.comboBoxUserName.Size = new Size(150, 20);
            this.comboBoxUserName.TabIndex = 1;
            this.comboBoxUserName.SelectedIndexChanged += new EventHandler(this.comboBoxUserName_SelectedIndexChanged);
            // 
            // checkedListBoxMenu
            // 
            this.checkedListBoxMenu.CheckOnClick = true;
            this.checkedListBoxMenu.Location = new Point(20, 60);
            this.checkedListBoxMenu.Name = "checkedListBoxMenu";
            this.checkedListBoxMenu.Size = new Size(220, 500);
            this.checkedListBoxMenu.TabIndex = 2;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(270, 60);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(90, 40);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "保存(&S)";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // FormAuthority
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxUserName);
            this.Controls.Add(this.checkedListBoxMenu);
            this.Controls.Add(this.buttonSave);
            this.Name = "FormAuthority";
            this.Text = "權限管理";
            this.Load += new EventHandler(this.FormAuthority_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
