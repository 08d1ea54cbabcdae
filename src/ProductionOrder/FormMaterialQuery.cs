/*
 * Lets the user build up to two filter conditions and an optional grouping over the materialQuery
 * table, runs them as one parameterized SQL query, shows the rows in a grid and exports them to
 * CSV. The Leave, Enter and CheckedChanged handlers each build one piece of the query and store it
 * in the shared string fields. buttonSerach_Click joins those pieces into the final statement. A
 * condition exists only after its value text box loses focus, and entering a column combo box
 * wipes that condition again, so the user must edit in that order.
 */
using ellanix.lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using MySql.Data.MySqlClient;
namespace ellanix.ProductionOrder
{
    public partial class FormMaterialQuery : Form
    {
        /// <summary>
        /// Maps display labels to column names. Only these values ever reach the SQL text as
        /// identifiers, and its keys also fill the column and group combo boxes.
        /// </summary>
        Dictionary<string, string> DiccolLists = new Dictionary<string, string>();
        Dictionary<string, string> Dicopraters = new Dictionary<string, string>();
        /// <summary>
        /// List shown by the grid and written by the export. Load seeds it with one empty
        /// MaterialQuery, so that row is what the grid shows and exports before the first search.
        /// </summary>
        List<MaterialQuery> materialQueries = new List<MaterialQuery>();
        /// <summary>
        /// ifstr1 holds the "where ..." clause and ifstr2 the "and/or ..." clause, each with its
        /// column, operator and parameter name. An empty string means that condition is not set.
        /// </summary>
        string ifstr1 = "";
        string ifstr2 = "";
        string groupStr = "";
        string ifjoinStr = "";
        string value1 = "";
        string value2 = "";
        public FormMaterialQuery()
        {
            InitializeComponent();
        }

        private void FormMaterialQuery_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            using (WeltaDexEntities db=new WeltaDexEntities())
            {
                List<MaterialQuery> datas = db.Database.SqlQuery<MaterialQuery>("select * from materialQuery where printDate > DATE_SUB(now(), INTERVAL 1 month);").ToList();    
            }
            DiccolLists.Add("模具代號", "modelnumber");
            DiccolLists.Add("品名", "product");
            DiccolLists.Add("訂單號碼", "orderNumber");
            DiccolLists.Add("訂購單號", "purchase");
            DiccolLists.Add("使用物料", "materialName");
            DiccolLists.Add("制單打印日期", "printDate");
            DiccolLists.Add("ID號", "orderGUID");
            // The value of a like condition is bound inside %, so it matches part of a value.
            Dicopraters.Add("包含", "like");
            Dicopraters.Add("等于", "=");
            Dicopraters.Add("大于", ">");
            Dicopraters.Add("大于等于", ">=");
            Dicopraters.Add("小于", "<");
            Dicopraters.Add("小于等于", "<=");
            // Only the first condition's combo boxes are filled here; comboBoxCol2_Enter fills the
            // second pair the first time it is entered.
            initColList(comboBoxCol1);
            initOpraterList(comboBoxOprater1);
            materialQueries.Add(new MaterialQuery());
            InitDataGridView1();
            initColList(comboBoxGroupLists);
        }
        private void initColList(ComboBox comboBox){
            foreach (var item in DiccolLists.Keys)
            {
                comboBox.Items.Add(item);
            }
        }
        private void initOpraterList(ComboBox comboBox)
        {
            foreach (var item in Dicopraters.Keys)
            {
                comboBox.Items.Add(item);
            }
        }

        /// <summary>
        /// Defaults the join to And, fills the second-condition combo boxes only when they are
        /// still empty so their entries are not duplicated, and drops any earlier second condition
        /// so it must be rebuilt by leaving textBoxCol2.
        /// </summary>
        private void comboBoxCol2_Enter(object sender, EventArgs e)
        {
            if (!radioButtonAnd.Checked && !radioButtonOr.Checked)
            {
                radioButtonAnd.Checked = true;
            }
            if (comboBoxCol2.Items.Count <=0)
            {
                initColList(comboBoxCol2);
                initOpraterList(comboBoxOprater2);
            }
            textBoxCol2.Text = "";
            ifstr2 = "";
            
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Resets the first condition to the first column and first operator in the lists.
            // Emptying the fragments makes a search fail its check until textBoxCol1 is left
            // again.
            comboBoxCol1.Text = comboBoxCol1.Items[0].ToString();
            comboBoxOprater1.Text = comboBoxOprater1.Items[0].ToString();
            textBoxCol1.Text = "";
            radioButtonAnd.Checked = false;
            radioButtonOr.Checked = false;
            comboBoxCol2.Text = "";
            comboBoxOprater2.Text = "";
            textBoxCol2.Text = "";
            ifstr1 = ifstr2 = ifjoinStr = "";
            checkBoxGroupFlag.Checked = false;
            comboBoxGroupLists.Text = "";
        }

        private void checkBoxGroupFlag_CheckedChanged(object sender, EventArgs e)
        {
            // Items[0] throws if the group list is empty; the catch swallows that and leaves the
            // text blank, so no group clause is built.
            try
            {
                if (comboBoxGroupLists.Text.Length <=0)
                {
                    comboBoxGroupLists.Text = comboBoxGroupLists.Items[0].ToString();
                }
            }
            catch (Exception) { }

            if (checkBoxGroupFlag.Checked && comboBoxGroupLists.Text.Length > 0)
            {
                
                groupStr = "group by " + DiccolLists[comboBoxGroupLists.Text];
            }else{
                groupStr = "";
            }
        }

        private void textBoxCol1_Leave(object sender, EventArgs e)
        {
            // Only the column name and operator come from the fixed dictionaries; the typed value
            // is bound as @value1. Until both combo boxes hold a dictionary key there is no
            // condition.
            if (!DiccolLists.ContainsKey(comboBoxCol1.Text) || !Dicopraters.ContainsKey(comboBoxOprater1.Text))
            {
                return;
            }
            // For 品名 with 包含 and text "abc" this gives "where product  like @value1", and value1
            // becomes "%abc%".
            ifstr1 = string.Format("where {0}  {1} @value1",DiccolLists[comboBoxCol1.Text],Dicopraters[comboBoxOprater1.Text]);
            value1 = Dicopraters[comboBoxOprater1.Text] == "like" ? "%" + textBoxCol1.Text + "%" : textBoxCol1.Text;
        }

        private void textBoxCol2_Leave(object sender, EventArgs e)
        {
            if (radioButtonAnd.Checked)
            {
                ifjoinStr = "and";
            }
            if (radioButtonOr.Checked)
            {
                ifjoinStr = "or";
            }
            // ifjoinStr keeps its last value if neither radio button is checked. Until both combo
            // boxes hold a dictionary key there is no second condition.
            if (!DiccolLists.ContainsKey(comboBoxCol2.Text) || !Dicopraters.ContainsKey(comboBoxOprater2.Text))
            {
                return;
            }
            // For 或 with 訂單號碼 and 等于 this gives "or  orderNumber =  @value2", which follows ifstr1
            // directly in the SQL.
            ifstr2 = string.Format("{0}  {1} {2}  @value2", ifjoinStr, DiccolLists[comboBoxCol2.Text], 
                Dicopraters[comboBoxOprater2.Text]);
            value2 = Dicopraters[comboBoxOprater2.Text] == "like" ? "%" + textBoxCol2.Text + "%" : textBoxCol2.Text;
        }
        /// <summary>
        /// Rebinds the grid to materialQueries and sets Chinese headers by column index. The
        /// headers therefore depend on the property order of MaterialQuery, and any column after
        /// index 11 keeps its default header.
        /// </summary>
        private void InitDataGridView1() 
        {
            // Clearing DataSource first makes the grid rebind even when the same list instance is
            // assigned again.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = materialQueries;
            dataGridView1.Columns[0].HeaderCell.Value = "訂單號碼";
            dataGridView1.Columns[1].HeaderCell.Value = "訂購單號";
            dataGridView1.Columns[2].HeaderCell.Value = "產品";
            dataGridView1.Columns[3].HeaderCell.Value = "顏色";
            dataGridView1.Columns[4].HeaderCell.Value = "訂單類型";
            dataGridView1.Columns[5].HeaderCell.Value = "數量匯總(雙)";
            dataGridView1.Columns[6].HeaderCell.Value = "用量匯總(KG)";
            dataGridView1.Columns[7].HeaderCell.Value = "原料名稱";
            dataGridView1.Columns[8].HeaderCell.Value = "模具號碼";
            dataGridView1.Columns[9].HeaderCell.Value = "訂單日期";
            dataGridView1.Columns[10].HeaderCell.Value = "制造單打印日期";
            dataGridView1.Columns[11].HeaderCell.Value = "制造單打印人員";
        }

        private void buttonSerach_Click(object sender, EventArgs e)
        {
            // A search needs a first condition, and a second condition needs a join word.
            if ((ifstr2.Length > 0 && ifjoinStr.Length <= 0) || ifstr1.Length <= 0)
            {
                MessageBox.Show("條件設置不合理，請正確設定查詢條件!");
                return;
            }
            materialQueries.Clear();
            // With the example fragments and grouping on 品名, the statement ends "FROM
            // WeltaDex.materialQuery where product  like @value1 group by product". Without a
            // group clause, the sum() calls collapse all matching rows into one result row.
            string sql = string.Format(@"SELECT orderNumber,  purchase,  product,color,  orderType,  sum(totalNumbers) as totalNumbers , 
                                            sum(dosage) as dosage,  materialName,  modelnumber ,  orderDate,  printDate ,printUserName ,  orderGUID 
                                                         FROM WeltaDex.materialQuery  {0}  {1}  {2}", ifstr1, ifstr2, groupStr);
            List<object> parameters = new List<object>();
            parameters.Add(new MySqlParameter("@value1", value1));
            // @value2 is bound only when the second condition is in the SQL text, matching the
            // placeholders that are present.
            if (ifstr2.Length > 0)
            {
                parameters.Add(new MySqlParameter("@value2", value2));
            }
            using (WeltaDexEntities db = new WeltaDexEntities())
            {
                
                // The query result replaces the list object, which is why the grid is bound again
                // right after.
                materialQueries = db.Database.SqlQuery<MaterialQuery>(sql, parameters.ToArray()).ToList();
                if (materialQueries.Count <=0 )
                {
                    MessageBox.Show("沒有對應的數據!");
                }
                InitDataGridView1();
            }
        }

        /// <summary>
        /// Changes the group column only while grouping is on; with the box unchecked,
        /// checkBoxGroupFlag_CheckedChanged has already emptied groupStr.
        /// </summary>
        private void comboBoxGroupLists_SelectedValueChanged(object sender, EventArgs e)
        {
            if (checkBoxGroupFlag.Checked)
            {
                groupStr = "group by " + DiccolLists[comboBoxGroupLists.Text];
            }
        }

        private void comboBoxCol1_Enter(object sender, EventArgs e)
        {
            // Entering the first column box discards the first condition, so it is rebuilt from
            // the new choices when textBoxCol1 is left.
            textBoxCol1.Text = "";
            ifstr1 = "";
        }

        private void buttonExportData_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "數據交換文件 (*.csv) | *.csv";
            if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // FileMode.Create overwrites an existing file of the same name. The finally block
            // closes the stream even if a write throws.
            FileStream fs = new FileStream(sfd.FileName, FileMode.Create);
            try
            {
                // Encoding.UTF8 writes a byte-order mark before the header line.
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
                sw.WriteLine("訂單號碼,訂購單號,產品,顏色,訂單類型(1:裲單0:正單),匯總數量,匯總原料用量,物料名稱,模具代碼,訂單日期,制單打印日期,制單打印人員,ID");
                foreach (var item in materialQueries)
                {
                    // Each row is written through the item's ToString(), so the CSV columns depend
                    // on how MaterialQuery formats itself.
                    sw.WriteLine(item);
                }
                sw.WriteLine("");
                sw.Flush();
            }
            finally
            {
                fs.Close();
            }
            MessageBox.Show("導出成功!");
        }

    }
}
