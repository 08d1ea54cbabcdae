/*
 * Lets the user filter mold records by up to two conditions, each a column, an operator and a
 * typed value, joined by "和" (and) or "或" (or), and shows the rows returned. Load fills the two
 * lookup dictionaries and the first condition's lists, while the second condition's lists are
 * filled when its column box is first entered. OKbutton_Click builds the where text from the
 * lookups, passes the typed values as MySQL parameters, replaces ModelSearchList with the result
 * and rebinds the grid through InitModelSearchdataGrid. Double-clicking a row writes its
 * modelNumber to ModelManager.modelNumberStr and closes the form.
 */
using MySql.Data.MySqlClient;
using ellanix.lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ellanix
{
    public partial class ModelSearchForm : Form
    {
        /// <summary>
        /// Maps each column caption shown to the user to the column name written into the SQL text.
        /// </summary>
        Dictionary<string, string> colLists = new Dictionary<string, string>();

        /// <summary>
        /// Maps operator captions to SQL operators; "包含" maps to like, which also makes
        /// OKbutton_Click wrap the value in %.
        /// </summary>
        Dictionary<string, string> opraters = new Dictionary<string, string>();

        /// <summary>
        /// Rows bound to the grid; the double-click handler indexes this list by the grid row
        /// index, so the grid must stay bound to the current instance.
        /// </summary>
        List<ModelSearch> ModelSearchList = new List<ModelSearch>();

        public ModelSearchForm()
        {
            InitializeComponent();
        }

        private void ModelSearch_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            ModelSearchList.Add(new ModelSearch());  // 不然定义绑定值为null无法显示表头
            this.ModeldataGridView.DataSource = ModelSearchList;

            colLists.Add("模具代號", "modelNumber");
            colLists.Add("品名", "product");
            colLists.Add("品牌", "brand");
            colLists.Add("使用物料", "rawMaterial");
            colLists.Add("客戶名稱", "customerName");

            opraters.Add("包含", "like");
            opraters.Add("等于", "=");
            opraters.Add("大于", ">");
            opraters.Add("大于等于", ">=");
            opraters.Add("小于", "<");
            opraters.Add("小于等于", "<=");
            foreach (var item in colLists.Keys)
            {
                Col1comboBox.Items.Add(item);
            }
            foreach (var item in opraters.Keys)
            {
                Oprater1comboBox.Items.Add(item);
            }
            // Setting Text to the first item selects it, so the first condition starts as "模具代號
            // 包含" and counts as selected in OKbutton_Click.
            this.Col1comboBox.Text = Col1comboBox.Items[0].ToString();
            this.Oprater1comboBox.Text = Oprater1comboBox.Items[0].ToString();
            InitModelSearchdataGrid();
        }

        private void Col2comboBox_Enter(object sender, EventArgs e)
        {
            // Picks "和" when no join is chosen yet, so a second condition always has a join to
            // attach with.
            if (!AndradioButton.Checked && !OrradioButton.Checked)
            {
                AndradioButton.Checked = true;
            }
            // Fills the lists only once; Clearbutton blanks their text but keeps the items, so
            // later entries add no duplicates.
            if (Col2comboBox.Items.Count <= 0)
            {

                foreach (var item in colLists.Keys)
                {
                    Col2comboBox.Items.Add(item);
                }
                foreach (var item in opraters.Keys)
                {
                    Oprater2comboBox.Items.Add(item);
                }
                this.Col2comboBox.Text = Col2comboBox.Items[0].ToString();
                this.Oprater2comboBox.Text = Oprater2comboBox.Items[0].ToString();
            }
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            ModelSearchList.Clear();
            string colOne = " ";
            string colTwo = " ";
            List<object> parameters = new List<object>();

            if (Col1comboBox.SelectedIndex >= 0 && Oprater1comboBox.SelectedIndex >= 0)
            {
                // Column and operator come only from the two lookup tables, and the typed value
                // goes in as a parameter, inside % for "包含". For example, "模具代號" with "包含"
                // gives " modelNumber like @value1 ".
                colOne = string.Format(" {0} {1} @value1 ", colLists[Col1comboBox.Text], opraters[Oprater1comboBox.Text]);
                parameters.Add(new MySqlParameter("@value1", opraters[Oprater1comboBox.Text] == "like" ? "%" + Col1textBox.Text + "%" : Col1textBox.Text));
            }
            // The second fragment is built only with a join and both boxes selected; for example
            // "和" with "品牌 等于" gives " and  brand = @value2 ".
            if (AndradioButton.Checked || OrradioButton.Checked)
            {
                if (AndradioButton.Checked && Col2comboBox.SelectedIndex >= 0 && Oprater2comboBox.SelectedIndex >= 0)
                {
                    colTwo = string.Format(" and  {0} {1} @value2 ", colLists[Col2comboBox.Text], opraters[Oprater2comboBox.Text]);
                    parameters.Add(new MySqlParameter("@value2", opraters[Oprater2comboBox.Text] == "like" ? "%" + Col2textBox.Text + "%" : Col2textBox.Text));
                }
                else if (OrradioButton.Checked && Col2comboBox.SelectedIndex >= 0 && Oprater2comboBox.SelectedIndex >= 0)
                {
                    colTwo = string.Format(" or  {0} {1} @value2 ", colLists[Col2comboBox.Text], opraters[Oprater2comboBox.Text]);
                    parameters.Add(new MySqlParameter("@value2", opraters[Oprater2comboBox.Text] == "like" ? "%" + Col2textBox.Text + "%" : Col2textBox.Text));
                }

            }
            using(WeltaDexEntities db = new WeltaDexEntities())
            {
                // Both fragments follow where directly, and the eight selected columns come back
                // in the order InitModelSearchdataGrid labels them.
                string strSql = string.Format("select modelnumber," +
                    "product," +
                    "brand," +
                    "confirmDate," +
                    "dosageForUnit," +
                    "rawMaterial," +
                    "modelAlias," +
                    "customerName from model where  {0} {1}; ", colOne, colTwo);

                // The query result replaces the list instance rather than filling the cleared one,
                // which is why the grid is rebound afterwards.
                ModelSearchList = db.Database.SqlQuery<ModelSearch>(strSql, parameters.ToArray()).ToList() ;
            }
            InitModelSearchdataGrid();
        }

        /// <summary>
        /// 初始化模具查询检查
        /// </summary>
        private void InitModelSearchdataGrid()
        {
            // Clearing DataSource first forces a full rebind even when the same list is assigned
            // again; headers are then set by position, so columns 0 to 7 must exist.
            ModeldataGridView.DataSource = null;
            ModeldataGridView.DataSource = ModelSearchList;
            ModeldataGridView.Columns[0].HeaderCell.Value = "模具代號";
            ModeldataGridView.Columns[1].HeaderCell.Value = "產品";
            ModeldataGridView.Columns[2].HeaderCell.Value = "品牌";
            ModeldataGridView.Columns[3].HeaderCell.Value = "確認日期";
            ModeldataGridView.Columns[4].HeaderCell.Value = "原料用量";
            ModeldataGridView.Columns[5].HeaderCell.Value = "原料";
            ModeldataGridView.Columns[6].HeaderCell.Value = "模具別名";
            ModeldataGridView.Columns[7].HeaderCell.Value = "客戶名稱";
        }

        /// <summary>
        /// Blanking the second condition's text drops its selection, so OKbutton_Click leaves it
        /// out until it is chosen again; the rebind keeps the rows already shown.
        /// </summary>
        private void Clearbutton_Click(object sender, EventArgs e)
        {
            this.Col1comboBox.Text = Col1comboBox.Items[0].ToString();
            this.Oprater1comboBox.Text = Oprater1comboBox.Items[0].ToString();
            this.Col1textBox.Text = "";
            this.Col2comboBox.Text = "";
            this.Oprater2comboBox.Text = "";
            this.Col2textBox.Text = "";
            this.AndradioButton.Checked = false;
            this.OrradioButton.Checked = false;
            InitModelSearchdataGrid();
        }

        private void ModeldataGridView_DoubleClick(object sender, EventArgs e)
        {
            // With no current row there is no index to read into ModelSearchList.
            if (ModeldataGridView.CurrentRow == null)
            {
                return;
            }
            // 双击选中,设置全局的modelNumber, 这样在model相关的其他Form 就能获取值
            ModelManager.modelNumberStr = ModelSearchList[ModeldataGridView.CurrentRow.Index].modelNumber;
            this.Close();
        }

        /// <summary>
        /// Any key pressed while the search button has focus runs the same search as a click.
        /// </summary>
        private void OKbutton_KeyDown(object sender, KeyEventArgs e)
        {
            OKbutton_Click(sender, e);
        }

    }
}
