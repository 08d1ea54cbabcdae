/*
 * MainWindow is the application shell: an MDI form whose menu opens every feature screen. On load
 * it hides itself and shows a modal login dialog, and the program exits unless that dialog returns
 * OK. It then reads the authority table for the menu names granted to the static userName and
 * hides every menu item whose displayed text is not in that list. Most menu handlers open a new
 * child form docked in panelMain at the panel's size. The user, customer and about screens open as
 * modal dialogs and are disposed when closed.
 */
namespace ellanix
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using ellanix.deliveryManager;
    using ellanix.modelManager;
    using ellanix.OrderManager;
    using ellanix.ProductionOrder;
    using ellanix.Properties;

    public class MainWindow : Form
    {
        /// <summary>
        /// Read by the authority query after login, so it must hold the logged-in name by then;
        /// null is sent as DBNull.Value, and `userName = NULL` matches no rows in SQL, which leaves
        /// only 關于 visible.
        /// </summary>
        public static string userName;
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem OrderToolStripMenuItem;
        private ToolStripMenuItem ProductionOderToolStripMenuItem;
        private ToolStripMenuItem DeliveryToolStripMenuItem;
        private ToolStripMenuItem ModelToolStripMenuItem;
        private ToolStripMenuItem NewModelToolStripMenuItem;
        private ToolStripMenuItem ModelSearchToolStripMenuItem;
        private ToolStripMenuItem ModifyModelToolStripMenuItem;
        private ToolStripMenuItem OtherToolStripMenuItem;
        private ToolStripMenuItem ImportOrderToolStripMenuItem;
        private ToolStripMenuItem ConvertOrderToolStripMenuItem;
        private ToolStripMenuItem NewOrderToolStripMenuItem;
        private ToolStripMenuItem SearchOrderToolStripMenuItem;
        private ToolStripMenuItem ModifyOrderToolStripMenuItem;
        private ToolStripMenuItem DeleteOrderToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Panel panelMain;
        private ToolStripMenuItem UserToolStripMenuItem;
        private ToolStripMenuItem CustomerToolStripMenuItem;
        private ToolStripMenuItem AutoConvertOrderToolStripMenuItem;
        private ToolStripMenuItem ErrorOrderToolStripMenuItem;
        private ToolStripMenuItem AutoCreateProductionToolStripMenuItem;
        private ToolStripMenuItem PrintProductionOrderToolStripMenuItem;
        private ToolStripMenuItem AutoCreateDeliveryToolStripMenuItem;
        private ToolStripMenuItem PrintDeliveryToolStripMenuItem;
        private ToolStripMenuItem AllEditToolStripMenuItem;
        private ToolStripMenuItem AuthorityToolStripMenuItem;
        private ToolStripMenuItem changPwdToolStripMenuItem;
        private ToolStripMenuItem AboutToolStripMenuItem;
        private ToolStripMenuItem MaterialQueryToolStripMenuItem;
        private ToolStripMenuItem multipleModelToolStripMenuItem;
        /// <summary>
        /// Menu texts granted to the user, compared with each item's Text exactly, so stored values
        /// must include mnemonics such as "訂單業務(&amp;O)".
        /// </summary>
        private List<string> userAuthorityLists = new List<string>();

        public MainWindow()
        {
            InitializeComponent();
        }

        private void NewModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click creates a fresh instance, so repeated clicks stack several child forms
            // inside panelMain.
            new ModelManager { MdiParent = this, Parent = panelMain, Size  =panelMain.Size}.Show();
        }

        private void ModelSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search and modify items run identical steps: SerachDiag is called before the
            // form is attached and shown.
            ModelManager modelManagerForm = new ModelManager();
            modelManagerForm.SerachDiag();
            modelManagerForm.MdiParent = this;
            modelManagerForm.Parent = panelMain;
            modelManagerForm.Size = panelMain.Size;
            modelManagerForm.Show();
        }

        private void ModifyModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ModelManager modelManagerForm = new ModelManager();
            modelManagerForm.SerachDiag();
            modelManagerForm.MdiParent = this;
            modelManagerForm.Parent = panelMain;
            modelManagerForm.Size = panelMain.Size;
            modelManagerForm.Show();
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
           
            // Hidden first so only the login dialog is on screen until authentication succeeds.
            this.Hide();
            // Must be set before any child is opened, because assigning MdiParent to a form that
            // is not an MDI container throws.
            IsMdiContainer = true;
            // Leaves room for the status strip: with the 17-pixel label, the panel is 85 pixels
            // shorter than the form.
            panelMain.Size = new Size(Size.Width, Size.Height - toolStripStatusLabel1.Size.Height * 5);
            FormLogin lgForm = new FormLogin();
            
            if (lgForm.ShowDialog() == DialogResult.OK)
            {
                
                lgForm.Dispose();
                this.Show();

            }
            else
            {
                   lgForm.Dispose();
                   // Application.Exit does not end this method, so the return is needed to skip
                   // the authority query below.
                   Application.Exit();
                   return;
            }

            using (var db = new WeltaDexEntities())
            {
                string query = "SELECT menu FROM WeltaDex.authority where userName=@userName;";
                // SqlQuery is deferred, so ToList must run inside the using block, before the
                // context is disposed.
                userAuthorityLists =  db.Database.SqlQuery<string>(query, new MySqlParameter("@userName", (object)userName ?? DBNull.Value)).ToList();
            }

            // Every top-level item added to menuStrip1 is a ToolStripMenuItem, so the foreach cast
            // holds.
            foreach (ToolStripMenuItem items in menuStrip1.Items)
            {
                // 關于 is the one top-level item shown regardless of permissions; sub-items get no
                // such exception.
                if (userAuthorityLists.Contains(items.Text) || items.Text == "關于")
                {
                    items.Visible = true;
                }
                else
                {
                    items.Visible = false;
                }

                // Sub-items are set even when their parent is hidden, so every level is decided
                // independently.
                EnumerateMenu(items);
            }
            
        }
        /// <summary>
        /// Walks the drop-down tree depth first, applying the same text-membership rule at each
        /// level; for example, 全自動處理 and 異常處理 are reached through 自動轉換, two levels below
        /// 訂單業務(&amp;O).
        /// </summary>
        private void EnumerateMenu(ToolStripMenuItem item)
        {
            foreach (ToolStripItem toolStripItem in item.DropDownItems)
            {
                ToolStripMenuItem tempItem = toolStripItem as ToolStripMenuItem;
                if (userAuthorityLists.Contains(tempItem.Text))
                {
                    tempItem.Visible = true;
                }
                else
                {
                    tempItem.Visible = false;
                }

                // Recursion stops at items whose DropDownItems collection is empty.
                EnumerateMenu(tempItem);
            }
        }
        private void ImportOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormImport { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();
            
        }

        private void MainWindow_Paint(object sender, PaintEventArgs e)
        {
           
        }

        private void UserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form on close, so it is disposed explicitly after
            // the dialog returns.
            ellanix.other.UserManager userAddForm = new ellanix.other.UserManager();
            userAddForm.ShowDialog();
            userAddForm.Dispose();
        }

        private void CustomerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ellanix.other.FormCustomerManager formTask = new ellanix.other.FormCustomerManager();
            formTask.ShowDialog();
            formTask.Dispose();
        }

        private void AutoConvertOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormOrdelConvert { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        /// <summary>
        /// Wired to AutoCreateProductionToolStripMenuItem in InitializeComponent despite the
        /// shorter handler name.
        /// </summary>
        private void AutoCreateToolStripMenuItem_Click(object sender, EventArgs e)
        {
           new FormProductionOrderAutoCreated { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void PrintProductionOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormPrintProductionOrder { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void AutoCreateDeliveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormDeliveryAutoCreated { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void PrintDeliveryToolStripMenuItem_Click(object sender, EventArgs e)
        {
           new FormPrintDelivery { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void ErrorOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
           new FormErrorOrder { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();


        }

        private void NewOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormNewOrder { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void SearchOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is sized to panelMain at creation time; it does not follow later panel
            // resizes unless FormOrderEdit does so itself.
            FormOrderEdit formOrderEdit = new FormOrderEdit { MdiParent = this, Parent = panelMain, Size = panelMain.Size };
            // The mode is set after construction but before Show, so the form appears already
            // configured.
            formOrderEdit.serachMode();
            formOrderEdit.Show();

        }

        private void ModifyOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
             FormOrderEdit formOrderEdit = new FormOrderEdit { MdiParent = this, Parent = panelMain, Size = panelMain.Size };
             formOrderEdit.modifyMode();
             formOrderEdit.Show();

        }

        private void DeleteOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOrderEdit formOrderEdit = new FormOrderEdit { MdiParent = this, Parent = panelMain, Size = panelMain.Size };
            formOrderEdit.deleteMode();
            formOrderEdit.Show();

        }

        private void AllEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
           // No mode method is called here, so the form opens in whatever state its constructor
           // leaves it.
           new FormOrderEdit { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void AuthorityToolStripMenuItem_Click(object sender, EventArgs e)
        {
           // Permission and password screens open as MDI children, unlike the user and customer
           // screens, which are modal.
           new ellanix.other.FormAuthority { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void changPwdToolStripMenuItem_Click(object sender, EventArgs e)
        {
           new ellanix.other.FormChangePwd { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
           // Modal about box, disposed after it closes, like the other dialogs.
           ellanix.AboutBox1 aboutBoxForm = new ellanix.AboutBox1();
           aboutBoxForm.ShowDialog();
           aboutBoxForm.Dispose();
        }

        private void MaterialQueryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormMaterialQuery { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();
        }

        private void multipleModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MultipleModelManagerForm { MdiParent = this, Parent = panelMain, Size = panelMain.Size }.Show();

        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created container-owned components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu tree whose Text values the authority check compares against, lays out
        /// the status strip and panel, and wires the Load and Paint handlers. SuspendLayout and
        /// ResumeLayout batch the layout passes while controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainWindow));
            menuStrip1 = new MenuStrip();
            OrderToolStripMenuItem = new ToolStripMenuItem();
            ImportOrderToolStripMenuItem = new ToolStripMenuItem();
            ConvertOrderToolStripMenuItem = new ToolStripMenuItem();
            AutoConvertOrderToolStripMenuItem = new ToolStripMenuItem();
            ErrorOrderToolStripMenuItem = new ToolStripMenuItem();
            NewOrderToolStripMenuItem = new ToolStripMenuItem();
            SearchOrderToolStripMenuItem = new ToolStripMenuItem();
            ModifyOrderToolStripMenuItem = new ToolStripMenuItem();
            DeleteOrderToolStripMenuItem = new ToolStripMenuItem();
            AllEditToolStripMenuItem = new ToolStripMenuItem();
            ProductionOderToolStripMenuItem = new ToolStripMenuItem();
            AutoCreateProductionToolStripMenuItem = new ToolStripMenuItem();
            PrintProductionOrderToolStripMenuItem = new ToolStripMenuItem();
            MaterialQueryToolStripMenuItem = new ToolStripMenuItem();
            DeliveryToolStripMenuItem = new ToolStripMenuItem();
            AutoCreateDeliveryToolStripMenuItem = new ToolStripMenuItem();
            PrintDeliveryToolStripMenuItem = new ToolStripMenuItem();
            ModelToolStripMenuItem = new ToolStripMenuItem();
            NewModelToolStripMenuItem = new ToolStripMenuItem();
            ModelSearchToolStripMenuItem = new ToolStripMenuItem();
            ModifyModelToolStripMenuItem = new ToolStripMenuItem();
            multipleModelToolStripMenuItem = new ToolStripMenuItem();
            OtherToolStripMenuItem = new ToolStripMenuItem();
            UserToolStripMenuItem = new ToolStripMenuItem();
            CustomerToolStripMenuItem = new ToolStripMenuItem();
            AuthorityToolStripMenuItem = new ToolStripMenuItem();
            changPwdToolStripMenuItem = new ToolStripMenuItem();
            AboutToolStripMenuItem = new ToolStripMenuItem();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            panelMain = new Panel();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { OrderToolStripMenuItem, ProductionOderToolStripMenuItem, DeliveryToolStripMenuItem, ModelToolStripMenuItem, OtherToolStripMenuItem, AboutToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Padding = new Padding(9, 3, 0, 3);
            menuStrip1.Size = new Size(1228, 27);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // OrderToolStripMenuItem
            // 
            OrderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { ImportOrderToolStripMenuItem, ConvertOrderToolStripMenuItem, NewOrderToolStripMenuItem, SearchOrderToolStripMenuItem, ModifyOrderToolStripMenuItem, DeleteOrderToolStripMenuItem, AllEditToolStripMenuItem });
            OrderToolStripMenuItem.Name = "OrderToolStripMenuItem";
            OrderToolStripMenuItem.Size = new Size(86, 21);
            OrderToolStripMenuItem.Text = "訂單業務(&O)";
            // 
            // ImportOrderToolStripMenuItem
            // 
            ImportOrderToolStripMenuItem.Name = "ImportOrderToolStripMenuItem";
            ImportOrderToolStripMenuItem.Size = new Size(124, 22);
            ImportOrderToolStripMenuItem.Text = "導入訂單";
            ImportOrderToolStripMenuItem.Click += new EventHandler(ImportOrderToolStripMenuItem_Click);
            // 
            // ConvertOrderToolStripMenuItem
            // 
            ConvertOrderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { AutoConvertOrderToolStripMenuItem, ErrorOrderToolStripMenuItem });
            ConvertOrderToolStripMenuItem.Name = "ConvertOrderToolStripMenuItem";
            ConvertOrderToolStripMenuItem.Size = new Size(124, 22);
            ConvertOrderToolStripMenuItem.Text = "自動轉換";
            // 
            // AutoConvertOrderToolStripMenuItem
            // 
            AutoConvertOrderToolStripMenuItem.Name = "AutoConvertOrderToolStripMenuItem";
            AutoConvertOrderToolStripMenuItem.Size = new Size(136, 22);
            AutoConvertOrderToolStripMenuItem.Text = "全自動處理";
            AutoConvertOrderToolStripMenuItem.Click += new EventHandler(AutoConvertOrderToolStripMenuItem_Click);
            // 
            // ErrorOrderToolStripMenuItem
            // 
            ErrorOrderToolStripMenuItem.Name = "ErrorOrderToolStripMenuItem";
            ErrorOrderToolStripMenuItem.Size = new Size(136, 22);
            ErrorOrderToolStripMenuItem.Text = "異常處理";
            ErrorOrderToolStripMenuItem.Click += new EventHandler(ErrorOrderToolStripMenuItem_Click);
            // 
            // NewOrderToolStripMenuItem
            // 
            NewOrderToolStripMenuItem.Name = "NewOrderToolStripMenuItem";
            NewOrderToolStripMenuItem.Size = new Size(124, 22);
            NewOrderToolStripMenuItem.Text = "手動新增";
            NewOrderToolStripMenuItem.Click += new EventHandler(NewOrderToolStripMenuItem_Click);
            // 
            // SearchOrderToolStripMenuItem
            // 
            SearchOrderToolStripMenuItem.Name = "SearchOrderToolStripMenuItem";
            SearchOrderToolStripMenuItem.Size = new Size(124, 22);
            SearchOrderToolStripMenuItem.Text = "查詢訂單";
            SearchOrderToolStripMenuItem.Click += new EventHandler(SearchOrderToolStripMenuItem_Click);
            // 
            // ModifyOrderToolStripMenuItem
            // 
            ModifyOrderToolStripMenuItem.Name = "ModifyOrderToolStripMenuItem";
            ModifyOrderToolStripMenuItem.Size = new Size(124, 22);
            ModifyOrderToolStripMenuItem.Text = "修改訂單";
            ModifyOrderToolStripMenuItem.Click += new EventHandler(ModifyOrderToolStripMenuItem_Click);
            // 
            // DeleteOrderToolStripMenuItem
            // 
            DeleteOrderToolStripMenuItem.Name = "DeleteOrderToolStripMenuItem";
            DeleteOrderToolStripMenuItem.Size = new Size(124, 22);
            DeleteOrderToolStripMenuItem.Text = "刪除訂單";
            DeleteOrderToolStripMenuItem.Click += new EventHandler(DeleteOrderToolStripMenuItem_Click);
            // 
            // AllEditToolStripMenuItem
            // 
            AllEditToolStripMenuItem.Name = "AllEditToolStripMenuItem";
            AllEditToolStripMenuItem.Size = new Size(124, 22);
            AllEditToolStripMenuItem.Text = "綜合處理";
            AllEditToolStripMenuItem.Click += new EventHandler(AllEditToolStripMenuItem_Click);
            // 
            // ProductionOderToolStripMenuItem
            // 
            ProductionOderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { AutoCreateProductionToolStripMenuItem, PrintProductionOrderToolStripMenuItem, MaterialQueryToolStripMenuItem });
            ProductionOderToolStripMenuItem.Name = "ProductionOderToolStripMenuItem";
            ProductionOderToolStripMenuItem.Size = new Size(95, 21);
            ProductionOderToolStripMenuItem.Text = "制造通知單(&P)";
            // 
            // AutoCreateProductionToolStripMenuItem
            // 
            AutoCreateProductionToolStripMenuItem.Name = "AutoCreateProductionToolStripMenuItem";
            AutoCreateProductionToolStripMenuItem.Size = new Size(136, 22);
            AutoCreateProductionToolStripMenuItem.Text = "自動生成";
            AutoCreateProductionToolStripMenuItem.Click += new EventHandler(AutoCreateToolStripMenuItem_Click);
            // 
            // PrintProductionOrderToolStripMenuItem
            // 
            PrintProductionOrderToolStripMenuItem.Name = "PrintProductionOrderToolStripMenuItem";
            PrintProductionOrderToolStripMenuItem.Size = new Size(136, 22);
            PrintProductionOrderToolStripMenuItem.Text = "打印通知單";
            PrintProductionOrderToolStripMenuItem.Click += new EventHandler(PrintProductionOrderToolStripMenuItem_Click);
            // 
            // MaterialQueryToolStripMenuItem
            // 
            MaterialQueryToolStripMenuItem.Name = "MaterialQueryToolStripMenuItem";
            MaterialQueryToolStripMenuItem.Size = new Size(136, 22);
            MaterialQueryToolStripMenuItem.Text = "原料匯總";
            MaterialQueryToolStripMenuItem.Click += new EventHandler(MaterialQueryToolStripMenuItem_Click);
            // 
            // DeliveryToolStripMenuItem
            // 
            DeliveryToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { AutoCreateDeliveryToolStripMenuItem, PrintDeliveryToolStripMenuItem });
            DeliveryToolStripMenuItem.Name = "DeliveryToolStripMenuItem";
            DeliveryToolStripMenuItem.Size = new Size(73, 21);
            DeliveryToolStripMenuItem.Text = "出貨單(&D)";
            // 
            // AutoCreateDeliveryToolStripMenuItem
            // 
            AutoCreateDeliveryToolStripMenuItem.Name = "AutoCreateDeliveryToolStripMenuItem";
            AutoCreateDeliveryToolStripMenuItem.Size = new Size(136, 22);
            AutoCreateDeliveryToolStripMenuItem.Text = "自動生成";
            AutoCreateDeliveryToolStripMenuItem.Click += new EventHandler(AutoCreateDeliveryToolStripMenuItem_Click);
            // 
            // PrintDeliveryToolStripMenuItem
            // 
            PrintDeliveryToolStripMenuItem.Name = "PrintDeliveryToolStripMenuItem";
            PrintDeliveryToolStripMenuItem.Size = new Size(136, 22);
            PrintDeliveryToolStripMenuItem.Text = "打印出貨單";
            PrintDeliveryToolStripMenuItem.Click += new EventHandler(PrintDeliveryToolStripMenuItem_Click);
            // 
            // ModelToolStripMenuItem
            // 
            ModelToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { NewModelToolStripMenuItem, ModelSearchToolStripMenuItem, ModifyModelToolStripMenuItem, multipleModelToolStripMenuItem });
            ModelToolStripMenuItem.Name = "ModelToolStripMenuItem";
            ModelToolStripMenuItem.Size = new Size(88, 21);
            ModelToolStripMenuItem.Text = "模具資料(&M)";
            // 
            // NewModelToolStripMenuItem
            // 
            NewModelToolStripMenuItem.Name = "NewModelToolStripMenuItem";
            NewModelToolStripMenuItem.Size = new Size(180, 22);
            NewModelToolStripMenuItem.Text = "新模具";
            NewModelToolStripMenuItem.Click += new EventHandler(NewModelToolStripMenuItem_Click);
            // 
            // ModelSearchToolStripMenuItem
            // 
            ModelSearchToolStripMenuItem.Name = "ModelSearchToolStripMenuItem";
            ModelSearchToolStripMenuItem.Size = new Size(180, 22);
            ModelSearchToolStripMenuItem.Text = "查詢";
            ModelSearchToolStripMenuItem.Click += new EventHandler(ModelSearchToolStripMenuItem_Click);
            // 
            // ModifyModelToolStripMenuItem
            // 
            ModifyModelToolStripMenuItem.Name = "ModifyModelToolStripMenuItem";
            ModifyModelToolStripMenuItem.Size = new Size(180, 22);
            ModifyModelToolStripMenuItem.Text = "修改";
            ModifyModelToolStripMenuItem.Click += new EventHandler(ModifyModelToolStripMenuItem_Click);
            // 
            // multipleModelToolStripMenuItem
            // 
            multipleModelToolStripMenuItem.Name = "multipleModelToolStripMenuItem";
            multipleModelToolStripMenuItem.Size = new Size(180, 22);
            multipleModelToolStripMenuItem.Text = "重复模具指定";
            multipleModelToolStripMenuItem.Click += new EventHandler(multipleModelToolStripMenuItem_Click);
            // 
            // OtherToolStripMenuItem
            // 
            OtherToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { UserToolStripMenuItem, CustomerToolStripMenuItem, AuthorityToolStripMenuItem, changPwdToolStripMenuItem });
            OtherToolStripMenuItem.Name = "OtherToolStripMenuItem";
            OtherToolStripMenuItem.Size = new Size(60, 21);
            OtherToolStripMenuItem.Text = "其它(&A)";
            // 
            // UserToolStripMenuItem
            // 
            UserToolStripMenuItem.Name = "UserToolStripMenuItem";
            UserToolStripMenuItem.Size = new Size(136, 22);
            UserToolStripMenuItem.Text = "操作員資料";
            UserToolStripMenuItem.Click += new EventHandler(UserToolStripMenuItem_Click);
            // 
            // CustomerToolStripMenuItem
            // 
            CustomerToolStripMenuItem.Name = "CustomerToolStripMenuItem";
            CustomerToolStripMenuItem.Size = new Size(136, 22);
            CustomerToolStripMenuItem.Text = "客戶資料";
            CustomerToolStripMenuItem.Click += new EventHandler(CustomerToolStripMenuItem_Click);
            // 
            // AuthorityToolStripMenuItem
            // 
            AuthorityToolStripMenuItem.Name = "AuthorityToolStripMenuItem";
            AuthorityToolStripMenuItem.Size = new Size(136, 22);
            AuthorityToolStripMenuItem.Text = "權限管理";
            AuthorityToolStripMenuItem.Click += new EventHandler(AuthorityToolStripMenuItem_Click);
            // 
            // changPwdToolStripMenuItem
            // 
            changPwdToolStripMenuItem.Name = "changPwdToolStripMenuItem";
            changPwdToolStripMenuItem.Size = new Size(136, 22);
            changPwdToolStripMenuItem.Text = "密碼修改";
            changPwdToolStripMenuItem.Click += new EventHandler(changPwdToolStripMenuItem_Click);
            // 
            // AboutToolStripMenuItem
            // 
            AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            AboutToolStripMenuItem.Size = new Size(44, 21);
            AboutToolStripMenuItem.Text = "關于";
            AboutToolStripMenuItem.Click += new EventHandler(AboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new Point(0, 710);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(2, 0, 21, 0);
            statusStrip1.Size = new Size(1228, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(32, 17);
            toolStripStatusLabel1.Text = "就緒";
            // 
            // panelMain
            // 
            panelMain.AutoSize = true;
            panelMain.BackgroundImage = Resources.mainBack;
            panelMain.BackgroundImageLayout = ImageLayout.Zoom;
            panelMain.Location = new Point(0, 40);
            panelMain.Margin = new Padding(4);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(300, 150);
            panelMain.TabIndex = 2;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackgroundImage = Resources.mainBack;
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.ClientSize = new Size(1228, 732);
            this.Controls.Add(panelMain);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(menuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = menuStrip1;
            this.Margin = new Padding(4);
            this.Name = "MainWindow";
            this.Text = "樣例公司訂單處理系統";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(MainWindow_Load);
            this.Paint += new PaintEventHandler(MainWindow_Paint);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
