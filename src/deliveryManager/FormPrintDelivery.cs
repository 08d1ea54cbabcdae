/*
 * Lists delivery notes from the WeltaDex database, shows one at a time as a local RDLC report and
 * prints them page by page. A search fills printDeliverySearches and DicDeliverys, the grid is
 * rebound to that list, and clicking a row loads that delivery into the report viewer through
 * InitReportView. Printing goes through ReprotListPrint: Export renders the viewer's current
 * report into EMF files in a temp folder, printDocument1's PrintPage draws them in order, and
 * EndPrint closes and deletes them. After each print the delivery's printNumbers is raised by one,
 * which is the value the printed/unprinted search filter checks. InitReportView must run before
 * ReprotListPrint, since printing uses whatever report the viewer holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;
using ellanix.lib;
using MySql.Data.MySqlClient;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace ellanix.deliveryManager
{
    public partial class FormPrintDelivery : Form
    {
        /// <summary>
        /// Search results keyed by orderGUID; only the first delivery met for each GUID is kept,
        /// and buttonPrintAll_Click prints exactly these.
        /// </summary>
        private Dictionary<string, delivery> DicDeliverys = new Dictionary<string, delivery>();

        /// <summary>
        /// Size lines for the report, keyed by orderGUID; InitReportView clears it and leaves only
        /// the entry of the delivery it is showing.
        /// </summary>
        private Dictionary<string, List<orderSizeList>> DicOrderSizeList = new Dictionary<string, List<orderSizeList>>();
        /// <summary>
        /// Models keyed by modelNumber, loaded in full on form load and topped up by
        /// InitReportView; a stored value may be null when no model row matched.
        /// </summary>
        private Dictionary<string, model> DicModel = new Dictionary<string, model>();

        /// <summary>
        /// Rows bound to dataGridView1; after changing the list, InitDataGridView1 must run again
        /// for the grid to show the change.
        /// </summary>
        private List<PrintDeliverySearch> printDeliverySearches = new List<PrintDeliverySearch>();
        /// <summary>
        /// SQL fragment appended to the search query's WHERE clause; checkBoxPrinted switches it
        /// between unprinted (printNumbers&lt;1) and printed (printNumbers&gt;=1) deliveries.
        /// </summary>
        private string printStateCheckStr = "  printNumbers<1 ";

        /// <summary>
        /// Delivery chosen by a grid click and reprinted by buttonPrintCur_Click. Load and
        /// InitReportView declare locals of the same name, so only the click handler sets this
        /// field; before a click it is null and the print-current button does nothing.
        /// </summary>
        delivery curDelivery;
        
        public FormPrintDelivery()
        {
            InitializeComponent();
        }

        private void InitDataGridView1()
        {
            // Setting DataSource to null before assigning the same list again makes the grid
            // rebuild its rows from the list's current contents.
            dataGridView1.DataSource = null;
            // Mono keeps the list's last position across the rebind, past the end once it shrank.
            ((CurrencyManager)BindingContext[printDeliverySearches]).Refresh();
            dataGridView1.DataSource = printDeliverySearches;
            // Headers are set by column position, so they rely on PrintDeliverySearch exposing its
            // properties in this order; the click handler also reads cell 0 as the delivery number
            // and cell 5 as the GUID.
            dataGridView1.Columns[0].HeaderCell.Value = "出貨單號";
            dataGridView1.Columns[1].HeaderCell.Value = "訂單號碼";
            dataGridView1.Columns[2].HeaderCell.Value = "下單日期";
            dataGridView1.Columns[3].HeaderCell.Value = "客戶";
            dataGridView1.Columns[4].HeaderCell.Value = "產品";
            dataGridView1.Columns[5].HeaderCell.Value = "GUID";
            dataGridView1.Refresh();
        }
        /// <summary>
        /// Loads one delivery by orderGUID, builds the size table and report parameters, and
        /// refreshes reportViewer1, so the viewer holds the report that a following ReprotListPrint
        /// prints.
        /// </summary>
        private void InitReportView(string orderGUID)
        {
            using (var dbContext = new WeltaDexEntities())
            {
                //加载 订单数据
                string sql1 = "select * from WeltaDex.delivery where orderGUID={0};";
                // Only the first match is used if several delivery rows share the GUID.
                delivery curDelivery = dbContext.Database.SqlQuery<delivery>(sql1, orderGUID).FirstOrDefault();

                //加载 订单 尺码列表
                List<orderSizeList> orderSizeLists = dbContext.Database.SqlQuery<orderSizeList>("select * from orderSizeList where orderGUID = {0} ; ", orderGUID).ToList();
                // Only this delivery's sizes stay in the dictionary, so the lookups below by
                // curDelivery.orderGUID read the list just loaded.
                DicOrderSizeList.Clear();
                DicOrderSizeList.Add(curDelivery.orderGUID, orderSizeLists);


                //创建报表
                reportViewer1.LocalReport.DataSources.Clear();
                // Replaces the designer's report path with ReportDelivery.rdlc in the program
                // folder.
                reportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + @"\ReportDelivery.rdlc";
                // Rows are added by position, so the four values below fill size, numbers, id and
                // dosageForThisSize in that order; the id column receives the weight.
                DataTable dt_details1 = new DataTable("orderSizeList");
                dt_details1.Columns.Add("size");
                dt_details1.Columns.Add("numbers");
                dt_details1.Columns.Add("id");
                dt_details1.Columns.Add("dosageForThisSize");

                foreach (var item in DicOrderSizeList[curDelivery.orderGUID])
                {
                    // Finds the per-size weight through the order's model; FirstOrDefault yields 0
                    // when no modelSize row matches.
                    string sql = "select  priceWeight from modelSize where modelNumber=(select modelNumber FROM orderList where orderGuid={0}) and style={1} and size={2};";
                    float weight = dbContext.Database.SqlQuery<float>(sql, curDelivery.orderGUID, item.style, item.size).FirstOrDefault();

                    // Example: style A, size 38, 10 left and 12 right gives "A38#" and 11 pairs;
                    // when the first size line's orderStyle is not 0 the count becomes
                    // "11\t\t(L:10-R:12)". A weight of 250 is written as 0.25.
                    dt_details1.Rows.Add(item.style + item.size + "#", (Convert.ToSingle(item.leftFootNumbers) + Convert.ToSingle(item.rightFootNumbers)) / 2 + (DicOrderSizeList[curDelivery.orderGUID][0].orderStyle==0?"":(string.Format("\t\t(L:{0}-R:{1})" , item.leftFootNumbers , item.rightFootNumbers   )))   , weight/1000,item.dosageForThisSize);
                }
                // Total row: pair counts summed over all sizes, an empty weight cell and the
                // summed dosage.
                dt_details1.Rows.Add("合計：", (DicOrderSizeList[curDelivery.orderGUID].Sum(x => (Convert.ToSingle(x.leftFootNumbers) + Convert.ToSingle(x.rightFootNumbers)) / 2)), "", DicOrderSizeList[curDelivery.orderGUID].Sum(x => x.dosageForThisSize));

                // Requires an orderList row for this GUID, since modelNumber is read from its
                // first match.
                string modelNumber = dbContext.orderLists.Where(x => x.orderGUID == curDelivery.orderGUID).FirstOrDefault().modelNumber;
                // A model added after the form opened is read now.
                if (!DicModel.ContainsKey(modelNumber))
                {
                    // Stores null when no model row exists; the ?. and ?? below turn that into
                    // empty text.
                    DicModel.Add(modelNumber, dbContext.models.Where(x => x.modelNumber == modelNumber).FirstOrDefault());
                }

                // The source name must match the data set name used inside ReportDelivery.rdlc.
                ReportDataSource rds = new ReportDataSource("DataSet1", dt_details1);
                reportViewer1.LocalReport.DataSources.Add(rds);

                // deliveryDate is printed one day after the stored value, as yyyy-MM-dd. orderType
                // reads 補單 when the first size line's orderStyle is not 0. HFType reads 內銷 when
                // the upper-cased order number contains HF, SNLF, SNHF, CNHF or CNLF anywhere, so
                // "ab-hf12" matches. rawMaterial and unit fall back to empty text when no model is
                // stored.
                List<ReportParameter> pars2 = new List<ReportParameter> {
                        new ReportParameter("deliveryNumber",curDelivery.deliveryNumber),

                        new ReportParameter("customerName",curDelivery.customerName),
                        new ReportParameter("deliveryDate",Convert.ToDateTime(curDelivery.deliveryDate).AddDays(1).ToString("yyyy-MM-dd")),
                        new ReportParameter("orderNumber",curDelivery.orderNumber),
                        new ReportParameter("workingNumber",curDelivery.workingNumber),
                        new ReportParameter("purchase",curDelivery.purchase),
                        //产品
                        new ReportParameter("product",curDelivery.product + "  "+ DicModel[modelNumber]?.modelNumber),
                        new ReportParameter("color",curDelivery.color),

                        new ReportParameter("orderType",DicOrderSizeList[curDelivery.orderGUID][0].orderStyle==0?"":"補單"),
                        new ReportParameter("HFType",Regex.IsMatch(curDelivery.orderNumber.ToUpper() , @"(HF|SNLF|SNHF|CNHF|CNLF)")?"內銷":""),
                        new ReportParameter("rawMaterial",DicModel[modelNumber]?.rawMaterial??""),
                        new ReportParameter("unit",DicModel[modelNumber]?.unit??""),
                        new ReportParameter("claimCompany",curDelivery.claimCompany),
                        new ReportParameter("claimFactory",curDelivery.claimFactory),
                        new ReportParameter("providerCompany",curDelivery.providerCompany ),
                        new ReportParameter("nameForCustoms",curDelivery.nameForCustoms ),
                        new ReportParameter("numberForCustoms",curDelivery.numberForCustoms ),
                        new ReportParameter("providerAddress","" ),
                    };
                //往报表设置参数
                reportViewer1.LocalReport.SetParameters(pars2);
                reportViewer1.ZoomMode = ZoomMode.Percent;
                reportViewer1.ZoomPercent = 100;


                reportViewer1.RefreshReport();

                // The delivery number becomes the print job's document name.
                printDocument1.DocumentName = curDelivery.deliveryNumber;
            }
        }

        /// <summary>
        /// Installs the shared text-box helpers, shows a placeholder grid row and opens the report
        /// on the delivery with the highest id.
        /// </summary>
        private void FormPrintDelivery_Load(object sender, EventArgs e)
        {
            ellanix.lib.JSTool.AllTextFocus(this);
            ellanix.lib.JSTool.setEnterToTab(this);

            // An unfilled entry gives the grid a row before any search; the click handler skips
            // rows whose first cell is empty.
            PrintDeliverySearch prTemp = new PrintDeliverySearch();
            printDeliverySearches.Add(prTemp);
            InitDataGridView1();
            using (var dbContext = new WeltaDexEntities())
            {
                //加载 订单数据
                string sql1 = "select * from WeltaDex.delivery where id=(select max(id) from WeltaDex.delivery )  ;";
                // The highest id is taken as the newest delivery, whatever its print count.
                delivery curDelivery = dbContext.Database.SqlQuery<delivery>(sql1).FirstOrDefault();
                if (curDelivery==null)
                {
                    MessageBox.Show("沒有要打印的出貨單！您可以選擇包含已打印的制造通知單后再試！");
                    // Returning here also skips loading DicModel, so InitReportView later reads
                    // each model on first use.
                    return;
                }
                //加载 订单 尺码列表
                List<orderSizeList> orderSizeLists = dbContext.Database.SqlQuery<orderSizeList>("select * from orderSizeList where orderGUID = {0} ; ", curDelivery.orderGUID).ToList();
                foreach (var item in dbContext.Database.SqlQuery<model>("select * from model;").ToList())
                {
                    // Add throws if two model rows share a modelNumber.
                    DicModel.Add(item.modelNumber,item);
                }
                

                DicOrderSizeList.Add(curDelivery.orderGUID, orderSizeLists);
                InitReportView(curDelivery.orderGUID);

            }
        }

        /// <summary>
        /// Runs the LIKE search on delivery number or order number, combined with the
        /// printed/unprinted filter, and lists one row per orderGUID.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            using (var dbContext = new WeltaDexEntities())
            {
                DicDeliverys.Clear();
                printDeliverySearches.Clear();
                InitDataGridView1();
                // The text box value is used as the LIKE pattern itself, so wildcards must be
                // typed; the default "%%" lists every delivery passing the print-count filter.
                string sql = "SELECT * FROM WeltaDex.delivery where ( deliveryNumber like {0} or orderNumber like {0}) and " + printStateCheckStr + " ;";
                List<delivery> deliveries = dbContext.Database.SqlQuery<delivery>(sql, textBoxSearchOrderNumberStr.Text.Trim()).ToList();
                int i=0;
                foreach (var item in deliveries)
                {
                    // Rows repeating an orderGUID are dropped, so i counts distinct orders, not
                    // delivery rows.
                    if (!DicDeliverys.Keys.Contains(item.orderGUID))
                    {
                        i++;
                        DicDeliverys.Add(item.orderGUID, item);
                        PrintDeliverySearch prTemp = new PrintDeliverySearch();
                        prTemp.deliveryNumber = item.deliveryNumber;
                        prTemp.orderNumber = item.orderNumber;
                        prTemp.orderDate = item.orderDate;
                        prTemp.customerName = item.customerName;
                        prTemp.product = item.product;
                        prTemp.orderGUID = item.orderGUID;
                        printDeliverySearches.Add(prTemp);
                        // Rebinding and updating the label per added row shows the list growing
                        // while the loop runs.
                        InitDataGridView1();
                        string labelStateStr = string.Format("待打印列表：(共有{0}條)",i);
                        labelState.Text = labelStateStr;
                        labelState.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the clicked row's delivery in the report viewer and keeps it in curDelivery for
        /// buttonPrintCur_Click.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells[0].Value as string))
            {
                using (var dbContext = new WeltaDexEntities())
                {
                    //加载 订单数据
                    string sql1 = " SELECT * FROM WeltaDex.delivery where orderGUID={0};";

                    // Cell 5 is the GUID column named in InitDataGridView1.
                    curDelivery = dbContext.Database.SqlQuery<delivery>(sql1, (dataGridView1.CurrentRow.Cells[5].Value as string)).FirstOrDefault();

                    InitReportView(curDelivery.orderGUID);
                }
            }
        }

        /// <summary>
        /// Prints every delivery of the last search, one print job each, raising its printNumbers
        /// by one after its job is sent.
        /// </summary>
        private void buttonPrintAll_Click(object sender, EventArgs e)
        {
            using (var dbContext = new WeltaDexEntities())
            {
                foreach (var item in DicDeliverys.Values)
                {
                    // The report is rebuilt before each print, since ReprotListPrint prints
                    // whatever the viewer currently holds.
                    InitReportView(item.orderGUID);
                    ReprotListPrint();

                    // Turning SQL_SAFE_UPDATES off lets MySQL run an update whose WHERE clause
                    // does not use a key column.
                    string updateStr = "SET SQL_SAFE_UPDATES = 0;\n update  delivery set printNumbers = printNumbers + 1 where  deliveryNumber= {0}; ";
                    dbContext.Database.ExecuteSqlCommand(updateStr, item.deliveryNumber);
                }
                MessageBox.Show("打印完成!");
            }
        }
        /// <summary>
        /// Renders the report to EMF pages through CreateStream, one stream per page, and rewinds
        /// each so PrintPage can read it from the start.
        /// </summary>
        private void Export(LocalReport report)
        {
            string deviceInfo =
              "<DeviceInfo>" +
              " <OutputFormat>EMF</OutputFormat>" +
              " <PageWidth>PageWidth</PageWidth>" +
              " <PageHeight>PageHeight</PageHeight>" +
              " <MarginTop>MarginTop</MarginTop>" +
              " <MarginLeft>MarginLeft</MarginLeft>" +
              " <MarginRight>MarginRight</MarginRight>" +
              " <MarginBottom>MarginBottom</MarginBottom>" +
              "</DeviceInfo>";
            Warning[] warnings;
            m_streams = new List<Stream>();
            // Render calls CreateStream for each page and writes the page into the stream it
            // returns.
            report.Render("Image", deviceInfo, CreateStream, out warnings);
            foreach (Stream stream in m_streams)
                stream.Position = 0;
        }
        /// <summary>
        /// Creates the temp folder under the program folder when needed and opens a new file there;
        /// the GUID in the name keeps files of repeated renders apart.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\temp"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\temp");
            }
            Stream stream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "\\temp\\" + name + Guid.NewGuid().ToString() + "." + fileNameExtension, FileMode.Create);
            // Kept in page order; PrintPage reads them by index and EndPrint closes them.
            m_streams.Add(stream);
            return stream;
        }
        /// <summary>
        /// Index of the next page PrintPage draws; reset to 0 before each print.
        /// </summary>
        private int m_currentPageIndex;
        private List<Stream> m_streams;
        /// <summary>
        /// Must follow InitReportView: exports the viewer's current report, then Print raises
        /// PrintPage once per page and EndPrint at the end.
        /// </summary>
        public void ReprotListPrint()
        {
            this.Export(this.reportViewer1.LocalReport);
            this.m_currentPageIndex = 0;
            this.printDocument1.Print();
        }
        /// <summary>
        /// Draws one EMF page scaled to the paper width less 20, keeping its aspect ratio, then
        /// asks for another page while streams remain.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);
            float rate = Convert.ToSingle(pageImage.Height) / Convert.ToSingle(pageImage.Width);
            // Example: an 800 by 1100 page gives rate 1.375; on paper 827 wide the drawn width is
            // 807 and the height (int)(807*1.375)-20 = 1109-20 = 1089.
            int height = (int)(Convert.ToSingle(ev.PageSettings.PrinterSettings.DefaultPageSettings.PaperSize.Width - 20) * rate) - 20;
            ev.Graphics.DrawImage(pageImage, new Rectangle(0, 0, ev.PageSettings.PrinterSettings.DefaultPageSettings.PaperSize.Width - 20, height), new Rectangle(0, 0, pageImage.Width, pageImage.Height), GraphicsUnit.Pixel);
            pageImage.Dispose();
            //按实际比例，设置打印边界
            m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }
        /// <summary>
        /// Changes only the SQL fragment; the grid changes on the next search.
        /// </summary>
        private void checkBoxPrinted_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPrinted.Checked == true)
            {
                printStateCheckStr = "  printNumbers>=1";
            }
            else
            {
                printStateCheckStr = "  printNumbers<1";
            }
        }

        /// <summary>
        /// Runs after the last page of each job; deletes every file in the temp folder, not only
        /// this job's pages, and ignores deletion errors.
        /// </summary>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            // The page streams are closed first, so their files can be deleted.
            foreach (Stream stream in m_streams)
            {
                stream.Close();
            }
            try
            {
                //清除 文件
                string[] temp = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "\\temp");
                foreach (var item in temp)
                {
                    System.IO.File.Delete(item);
                }
            }
            catch
            {

            }
         }

        /// <summary>
        /// Enter on the search button runs the same search as a click.
        /// </summary>
        private void buttonSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.buttonSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Rebuilds and prints the delivery last chosen in the grid, then raises its printNumbers
        /// by one.
        /// </summary>
        private void buttonPrintCur_Click(object sender, EventArgs e)
        {
            if (curDelivery == null)
            {
                return;
            }
            using (var dbContext = new WeltaDexEntities())
            {
                InitReportView(curDelivery.orderGUID);
                ReprotListPrint();

                string updateStr = "SET SQL_SAFE_UPDATES = 0;\n update  delivery set printNumbers = printNumbers + 1 where  deliveryNumber= {0}; ";
                dbContext.Database.ExecuteSqlCommand(updateStr, curDelivery.deliveryNumber);
                MessageBox.Show("打印完成!");
            }
        }
    }
}
