/*
 * Covers start-up and the main menu. LogIn shows the main window, fills in and confirms the login
 * dialog it opens, and returns the window, which the other test classes reuse. The tests check
 * that an operator sees only the menus granted in authority, that every leaf menu entry opens a
 * form, that a wrong password keeps the login open, and what the about box shows.
 */
namespace ellanix.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class StartTests
    {
        public StartTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// Starts the main window as Program does and logs in through its login dialog.
        /// </summary>
        public static MainWindow LogIn(string name, string pwd)
        {
            var main = new MainWindow();
            // Show does not return while the modal login is open, so the step passed to Ui.While
            // fills in the name and password and presses OK from the timer.
            Ui.While(main.Show, form =>
            {
                Ui.Get<ComboBox>(form, "comboBoxUserName").SelectedItem = name;
                Ui.Get<TextBox>(form, "textBoxPwd").Text = pwd;
                Ui.Click(form, "buttonOK_Click");
            });
            return main;
        }

        [Fact]
        public void LoginShowsOnlyTheMenusOfTheOperatorsRights()
        {
            Db.Exec("INSERT INTO user (userNumber, userName, pwd) VALUES ('002', 'clerk', 'pw')");
            Db.Exec("INSERT INTO authority (userName, menu) VALUES ('clerk', '訂單業務(&O)'), ('clerk', '導入訂單'), ('clerk', '自動轉換'), ('clerk', '異常處理')");
            MainWindow main = LogIn("clerk", "pw");
            var menus = Ui.Get<MenuStrip>(main, "menuStrip1").Items.Cast<ToolStripMenuItem>().ToList();
            Assert.Equal("clerk", MainWindow.userName);
            // Only the granted top menu and 關于 stay available. Under the first menu only 導入訂單 and
            // 自動轉換 do, although clerk also has a row for 異常處理.
            Assert.Equal(new[] { "訂單業務(&O)", "關于" }, menus.Where(m => m.Available).Select(m => m.Text));
            Assert.Equal(new[] { "導入訂單", "自動轉換" }, menus[0].DropDownItems.Cast<ToolStripItem>().Where(m => m.Available).Select(m => m.Text));
            main.Close();

            main = LogIn("admin", "admin");
            // When logged in as admin, every top-level menu is available.
            Assert.All(Ui.Get<MenuStrip>(main, "menuStrip1").Items.Cast<ToolStripItem>(), m => Assert.True(m.Available));
            main.Close();
        }

        [Fact]
        public void EveryMenuEntryOpensItsForm()
        {
            MainWindow main = LogIn("admin", "admin");
            var entries = new List<ToolStripMenuItem>();
            // A depth-first walk over the menu tree keeps only leaf entries, those without
            // drop-down items; the cast expects every item to be a ToolStripMenuItem.
            var items = new Stack<ToolStripItem>(Ui.Get<MenuStrip>(main, "menuStrip1").Items.Cast<ToolStripItem>());
            while (items.Count > 0)
            {
                var item = (ToolStripMenuItem)items.Pop();
                item.DropDownItems.Cast<ToolStripItem>().ToList().ForEach(items.Push);
                if (item.DropDownItems.Count == 0)
                {
                    entries.Add(item);
                }
            }
            var opened = new List<string>();
            foreach (ToolStripMenuItem entry in entries)
            {
                int before = Application.OpenForms.Count, modals = opened.Count;
                Ui.While(entry.PerformClick, modal =>
                {
                    opened.Add(modal.GetType().Name);
                    modal.Close();
                });
                // An entry passes if it left a new modeless form open or raised a modal one, which
                // the step records by type name and closes.
                Assert.True(Application.OpenForms.Count > before || opened.Count > modals, entry.Text);
            }
            // The four names below are forms that some entry opened modally.
            Assert.Equal(22, entries.Count);
            Assert.Contains("UserManager", opened);
            Assert.Contains("FormCustomerManager", opened);
            Assert.Contains("AboutBox1", opened);
            Assert.Contains("ModelSearchForm", opened);
            main.Close();
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndStaysOpen()
        {
            var login = new FormLogin();
            login.Show();
            Ui.Get<TextBox>(login, "textBoxPwd").Text = "wrong";
            Assert.Equal(new[] { "操作員或密碼錯誤，請檢查后再試..." }, Ui.Answer(() => Ui.Click(login, "buttonOK_Click")));
            // The refused login shows one message, stays visible and leaves DialogResult at None.
            Assert.True(login.Visible);
            Assert.Equal(DialogResult.None, login.DialogResult);
            login.Close();
        }

        [Fact]
        public void AboutBoxShowsTheAssemblysNameAndVersion()
        {
            var about = new AboutBox1();
            Assert.Contains("樣例公司訂單處理系統", about.Text);
            // The about box fills its title and version label when constructed, without being
            // shown.
            Assert.Equal("版本 1.0.0.0", Ui.Get<Label>(about, "labelVersion").Text);
        }
    }
}
