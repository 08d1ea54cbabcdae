/*
 * Drives the mould forms: creating a mould with its size grid, searching moulds by one or two
 * conditions joined by And or Or, opening a found mould for modification, and adding and deleting
 * repeated-mould rules. Each test starts from a database rebuilt by Db.Reset and checks the stored
 * rows with Db.Scalar.
 */
namespace ellanix.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using ellanix.lib;
    using ellanix.modelManager;
    using Xunit;

    public class ModelTests
    {
        public ModelTests()
        {
            Db.Reset();
        }

        /// <summary>
        /// Fills the mould fields a save needs apart from sizes, with a fixed product, material and
        /// dosage; only the number and the brand vary per call.
        /// </summary>
        private static void Fill(ModelManager form, string number, string brand)
        {
            Ui.Get<TextBox>(form, "textBoxModelNumber").Text = number;
            Ui.Get<TextBox>(form, "textBoxProduct").Text = "後跟片";
            Ui.Get<TextBox>(form, "textBoxBrand").Text = brand;
            Ui.Get<TextBox>(form, "textBoxRawMaterial").Text = "TPU";
            Ui.Get<TextBox>(form, "textBoxDosageForUnit").Text = "12";
        }

        [Fact]
        public void NewMouldIsSavedWithItsSizesAndNeedsAFreshNumber()
        {
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<ModelManager>(main, "NewModelToolStripMenuItem");
            // Saving before any field is filled must be refused with the prompt for a mould
            // number.
            Assert.Equal(new[] { "請輸入模具代號!" }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click")));
            Fill(form, "585", "NB");
            var sizes = Ui.Get<DataGridView>(form, "dataGridViewSizes");
            sizes.Rows.Add("M", "7", "50");
            // The second row's 60.5 checks that a fractional price weight is stored as typed, read
            // back below as M8:60.5.
            sizes.Rows.Add("M", "8", "60.5");
            Assert.Equal(new[] { "保存成功" }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click")));
            Assert.Equal("後跟片/NB/TPU/12", Db.Scalar("SELECT concat(product, '/', brand, '/', rawMaterial, '/', dosageForUnit) FROM model WHERE modelNumber = '585'"));
            Assert.Equal("M7:50,M8:60.5", Db.Scalar("SELECT group_concat(style, size, ':', priceWeight ORDER BY size) FROM modelSize WHERE modelNumber = '585'"));

            // A second form given the same number 585 must be turned away with the already-exists
            // message, and the model table keeps its single row.
            form = OtherTests.Open<ModelManager>(main, "NewModelToolStripMenuItem");
            Fill(form, "585", "NB");
            Assert.Equal(new[] { "此模具代號已存在，請重新輸入..." }, Ui.Answer(() => Ui.Click(form, "buttonSave_Click")));
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM model"));
            main.Close();
        }

        [Fact]
        public void SearchFindsMouldsByOneOrTwoConditions()
        {
            Db.Exec("INSERT INTO model (modelNumber, brand, product) VALUES ('585', 'NB', '後跟片'), ('586', 'NB', '鞋扣'), ('247D', 'AD', '後套')");
            var search = new ModelSearchForm();
            search.Show();
            Ui.Get<ComboBox>(search, "Col1comboBox").SelectedItem = "品牌";
            Ui.Get<ComboBox>(search, "Oprater1comboBox").SelectedItem = "包含";
            Ui.Get<TextBox>(search, "Col1textBox").Text = "N";
            Ui.Click(search, "OKbutton_Click");
            // Brand containing N matches 585 and 586 but not 247D of brand AD; the list is sorted
            // here because the order the form returns is not what this test checks.
            Assert.Equal(new[] { "585", "586" }, Ui.Get<System.Collections.Generic.List<ModelSearch>>(search, "ModelSearchList").Select(x => x.modelNumber).OrderBy(x => x));

            Ui.Click(search, "Col2comboBox_Enter");
            // Entering the second column box must select And as the default join.
            Assert.True(Ui.Get<RadioButton>(search, "AndradioButton").Checked);
            Ui.Get<ComboBox>(search, "Col2comboBox").SelectedItem = "品名";
            Ui.Get<ComboBox>(search, "Oprater2comboBox").SelectedItem = "包含";
            Ui.Get<TextBox>(search, "Col2textBox").Text = "扣";
            Ui.Click(search, "OKbutton_Click");
            // With And, brand containing N and product containing 扣 leave only 586.
            Assert.Equal(new[] { "586" }, Ui.Get<System.Collections.Generic.List<ModelSearch>>(search, "ModelSearchList").Select(x => x.modelNumber));

            Ui.Get<RadioButton>(search, "OrradioButton").Checked = true;
            Ui.Click(search, "OKbutton_Click");
            // With Or, the same two conditions give 585 and 586 for brand N united with 586 for 扣,
            // so two moulds; 247D still matches neither.
            Assert.Equal(2, Ui.Get<System.Collections.Generic.List<ModelSearch>>(search, "ModelSearchList").Count);
            search.Close();
        }

        [Fact]
        public void ModifyOpensTheMouldChosenInTheSearchAndSavesItsChanges()
        {
            Db.Exec("INSERT INTO model (modelNumber, brand, product) VALUES ('585', 'NB', '後跟片'), ('586', 'NB', '鞋扣')");
            Db.Exec("INSERT INTO modelSize (modelNumber, style, size, priceWeight) VALUES ('586', 'M', '7', 50), ('586', 'M', '8', 60)");
            MainWindow main = StartTests.LogIn("admin", "admin");
            ModelManager form = null;
            Ui.While(() => form = OtherTests.Open<ModelManager>(main, "ModifyModelToolStripMenuItem"), search =>
            {
                Ui.Get<TextBox>(search, "Col1textBox").Text = "586";
                Ui.Click(search, "OKbutton_Click");
                var grid = Ui.Get<DataGridView>(search, "ModeldataGridView");
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Ui.Click(search, "ModeldataGridView_DoubleClick");
            });
            // Double-clicking the found row must leave 586 in the static
            // ModelManager.modelNumberStr and load that mould into the form opened from the menu.
            Assert.Equal("586", ModelManager.modelNumberStr);
            Assert.Equal("鞋扣", Ui.Get<TextBox>(form, "textBoxProduct").Text);
            var sizes = Ui.Get<DataGridView>(form, "dataGridViewSizes");
            Assert.Equal(3, sizes.Rows.Count);
            Ui.Get<TextBox>(form, "textBoxProduct").Text = "眼扣";
            // Row 0 is M7 here; removing it and adding L9 must replace the stored sizes, so the
            // table ends with exactly L9 and M8.
            sizes.Rows.RemoveAt(0);
            sizes.Rows.Add("L", "9", "70");
            Ui.Answer(() => Ui.Click(form, "buttonSave_Click"));
            Assert.Equal("眼扣", Db.Scalar("SELECT product FROM model WHERE modelNumber = '586'"));
            Assert.Equal("L9,M8", Db.Scalar("SELECT group_concat(style, size ORDER BY size DESC) FROM modelSize WHERE modelNumber = '586'"));
            // A count of 2 shows the save updated 586 in place rather than inserting another
            // mould.
            Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM model"));
            main.Close();
        }

        [Fact]
        public void RepeatedMouldRulesAreAddedAndDeleted()
        {
            Db.Exec("INSERT INTO model (modelNumber) VALUES ('585'), ('585+1')");
            MainWindow main = StartTests.LogIn("admin", "admin");
            var form = OtherTests.Open<MultipleModelManagerForm>(main, "multipleModelToolStripMenuItem");
            // With all fields empty the add is refused with the prompt to check the input.
            Assert.Equal(new[] { "請檢查輸入的內容,然后再試..." }, Ui.Answer(() => Ui.Click(form, "buttonAdd_Click")));
            Ui.Get<TextBox>(form, "textBoxInitModelNumber").Text = "585";
            Ui.Get<TextBox>(form, "textBoxKeyWord").Text = "前片";
            Ui.Get<ComboBox>(form, "comboBoxModelNumber").SelectedItem = "585+1";
            Ui.Click(form, "buttonAdd_Click");
            Assert.Equal("585/前片/585+1", Db.Scalar("SELECT concat(initmodelNumber, '/', keyWordStr, '/', modelNumber) FROM multiplelModel"));
            var grid = Ui.Get<DataGridView>(form, "dataGridView1");
            Assert.Equal(1, grid.Rows.Count);
            grid.CurrentCell = grid.Rows[0].Cells[0];
            // The delete asks for confirmation and, answered Yes, must remove the rule from both
            // the table and the grid.
            Ui.Answer(() => Ui.Click(form, "buttonDelete_Click"), "Yes");
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM multiplelModel"));
            Assert.Equal(0, grid.Rows.Count);
            main.Close();
        }
    }
}
