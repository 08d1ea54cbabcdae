/*
 * Exercises the operator, customer, rights and password forms. Each test fills the forms' private
 * controls through Ui, calls their private click handlers, answers the message boxes they raise
 * and then checks the tables with Db. The user and customer forms are opened directly. The rights
 * and password forms are reached by logging in as admin and clicking a main-window menu item.
 */
namespace ellanix.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.other;
    using Xunit;

    public class OtherTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Db.Reset runs before every test method
        /// here and rows from one test are not seen by another.
        /// </summary>
        public OtherTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// Clicks a main-window menu item found by its field name and returns the newest open form
        /// of type T. The click must open the form modelessly, because PerformClick would not
        /// return while a modal form stayed open.
        /// </summary>
        public static T Open<T>(MainWindow main, string menuItem) where T : Form
        {
            Ui.Get<ToolStripMenuItem>(main, menuItem).PerformClick();
            return Application.OpenForms.OfType<T>().Last();
        }

        [Fact]
        public void UserManagerAddsModifiesAndDeletesAnOperator()
        {
            var form = new UserManager();
            form.Show();
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserNumber").Text = "002";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserName").Text = "clerk";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserPwd").Text = "pw";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserPwd2").Text = "pw";
            // The new user is saved with the password exactly as typed, which the query reads back
            // from the pwd column.
            Ui.Click(form, "buttonNew_Click");
            Assert.Equal("pw", Db.Scalar("SELECT pwd FROM user WHERE userNumber = '002' AND userName = 'clerk'"));

            var tree = Ui.Get<TreeView>(form, "treeViewUser");
            // Nodes under the first root are keyed by user number; the 002 node is selected before
            // editing, as a user would select it.
            tree.SelectedNode = tree.Nodes[0].Nodes["002"];
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserName").Text = "clerk2";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserPwd").Text = "pw2";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserPwd2").Text = "pw2";
            Ui.Click(form, "buttonModify_Click");
            Assert.Equal("clerk2/pw2", Db.Scalar("SELECT concat(userName, '/', pwd) FROM user WHERE userNumber = '002'"));
            form.Close();

            // A rename with both password boxes left empty keeps the password.
            form = new UserManager();
            form.Show();
            tree = Ui.Get<TreeView>(form, "treeViewUser");
            tree.SelectedNode = tree.Nodes[0].Nodes["002"];
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserName").Text = "clerk3";
            Ui.Click(form, "buttonModify_Click");
            Assert.Equal("clerk3/pw2", Db.Scalar("SELECT concat(userName, '/', pwd) FROM user WHERE userNumber = '002'"));
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserNumber").Text = "009";
            // No user has number 009, so Modify shows one message. Delete first asks for
            // confirmation, answered Yes, then shows the same not-found message, answered OK.
            Assert.Equal(new[] { "此編號用戶不存在，請重新輸入..." }, Ui.Answer(() => Ui.Click(form, "buttonModify_Click")));
            Assert.Equal(new[] { "你確認要刪除此用戶碼？", "此編號用戶不存在，請重新輸入..." }, Ui.Answer(() => Ui.Click(form, "buttonDelete_Click"), "Yes", "OK"));
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxUserNumber").Text = "002";

            // Checking this box makes the Delete button visible; the delete then removes both the
            // table row and the 002 node from the tree.
            Ui.Get<CheckBox>(form, "checkBoxDeleteShow").CheckState = CheckState.Checked;
            Assert.True(Ui.Get<Button>(form, "buttonDelete").Visible);
            Ui.Answer(() => Ui.Click(form, "buttonDelete_Click"), "Yes");
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM user WHERE userNumber = '002'"));
            Assert.Null(tree.Nodes[0].Nodes["002"]);
            form.Close();
        }

        [Fact]
        public void CustomerManagerKeepsCustomersAndRefusesARepeatedNumber()
        {
            var form = new FormCustomerManager();
            form.Show();
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxCustomerNumber").Text = "C01";
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxCustomerName").Text = "恒達";
            Ui.Click(form, "buttonNew_Click");
            // A second New with the same number C01 raises one message and inserts nothing, so the
            // count stays at 1.
            Assert.Equal(new[] { "此編號客戶已存在，請重新輸入..." }, Ui.Answer(() => Ui.Click(form, "buttonNew_Click")));
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM customer WHERE customerNumber = 'C01'"));

            var tree = Ui.Get<TreeView>(form, "treeViewCustomer");
            tree.SelectedNode = tree.Nodes[0].Nodes["C01"];
            Ui.Get<MaskedTextBox>(form, "maskedTextBoxCustomerName").Text = "恒達鞋業";
            Ui.Click(form, "buttonModify_Click");
            Assert.Equal("恒達鞋業", Db.Scalar("SELECT customerName FROM customer WHERE customerNumber = 'C01'"));
            // The rename reaches both the customer table and the text of the tree node keyed C01.
            Assert.Equal("恒達鞋業", tree.Nodes[0].Nodes["C01"].Text);

            Ui.Get<CheckBox>(form, "checkBoxDeleteShow").CheckState = CheckState.Checked;
            Ui.Answer(() => Ui.Click(form, "buttonDelete_Click"), "Yes");
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM customer"));
            form.Close();
        }

        [Fact]
        public void AuthorityListsTheMenuAndReplacesTheOperatorsRights()
        {
            Db.Exec("INSERT INTO user (userNumber, userName, pwd) VALUES ('002', 'clerk', 'pw')");
            Db.Exec("INSERT INTO authority (userName, menu) VALUES ('clerk', '出貨單(&D)')");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = Open<FormAuthority>(main, "AuthorityToolStripMenuItem");
            var list = Ui.Get<CheckedListBox>(form, "checkedListBoxMenu");
            // The list holds 27 menu names, and choosing clerk checks exactly the one menu stored
            // in authority for that user.
            Assert.Equal(27, list.Items.Count);
            Ui.Get<ComboBox>(form, "comboBoxUserName").SelectedItem = "clerk";
            Assert.Equal(new object[] { "出貨單(&D)" }, list.CheckedItems.Cast<object>());

            list.SetItemChecked(list.Items.IndexOf("出貨單(&D)"), false);
            list.SetItemChecked(list.Items.IndexOf("訂單業務(&O)"), true);
            list.SetItemChecked(list.Items.IndexOf("自動生成"), true);
            // After the save, the clerk's rows equal the checked items: the unchecked 出貨單(&D) row
            // is gone and the two newly checked menus are present, listed in menu order by the
            // query.
            Ui.Answer(() => Ui.Click(form, "buttonSave_Click"));
            Assert.Equal("自動生成,訂單業務(&O)", Db.Scalar("SELECT group_concat(menu ORDER BY menu) FROM authority WHERE userName = 'clerk'"));
            main.Close();
        }

        [Fact]
        public void ChangePwdNeedsTheOldPasswordAndTwoEqualNewOnes()
        {
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = Open<FormChangePwd>(main, "changPwdToolStripMenuItem");
            Ui.Get<TextBox>(form, "textBoxOldPwd").Text = "wrong";
            Ui.Get<TextBox>(form, "textBoxNewPwd").Text = "new";
            Ui.Get<TextBox>(form, "textBoxNewPwd2").Text = "new";
            // This try has equal new passwords but a wrong old one. The next try has the right old
            // one but different new ones. Each shows one message, and the pwd check after them
            // shows the stored password unchanged.
            Assert.Equal(new[] { "舊密碼錯誤，請檢查后再試..." }, Ui.Answer(() => Ui.Click(form, "buttonOK_Click")));
            Ui.Get<TextBox>(form, "textBoxOldPwd").Text = "admin";
            Ui.Get<TextBox>(form, "textBoxNewPwd2").Text = "other";
            Assert.Equal(new[] { "兩次密碼輸入不一致，請檢查后再試..." }, Ui.Answer(() => Ui.Click(form, "buttonOK_Click")));
            Assert.Equal("admin", Db.Scalar("SELECT pwd FROM user WHERE userName = 'admin'"));
            Ui.Get<TextBox>(form, "textBoxNewPwd2").Text = "new";
            // Only with the right old password and two equal new ones does the save succeed and
            // store the new password.
            Assert.Equal(new[] { "密碼修改成功!" }, Ui.Answer(() => Ui.Click(form, "buttonOK_Click")));
            Assert.Equal("new", Db.Scalar("SELECT pwd FROM user WHERE userName = 'admin'"));
            main.Close();
        }
    }
}
