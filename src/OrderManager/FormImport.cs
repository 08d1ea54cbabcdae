using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ellanix.lib.OrderFromXLS;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace ellanix.OrderManager
{
    public partial class FormImport : Form
    {
        string sourFile;
        public static string userName;
        public static string customerName;

        public FormImport()
        {
            InitializeComponent();
        }

        private void FormImport_Load(object sender, EventArgs e)
        {
            labelState.Visible = false;

            using (WeltaDexEntities ent = new WeltaDexEntities())
            {
                IEnumerable<user> userNames = ent.users.ToList();
                IEnumerable<customer> customerNames = ent.customers.ToList();
                foreach (user x in userNames)
                {
                    DictUsers.Add(x.userNumber, x.userName);
                    this.comboBoxUserName.Items.Add(x.userName);
                }
                foreach (customer y in customerNames)
                {
                    DictCustomers.Add(y.customerNumber, y.customerName);
                    this.comboBoxCustormerName.Items.Add(y.customerName);
                }
            }
        }

        private void buttonOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog odFile = new OpenFileDialog();
            odFile.Filter = "恒達訂單文件 (*.xls) | *.xls";
            if (odFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            sourFile = odFile.FileName;
            labelState.Visible = true;
            labelState.Text = "文件" + sourFile + "已開取，準備導入中";
        }

        Dictionary<string, string> DictUsers = new Dictionary<string, string>();
        Dictionary<string, string> DictCustomers = new Dictionary<string, string>();

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxUserName.Text.Length == 0 || comboBoxCustormerName.Text.Length == 0 || string.IsNullOrEmpty(sourFile))
            {
                MessageBox.Show("請檢查輸入的內容,然后再試...");
                return;
            }
            userName = comboBoxUserName.Text;
            customerName = comboBoxCustormerName.Text;
            toolStripStatusLabel1.Text = "正在讀取...";
            // The import runs on a worker while the form stays responsive; OK waits for its end.
            buttonOK.Enabled = false;
            Task<string> task = new Task<string>(() => { return ImportData(sourFile); });
            task.Start();
            try
            {
                string summary = await task;
                toolStripStatusLabel1.Text = summary;
            }
            finally
            {
                buttonOK.Enabled = true;
            }


        }
        private string ImportData(string sourFile)
        {
                Stopwatch st = new Stopwatch();
                st.Start();

                ExcelHelper excelHelper = new ExcelHelper(sourFile);
                EnumerableRowCollection<DataRow> drs = excelHelper.GetExcelTable().AsEnumerable();
                int drsCount = drs.Count();
                int addCount = 0;

            using (WeltaDexEntities ent = new WeltaDexEntities())
            {
                //首先讀取最近一年的訂單數據
                DateTime dt = DateTime.Now.AddYears(-1);
                List<sourceData> listData = ent.sourceDatas.Where(x => x.orderDate >= dt).ToList();

                int repeatCount = 0;
                int readCount = 0;
                string guidID="";
                foreach (DataRow line in drs)
                {
                    string info = string.Format("源文件中有{0}條數據需讀入，正在讀入第{1}條記錄，還剩下{2}條記錄等待導入，請耐心等侍...", drsCount, (readCount + 1), (drsCount - readCount - 1));
                    this.Invoke((Action)(() => toolStripStatusLabel1.Text = info));

                    //分解鞋腔的型號,這個非常專業
                    string materialName = Convert.ToString(line[15]);
                    string modelName = "";
                    if (materialName.ToUpper().Replace(" ", "").Contains("BOOTTOOLING"))
                    {
                        modelName = "BOOTTOOLING";
                    }
                    if (modelName == null || modelName.Length == 0)
                    {
                        modelName = Regex.Match(Convert.ToString(line[15]).Replace(" ", ""), @"(?<=^[^0-9\u4e00-\u9fa5]+)((\d\S*?\(\S?\))|(\d\S*?))(?=[\u4e00-\u9fa5]+?)").Value;
                    }

                    if (modelName == null || modelName.Length == 0)
                    {
                        modelName = Regex.Match(Convert.ToString(line[15]).Replace(" ", ""), @"((^\S*?\(\S?\))|(^\S\S*?))(?=[\u4e00-\u9fa5]+?)").Value;
                    }

                    // An empty order date cell is allowed and gives no date.
                    DateTime? orderDate = Convert.ToString(line[6]).Length > 0 ? Convert.ToDateTime(line[6]) : (DateTime?)null;
                    int intSelect = listData.Where(
                                     stored =>
                                   {
                                       if (stored.layoutNumber == Convert.ToString(line[8]) && stored.orderDate == orderDate)
                                       {
                                           if (stored.orderType == Convert.ToString(line[10]) && stored.materialName == materialName && stored.size == Convert.ToString(line[20]))
                                           {
                                               if (stored.totalMoney == Convert.ToSingle(line[12]))
                                                   return true;
                                               else
                                                   return false;
                                           }
                                           else
                                               return false;
                                       }
                                       else
                                           return false;
                                   }
                               ).Count();

                    if ((intSelect) <= 0)
                    {
                        string orderNumberLayout = Convert.ToString(line[8]);
                        string sqlString = "SELECT count(*) as count FROM WeltaDex.importlist where layoutNumber=@layoutNumber  and orderType=@orderType and orderDate=@orderDate and materialName=@materialName  and purchase=@purchase ;";

                        int count = ent.Database.SqlQuery<int>(sqlString,
                                                  new MySqlParameter("@layoutNumber", Convert.ToString(line[8])),
                                                  new MySqlParameter("@orderType", Regex.IsMatch(Convert.ToString(line[10]), "追加") ? 1 : 0),
                                                  new MySqlParameter("@orderDate", Convert.ToString(line[6]).Replace('/', '-')),//分割符用符號'/'
                                                  new MySqlParameter("@materialName", Convert.ToString(line[15])),
                                                  new MySqlParameter("@purchase", Convert.ToString(line[4]))).FirstOrDefault();
                        if (count == 0)
                        {
                            guidID = Guid.NewGuid().ToString();
                            importList importLis = new importList();
                            importLis.importDate = DateTime.Now;
                            importLis.layoutNumber = Convert.ToString(line[8]);
                            importLis.userNumber = userName;
                            importLis.customerName = customerName;
                            importLis.orderType =Regex.IsMatch(Convert.ToString(line[10]), "追加") ? 1 : 0;
                            importLis.orderDate = orderDate;
                            importLis.orderGUID = guidID;
                            importLis.sourModelNumber = modelName;
                            importLis.stateflag = 0;
                            importLis.materialName = materialName;
                            importLis.totalMoney = Convert.ToSingle(line[12]);
                            importLis.totalNumbers = Convert.ToSingle(line[17]);
                            importLis.purchase = Convert.ToString(line[4]);
                            ent.importLists.Add(importLis);
                            ent.SaveChanges();
                            addCount++;
                        }
                        else
                        {
                            // A line of an order imported before joins that order.
                            int orderType = Regex.IsMatch(Convert.ToString(line[10]), "追加") ? 1 : 0;
                            string purchase = Convert.ToString(line[4]);
                            guidID = ent.importLists.Where(x => x.layoutNumber == orderNumberLayout && x.orderType == orderType && x.orderDate == orderDate && x.materialName == materialName && x.purchase == purchase).Select(x => x.orderGUID).FirstOrDefault();
                        }
                        //讀入源文件
                        sourceData SourDat = new sourceData();
                        SourDat.product = Convert.ToString(line[0]);
                        SourDat.brand = Convert.ToString(line[1]);
                        SourDat.model = Convert.ToString(line[2]);
                        SourDat.beddie = Convert.ToString(line[3]);
                        SourDat.purchase = Convert.ToString(line[4]);
                        SourDat.demandFactory = Convert.ToString(line[5]);
                        if (Convert.ToString(line[6]).Length > 0)
                            SourDat.orderDate = Convert.ToDateTime(line[6]);
                        if (Convert.ToString(line[7]).Length > 0)
                            SourDat.demandDate = Convert.ToDateTime(line[7]);
                        SourDat.layoutNumber = Convert.ToString(line[8]);

                        SourDat.ffactory = Convert.ToString(line[9]);
                        SourDat.orderType = Convert.ToString(line[10]);
                        SourDat.paymentType = Convert.ToString(line[11]);
                        if (Convert.ToString(line[12]).Length > 0)
                            SourDat.totalMoney = Convert.ToSingle(line[12]);
                        SourDat.currencyType = Convert.ToString(line[13]);
                        SourDat.materialNumber = Convert.ToString(line[14]);
                        SourDat.materialName = Convert.ToString(line[15]);
                        SourDat.memory = Convert.ToString(line[16]);
                        if (Convert.ToString(line[17]).Length > 0)
                            SourDat.totalNumbers = Convert.ToSingle(line[17]);
                        SourDat.ordereUnit = Convert.ToString(line[18]);
                        if (Convert.ToString(line[19]).Length > 0)
                            SourDat.unitPrice = Convert.ToSingle(line[19]);
                        SourDat.size = Convert.ToString(line[20]);
                        if (Convert.ToString(line[21]).Length > 0)
                            SourDat.leftFootNumbers = Convert.ToInt32(line[21]);
                        if (Convert.ToString(line[22]).Length > 0)
                            SourDat.rightFootNumbers = Convert.ToInt32(line[22]);
                        SourDat.supplier = Convert.ToString(line[23]);
                        SourDat.supplierMemory = Convert.ToString(line[24]);
                        if (Convert.ToString(line[25]).Length > 0)
                            SourDat.firstDeliveryDate = Convert.ToDateTime(line[25]);
                        SourDat.billing = Convert.ToString(line[26]);
                        SourDat.billingMemory = Convert.ToString(line[27]);
                        SourDat.stateflag = 0;
                        SourDat.orderGUID = guidID;
                        List<sourceData> sourceDatas = ent.sourceDatas.ToList();
                        if (sourceDatas.Any(x => x.layoutNumber == SourDat.layoutNumber && x.orderDate == SourDat.orderDate && x.orderType == SourDat.orderType && x.materialName == SourDat.materialName && x.size == SourDat.size && x.totalMoney == SourDat.totalMoney))
                            repeatCount++;
                        else
                        {
                            ent.sourceDatas.Add(SourDat);
                        }
                        readCount++;
                    }
                }
                    ent.SaveChanges();
                    st.Stop();
                    string summary = string.Format("這批訂單共有{0}條記錄，共有訂單{1}張，讀取用時{2}毫秒,有{3}條重復，存入{4}條記錄。", drs.Count(), addCount, st.ElapsedMilliseconds, repeatCount, readCount);
                    this.Invoke((Action)(() => MessageBox.Show("讀入完成...")));
                    return summary;
                }
        }
    }
}
