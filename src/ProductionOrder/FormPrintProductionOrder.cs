/*
 * Looks up production orders in a MySQL database, previews each one as a local RDLC report, prints
 * it, and records how often it was printed. On load the form previews the newest order. A search
 * fills a grid and a dictionary keyed by manufacture number, and a double-click previews one order
 * and makes it current. Each print button runs InitReportView, then ReprotListPrint, which renders
 * EMF pages to temp files through Export and CreateStream and then calls PrintDocument.Print;
 * PrintPage draws the pages in order and EndPrint closes and deletes them. The printNumbers,
 * printDate and printUserName columns are then updated, and m_streams and m_currentPageIndex carry
 * state between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ellanix.lib;
using ellanix.WeltaDexDataSetTableAdapters;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;


namespace ellanix.ProductionOrder
{
    /// <summary>
    /// The form keeps the search results, size rows and model data in dictionaries, and reloads the
    /// report from the database each time an order is previewed or printed.
    /// </summary>
    public class FormPrintProductionOrder : Form
    {
        /// <summary>
        /// Holds the search results keyed by manufactureNumber. buttonSearch_Click fills it, and
        /// buttonPrintAll_Click prints every value in it.
        /// </summary>
        private Dictionary<string, productionOrder> DicProductionOrder = new Dictionary<string, productionOrder>();
        /// <summary>
        /// Holds the size rows of the previewed order. Load keys them by orderNumber and
        /// InitReportView by orderGUID; InitReportView clears the dictionary first, so it only ever
        /// holds one order.
        /// </summary>
        private Dictionary<string, List<orderSizeList>> DicOrderSizeList = new Dictionary<string, List<orderSizeList>>();
        /// <summary>
        /// Cache of model rows keyed by modelNumber, from which the report's rawMaterial and unit
        /// parameters are read.
        /// </summary>
        private Dictionary<string, model> DicModel = new Dictionary<string, model>();
        /// <summary>
        /// Set by a double-click on the grid. buttonPrintCur_Click does nothing while it is still
        /// null.
        /// </summary>
        private productionOrder curProductionOrder;
        /// <summary>
        /// The grid's data source. Load seeds it with one empty entry, so the grid shows a blank
        /// row until the first search.
        /// </summary>
        private List<PrintProductionOrderSearch> printProductionOrderSearches = new List<PrintProductionOrderSearch>();
        /// <summary>
        /// The index of the next EMF page to draw. ReprotListPrint resets it to zero, and
        /// printDocument1_PrintPage advances it.
        /// </summary>
        private int m_currentPageIndex;
        /// <summary>
        /// Holds one open stream per rendered page. Export replaces the list, CreateStream fills
        /// it, PrintPage reads it, and EndPrint closes it.
        /// </summary>
        private List<Stream> m_streams;
        /// <summary>
        /// A SQL fragment that buttonSearch_Click appends to its WHERE clause. The default lists
        /// only orders with a print count below one; checkBoxPrinted switches it.
        /// </summary>
        private string printStateCheckStr = "  printNumbers < 1 ";
        public FormPrintProductionOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the grid and previews the order with the highest id. It returns with a message
        /// if the table is empty.
        /// </summary>
        private void FormPrintProductionOrder_Load(object sender, EventArgs e)
        {
            JSTool.AllTextFocus(this);
            JSTool.setEnterToTab(this);
            PrintProductionOrderSearch initPrintProductionOrderSearch = new PrintProductionOrderSearch();
            printProductionOrderSearches.Add(initPrintProductionOrderSearch);
            InitDataGridView1();
            using (var db = new WeltaDexEntities())
            {
                // The subquery picks the largest id, so exactly one row, or none, comes back.
                string sql = "select * from WeltaDex.productionOrder where id=(select max(id) from WeltaDex.productionOrder );";
                productionOrder pro = db.Database.SqlQuery<productionOrder>(sql).FirstOrDefault();
                if (pro == null)
                {
                    MessageBox.Show("沒有要打印的制造通知單！您可以選擇包含已打印的制造通知單后再試！");
                    return;
                }
                // The orderGUID is passed as a MySqlParameter instead of being spliced into the
                // SQL text.
                List<orderSizeList> osl = db.Database.SqlQuery<orderSizeList>("select * from orderSizeList where orderGUID = @orderGUID ; ", new MySqlParameter("@orderGUID", pro.orderGUID)).ToList();
                foreach (model m in db.Database.SqlQuery<model>("select * from model;").ToList())
                {
                    // Throws ArgumentException if two model rows share a modelNumber. A model added
                    // after the form opens is read when a notice of it is previewed.
                    DicModel.Add(m.modelNumber, m);
                }

                // Here the size rows are keyed by orderNumber, and the loop and total below read
                // them back by the same key.
                DicOrderSizeList.Add(pro.orderNumber, osl);

                reportViewer1.LocalReport.DataSources.Clear();

                // The report definition is loaded from the application folder at run time, so the
                // .rdlc file must ship next to the executable.
                reportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "\\ReportProductionOrder.rdlc";
                DataTable dt = new DataTable("orderSizeList");
                dt.Columns.Add("size");
                dt.Columns.Add("numbers");
                dt.Columns.Add("dosageForThisSize");
                foreach (orderSizeList tmpOSL in DicOrderSizeList[pro.orderNumber])
                {
                    // The quantity column is the mean of left and right foot counts: left 10 and
                    // right 12 give "11". For an orderType other than 0, the column also shows
                    // "(L:10-R:12)" after two tabs.
                    dt.Rows.Add(tmpOSL.style + tmpOSL.size + "#", 
                        ((Convert.ToSingle(tmpOSL.leftFootNumbers) + Convert.ToSingle(tmpOSL.rightFootNumbers))/2f).ToString() + string.Format(pro.orderType == 0 ? "" : "\t\t(L:{0}-R:{1})", tmpOSL.leftFootNumbers,tmpOSL.rightFootNumbers), tmpOSL.dosageForThisSize);
                }

                // The total row adds up the per-size means and the dosage values. For sizes of
                // (10,12) and (4,4), the quantity total is 11 + 4 = 15.
                dt.Rows.Add("合計：", DicOrderSizeList[pro.orderNumber].Sum(x => ((Convert.ToSingle(x.leftFootNumbers) + Convert.ToSingle(x.rightFootNumbers))/2f)).ToString(),
                    DicOrderSizeList[pro.orderNumber].Sum(x => x.dosageForThisSize).ToString());
                // "DataSet1" must match the dataset name inside the RDLC file, or the report finds
                // no rows.
                ReportDataSource rds = new ReportDataSource("DataSet1", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);
                // The report label is chosen by the order type. HFType is set when "HF" appears
                // anywhere in the upper-cased order number, and printStates shows printNumbers +
                // 1, for example 2 gives the third print, or the first print when printNumbers is
                // null.
                List<ReportParameter> rps = new List<ReportParameter>() { 
                    new ReportParameter("manufactureNumber", pro.manufactureNumber),
                    new ReportParameter("recvOrderDate", pro.recvOrderDate.ToString()),
                    new ReportParameter("workingMethod", pro.workingMethod),
                    new ReportParameter("customerName",pro.customerName),
                    new ReportParameter("deliveryDate",pro.deliveryDate.ToString()),
                    new ReportParameter("orderNumber", pro.orderNumber),
                    new ReportParameter("purchase", pro.purchase),
                    new ReportParameter("workingNumber", pro.workingNumber),
                    new ReportParameter("product", pro.product),
                    new ReportParameter("color", pro.color),
                    new ReportParameter("modelMemory", pro.memory),
                    new ReportParameter("orderType",pro.orderType==0?"":"補單"),
                    new ReportParameter("HFType",Regex.IsMatch(pro.orderNumber.ToUpper(),"HF")?"內銷":""),
                    new ReportParameter("modelNumber",pro.modelNumber),
                    new ReportParameter("orderDate",Convert.ToDateTime(pro.orderDate).ToString("yyyy-MM-dd")),
                    new ReportParameter("rawMaterial",DicModel[pro.modelNumber].rawMaterial),
                    new ReportParameter("unit",DicModel[pro.modelNumber].unit),
                    new ReportParameter("printStates",pro.printNumbers!=null?string.Format("第{0}次打印",pro.printNumbers+1):"第1次打印")
                };
                reportViewer1.LocalReport.SetParameters(rps);
                reportViewer1.ZoomMode = ZoomMode.PageWidth;
                //设置纸张大小
                PageSettings pss = reportViewer1.GetPageSettings();
                // PaperSize dimensions are in hundredths of an inch, so this paper is 8.58 by 5.43
                // inches.
                pss.PaperSize = new PaperSize() { Height = 543, Width = 858 };
                reportViewer1.SetPageSettings(pss);
                reportViewer1.ZoomPercent = 100;
                reportViewer1.RefreshReport();
            }
        }
        /// <summary>
        /// Rebuilds the pending list from a LIKE search on manufactureNumber or orderNumber,
        /// filtered by the printed-state fragment. The same text is used for both columns, so the
        /// user types any wildcards; the default text "%%" matches every row.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            using (var db = new WeltaDexEntities())
            {
                // Both collections are cleared and the grid is rebound empty first, so nothing
                // from an earlier search or the Load placeholder remains.
                DicProductionOrder.Clear();
                printProductionOrderSearches.Clear();
                InitDataGridView1();
                // Only printStateCheckStr is formatted into the SQL text; the search text goes in
                // as @searchStr.
                string sql = string.Format("SELECT * FROM WeltaDex.productionOrder where ( manufactureNumber like @searchStr or orderNumber like @searchStr) and {0} ;", printStateCheckStr);
                List<productionOrder> pros = db.Database.SqlQuery<productionOrder>(sql, new MySqlParameter("@searchStr", textBoxSearchOrderNumberStr.Text.Trim())).ToList();
                int count = 0;
                foreach (productionOrder pro in pros)
                {
                    // One row per manufactureNumber, and the first row returned wins. The count takes
                    // only those kept.
                    if (!DicProductionOrder.Keys.Contains(pro.manufactureNumber))
                    {
                        count++;
                        DicProductionOrder.Add(pro.manufactureNumber, pro);

                        PrintProductionOrderSearch printProductionOrderSearch = new PrintProductionOrderSearch();
                        printProductionOrderSearch.manufactureNumber = pro.manufactureNumber;
                        printProductionOrderSearch.orderNumber = pro.orderNumber;
                        printProductionOrderSearch.customerName = pro.customerName;
                        printProductionOrderSearch.product = pro.product;
                        printProductionOrderSearch.recvOrderDate = pro.recvOrderDate;
                        printProductionOrderSearches.Add(printProductionOrderSearch);
                        // The grid is rebound and the label redrawn after each kept row, so the
                        // list and count grow on screen while the loop runs.
                        InitDataGridView1();

                        string outStr = string.Format("待打印列表：(共有{0}條)", count);
                        labelState.Text = outStr;
                        labelState.Refresh();
                    }
                }
                // Sets the final count, which is also the text shown when no rows matched.
                labelState.Text = string.Format("待打印列表：(共有{0}條)", count);
            }

        }

        /// <summary>
        /// Rebinds the grid to printProductionOrderSearches after that list changes, then relabels
        /// the columns.
        /// </summary>
        private void InitDataGridView1()
        {
            dataGridView1.DataSource = null;
            // Mono keeps the list's last position across the rebind, past the end once it shrank.
            ((CurrencyManager)BindingContext[printProductionOrderSearches]).Refresh();
            dataGridView1.DataSource = printProductionOrderSearches;
            // Headers are set by column position, so they follow the order of the generated
            // columns of the bound type. The double-click handler also reads the manufacture
            // number from column 0.
            dataGridView1.Columns[0].HeaderCell.Value = "制單號碼";
            dataGridView1.Columns[1].HeaderCell.Value = "訂單號碼";
            dataGridView1.Columns[2].HeaderCell.Value = "下單日期";
            dataGridView1.Columns[3].HeaderCell.Value = "客戶";
            dataGridView1.Columns[4].HeaderCell.Value = "產品";
            dataGridView1.Refresh();
        }
        /// <summary>
        /// Previews the order on the current row and makes it the one that buttonPrintCur prints.
        /// Rows whose first cell is empty, such as the Load placeholder, are ignored.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null && !string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells[0].Value as string))
            {
                using (var db = new WeltaDexEntities())
                {

                    // The order is fetched again by manufactureNumber instead of being taken from
                    // DicProductionOrder, so the preview shows the current database values.
                    string sql = " SELECT * FROM WeltaDex.productionOrder where manufactureNumber=@manufactureNumber;";
                    curProductionOrder = db.Database.SqlQuery<productionOrder>(sql, new MySqlParameter("@manufactureNumber", (dataGridView1.CurrentRow.Cells[0].Value as string))).FirstOrDefault();
                    InitReportView(curProductionOrder.orderGUID, 0);
                }
            }

        }


        /// <summary>
        /// Loads the order by orderGUID and binds its size rows and header parameters to the
        /// report. paintFlags 0 builds the normal sheet; any other value builds the second sheet,
        /// with workingMethod fixed to "印刷" and paintFlats set to "true".
        /// </summary>
        private void InitReportView(string orderGUID,int paintFlags)
        {
            using (var db = new WeltaDexEntities())
            {
                #region MyRegion
                string sql = "select * from WeltaDex.productionOrder where orderGUID=@orderGUID;";
                productionOrder pro = db.Database.SqlQuery<productionOrder>(sql, new MySqlParameter("@orderGUID", orderGUID)).FirstOrDefault();
                List<orderSizeList> osl = db.Database.SqlQuery<orderSizeList>("select * from orderSizeList where orderGUID = @orderGUID ; ", new MySqlParameter("@orderGUID", orderGUID)).ToList();

                DicOrderSizeList.Clear();
                DicOrderSizeList.Add(pro.orderGUID, osl);
                // A model is fetched only on first use, so previewing several orders of one model
                // queries it once.
                if (!DicModel.ContainsKey(pro.modelNumber))
                {
                    DicModel.Add(pro.modelNumber, db.models.Where(x => x.modelNumber == pro.modelNumber).FirstOrDefault());
                }

                reportViewer1.LocalReport.DataSources.Clear();

                reportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "\\ReportProductionOrder.rdlc";
                DataTable dt = new DataTable("orderSizeList");
                dt.Columns.Add("size");
                dt.Columns.Add("numbers");
                dt.Columns.Add("dosageForThisSize");
                foreach (orderSizeList tmpOSL in DicOrderSizeList[pro.orderGUID])
                {
                    dt.Rows.Add(tmpOSL.style + tmpOSL.size + "#",
                        ((Convert.ToSingle(tmpOSL.leftFootNumbers) + Convert.ToSingle(tmpOSL.rightFootNumbers))/2f).ToString() + string.Format(pro.orderType == 0 ? "" : "\t\t(L:{0}-R:{1})", tmpOSL.leftFootNumbers, tmpOSL.rightFootNumbers), tmpOSL.dosageForThisSize);
                }

                dt.Rows.Add("合計：", DicOrderSizeList[pro.orderGUID].Sum(x => ((Convert.ToSingle(x.leftFootNumbers) + Convert.ToSingle(x.rightFootNumbers))/2f)).ToString(), 
                    DicOrderSizeList[pro.orderGUID].Sum(x => x.dosageForThisSize).ToString());
                ReportDataSource rds = new ReportDataSource("DataSet1", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);
                // Apart from workingMethod and paintFlats, the two branches differ only in the
                // prefixes that set HFType. Flag 0 accepts HF or SNLF; flag 1 also accepts SNHF,
                // CNHF and CNLF.
                if (paintFlags == 0)
                {
                    List<ReportParameter> rps = new List<ReportParameter>() { 
                        new ReportParameter("manufactureNumber", pro.manufactureNumber),
                        new ReportParameter("recvOrderDate", pro.recvOrderDate.ToString()),
                        new ReportParameter("workingMethod", pro.workingMethod),
                        new ReportParameter("paintFlats", "false"),
                        new ReportParameter("customerName",pro.customerName),
                        new ReportParameter("deliveryDate",pro.deliveryDate.ToString()),
                        new ReportParameter("orderNumber", pro.orderNumber),
                        new ReportParameter("purchase", pro.purchase),
                        new ReportParameter("workingNumber", pro.workingNumber),
                        new ReportParameter("product", pro.product),
                        new ReportParameter("color", pro.color),
                        new ReportParameter("modelMemory", pro.memory),
                        new ReportParameter("orderType",pro.orderType==0?"":"補單"),
                        new ReportParameter("HFType",Regex.IsMatch(pro.orderNumber.ToUpper(),"(HF|SNLF)")?"內銷":""),
                        new ReportParameter("modelNumber",pro.modelNumber),
                        new ReportParameter("orderDate",Convert.ToDateTime(pro.orderDate).ToString("yyyy-MM-dd")),
                        new ReportParameter("rawMaterial",DicModel[pro.modelNumber].rawMaterial),
                        new ReportParameter("unit",DicModel[pro.modelNumber].unit ), 
                        new ReportParameter("printStates",pro.printNumbers!=null?string.Format("第{0}次打印",pro.printNumbers+1):"第1次打印")
                    };
                    reportViewer1.LocalReport.SetParameters(rps);
                }
                else
                {
                     List<ReportParameter> rps = new List<ReportParameter>() { 
                        new ReportParameter("manufactureNumber", pro.manufactureNumber),
                        new ReportParameter("recvOrderDate", pro.recvOrderDate.ToString()),
                        new ReportParameter("workingMethod",  "印刷"),
                        new ReportParameter("paintFlats", "true"),
                        new ReportParameter("customerName",pro.customerName),
                        new ReportParameter("deliveryDate",pro.deliveryDate.ToString()),
                        new ReportParameter("orderNumber", pro.orderNumber),
                        new ReportParameter("purchase", pro.purchase),
                        new ReportParameter("workingNumber", pro.workingNumber),
                        new ReportParameter("product", pro.product),
                        new ReportParameter("color", pro.color),
                        new ReportParameter("modelMemory", pro.memory),
                        new ReportParameter("orderType",pro.orderType==0?"":"補單"),
                        new ReportParameter("HFType",Regex.IsMatch(pro.orderNumber.ToUpper(),"(HF|SNLF|SNHF|CNHF|CNLF)")?"內銷":""),
                        new ReportParameter("modelNumber",pro.modelNumber),
                        new ReportParameter("orderDate",Convert.ToDateTime(pro.orderDate).ToString("yyyy-MM-dd")),
                        new ReportParameter("rawMaterial",DicModel[pro.modelNumber].rawMaterial),
                        new ReportParameter("unit",DicModel[pro.modelNumber].unit ), 
                        new ReportParameter("printStates",pro.printNumbers!=null?string.Format("第{0}次打印",pro.printNumbers+1):"第1次打印")
                    };
                    reportViewer1.LocalReport.SetParameters(rps);
                }
                reportViewer1.ZoomMode = ZoomMode.PageWidth;
                
                reportViewer1.ZoomPercent = 100;
                reportViewer1.RefreshReport();
                // The print job takes the manufacture number as its document name, which is what a
                // print queue lists.
                printDocument1.DocumentName = pro.manufactureNumber;
                #endregion
            }
        }

        // Do the render
        private void Export(LocalReport report)
        {
            // With EMF output, Render produces one image stream per page.
            string deviceInfo =
          "<DeviceInfo> <OutputFormat>EMF</OutputFormat> <PageWidth>PageWidth</PageWidth> <PageHeight>PageHeight</PageHeight> <MarginTop>MarginTop</MarginTop> <MarginLeft>MarginLeft</MarginLeft> <MarginRight>MarginRight</MarginRight> <MarginBottom>MarginBottom</MarginBottom></DeviceInfo>";

            // A fresh list is made on every render, so pages from an earlier order are never
            // printed again.
            m_streams = new List<Stream>();
            Warning[] warnings;
            // Render calls CreateStream once for each page and writes the page into the stream
            // that call returns.
            report.Render("Image", deviceInfo,
           new CreateStreamCallback(CreateStream), out warnings);

            // Each stream is rewound because Metafile in PrintPage reads from the current
            // position.
            foreach (Stream stream in m_streams)
                stream.Position = 0;
        }

        /// <summary>
        /// Creates the temp folder under the application folder when needed. Each page gets its own
        /// file, named from the stream name, a new GUID and the extension, so concurrent names
        /// cannot collide.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\temp"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\temp");
            }
            Stream stream = new FileStream(string.Concat(AppDomain.CurrentDomain.BaseDirectory + "\\temp\\" + name + Guid.NewGuid().ToString(), ".", fileNameExtension),
                      FileMode.Create);
            // The stream stays open after rendering. printDocument1_EndPrint closes it, and only
            // then can the temp folder be cleared.
            m_streams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Renders the report currently loaded in reportViewer1 and prints it. InitReportView must
        /// run first, or the last previewed order is printed.
        /// </summary>
        public void ReprotListPrint()
        {
            Export(reportViewer1.LocalReport);
            // Printing starts at the first page. Without this reset, a second job would begin past
            // the end of m_streams.
            m_currentPageIndex = 0;
            printDocument1.Print();
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
                // Draws one EMF page per call, in m_streams order, and stops when every page has
                // been drawn.
                Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);

            float rate = Convert.ToSingle(pageImage.Height) / Convert.ToSingle(pageImage.Width);
            // The page is scaled to the printer's default paper width minus 20, and its height
            // keeps the image's aspect ratio, less 20. A 1000×600 image on paper 850 wide gives a
            // rate of 0.6, a width of 830 and a height of 830×0.6−20 = 478, drawn 20 units from
            // the top.
            int height = (int)(Convert.ToSingle(e.PageSettings.PrinterSettings.DefaultPageSettings.PaperSize.Width -20) * rate)-20;
            e.Graphics.DrawImage(pageImage, new Rectangle(0, 20, e.PageSettings.PrinterSettings.DefaultPageSettings.PaperSize.Width-20, height), new Rectangle(0, 0, pageImage.Width, pageImage.Height), GraphicsUnit.Pixel);
            // Disposing the Metafile only releases the image; the stream stays open for EndPrint.
            pageImage.Dispose();

                m_currentPageIndex++;
                e.HasMorePages = m_currentPageIndex < m_streams.Count;
        }

        /// <summary>
        /// Prints every order from the last search. Each order gets its normal sheet, and also its
        /// second sheet when orderList.paintflags is 1, and after printing its print record is
        /// updated.
        /// </summary>
        private void buttonPrintAll_Click(object sender, EventArgs e)
        {
            using (var db = new WeltaDexEntities())
            {
                 foreach (var pro in DicProductionOrder.Values)
            {
                InitReportView(pro.orderGUID, 0);
                ReprotListPrint();
                string sql = "SELECT paintflags FROM WeltaDex.orderList  where orderGUID=@orderGUID";
                // SqlQuery<int>.FirstOrDefault() returns 0 when orderList has no row for the
                // order, so no second sheet is printed then.
                if (db.Database.SqlQuery<int>(sql, new MySqlParameter("@orderGUID", pro.orderGUID)).FirstOrDefault() == 1)
                {
                    InitReportView(pro.orderGUID, 1);
                    ReprotListPrint();
                }

                // Counts rows of this manufacture number that already have a printDate, to tell a
                // first print from a reprint.
                string sql1 = "SELECT count(*) FROM WeltaDex.productionOrder where manufactureNumber=@manufactureNumber and (not isnull(printDate));";
                int cnt = db.Database.SqlQuery<int>(sql1, new MySqlParameter("@manufactureNumber", pro.manufactureNumber)).FirstOrDefault();
                string sqlupdate = "";
                if (cnt > 0)
                {
                    // Turning off MySQL's safe-update mode lets the UPDATE filter on
                    // manufactureNumber. Every row with that number is updated.
                    sqlupdate = "SET SQL_SAFE_UPDATES = 0;\n update productionOrder set printNumbers = printNumbers + 1 where manufactureNumber = @manufactureNumber; ";
                    db.Database.ExecuteSqlCommand(sqlupdate, new MySqlParameter("@manufactureNumber", pro.manufactureNumber));
                }
                else
                {
                    // On a first print the date is stored as "yyyy-MM-dd" text, together with
                    // MainWindow.userName.
                    sqlupdate = "SET SQL_SAFE_UPDATES = 0;\n update productionOrder set printNumbers = printNumbers + 1 ,  printDate=@printDate , printUserName=@printUserName  where manufactureNumber = @manufactureNumber; ";
                    db.Database.ExecuteSqlCommand(sqlupdate, new MySqlParameter("@manufactureNumber", pro.manufactureNumber), new MySqlParameter("@printDate", DateTime.Now.ToString("yyyy-MM-dd")), new MySqlParameter("@printUserName", string.Format("{0}", MainWindow.userName)));
                }
            }
                 MessageBox.Show("打印完成!");

               

            }
        }

        /// <summary>
        /// Runs when the user prints from the viewer's own toolbar. It adds one to printNumbers for
        /// the manufacture number taken from the loaded report's parameters, but leaves printDate
        /// and printUserName unchanged.
        /// </summary>
        private void reportViewer1_Print(object sender, ReportPrintEventArgs e)
        {
            WeltaDexEntities db = new WeltaDexEntities();
            string manufactureNumber = reportViewer1.LocalReport.GetParameters().ToList().Where(x => x.Name == "manufactureNumber").FirstOrDefault().Values[0];
            string sqlupdate = "SET SQL_SAFE_UPDATES = 0;\n update productionOrder set printNumbers = printNumbers + 1 where manufactureNumber = @manufactureNumber; ";
            db.Database.ExecuteSqlCommand(sqlupdate, new MySqlParameter("@manufactureNumber", manufactureNumber));
        }

        /// <summary>
        /// Only switches the filter used by the next search; the current list stays until Search is
        /// pressed again.
        /// </summary>
        private void checkBoxPrinted_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPrinted.Checked)
            {
                printStateCheckStr = "  printNumbers>=1";
            }
            else
            {
                printStateCheckStr = "  printNumbers<1";
            }
        }

        /// <summary>
        /// Closes this job's page streams, then deletes every file in the temp folder, not only
        /// this job's pages. Any failure is ignored, so the print still ends normally.
        /// </summary>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            foreach (Stream stream in m_streams)
            {
                stream.Close();
            }
            try
            {
                foreach (string s in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "\\temp"))
                {
                    File.Delete(s);
                }
            }
            catch { }
        }

        /// <summary>
        /// Enter on the focused Search button runs the search directly.
        /// </summary>
        private void buttonSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buttonSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Prints the double-clicked order in the same way buttonPrintAll_Click prints each order,
        /// and returns at once if no order has been selected yet.
        /// </summary>
        private void buttonPrintCur_Click(object sender, EventArgs e)
        {
            if (curProductionOrder == null)
            {
                return;
            }
            using (var db = new WeltaDexEntities())
            {
                // The report is reloaded here, so the printout follows curProductionOrder and not
                // whichever order the viewer last showed.
                InitReportView(curProductionOrder.orderGUID, 0);
                ReprotListPrint();
                string sql = "SELECT paintflags FROM WeltaDex.orderList  where orderGUID=@orderGUID";
                // A missing orderList row reads as 0, which skips the second sheet.
                if (db.Database.SqlQuery<int>(sql, new MySqlParameter("@orderGUID", curProductionOrder.orderGUID)).FirstOrDefault() == 1)
                {
                    InitReportView(curProductionOrder.orderGUID, 1);
                    ReprotListPrint();
                }

                string sql1 = "SELECT count(*) FROM WeltaDex.productionOrder where manufactureNumber=@manufactureNumber and (not isnull(printDate));";
                int cnt = db.Database.SqlQuery<int>(sql1, new MySqlParameter("@manufactureNumber", curProductionOrder.manufactureNumber)).FirstOrDefault();
                string sqlupdate = "";
                // Same rule as in Print All: only the count rises on a reprint, while the date and
                // user are written only the first time.
                if (cnt > 0)
                {
                    sqlupdate = "SET SQL_SAFE_UPDATES = 0;\n update productionOrder set printNumbers = printNumbers + 1 where manufactureNumber = @manufactureNumber; ";
                    db.Database.ExecuteSqlCommand(sqlupdate, new MySqlParameter("@manufactureNumber", curProductionOrder.manufactureNumber));
                }
                else
                {
                    sqlupdate = "SET SQL_SAFE_UPDATES = 0;\n update productionOrder set printNumbers = printNumbers + 1 ,  printDate=@printDate , printUserName=@printUserName  where manufactureNumber = @manufactureNumber; ";
                    db.Database.ExecuteSqlCommand(sqlupdate, new MySqlParameter("@manufactureNumber", curProductionOrder.manufactureNumber), new MySqlParameter("@printDate", DateTime.Now.ToString("yyyy-MM-dd")), new MySqlParameter("@printUserName", string.Format("{0}", MainWindow.userName)));
                }
                MessageBox.Show("打印完成!");



            }
        }

        /// <summary>
        /// The designer container that Dispose releases along with the form.
        /// </summary>
        private IContainer components = null;
        private ReportViewer reportViewer1;
        private DataSet1 dataSet11;
        private orderSizeListTableAdapter orderSizeListTableAdapter1;
        private WeltaDexDataSet weltaDexDataSet1;
        private DataGridView dataGridView1;
        private Button buttonClear;
        private Button buttonSearch;
        private Label label2;
        private TextBox textBoxSearchOrderNumberStr;
        private Label label1;
        private Label labelState;
        private PrintDocument printDocument1;
        private Button buttonPrintAll;
        private CheckBox checkBoxPrinted;
        private Button buttonPrintCur;

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base Form release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and hooks up their handlers: grid double-click, search click and
        /// Enter, both print buttons, the printed-state checkbox, the viewer's Print event, and the
        /// PrintDocument's PrintPage and EndPrint. The search box starts as "%%", so the first
        /// search lists all orders that pass the print filter.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPrintProductionOrder));
            this.reportViewer1 = new ReportViewer();
            this.dataSet11 = new DataSet1();
            this.dataGridView1 = new DataGridView();
            this.buttonClear = new Button();
            this.buttonSearch = new Button();
            this.label2 = new Label();
            this.textBoxSearchOrderNumberStr = new TextBox();
            this.label1 = new Label();
            this.labelState = new Label();
            this.printDocument1 = new PrintDocument();
            this.buttonPrintAll = new Button();
            this.checkBoxPrinted = new CheckBox();
            this.buttonPrintCur = new Button();
            ((ISupportInitialize)(this.dataSet11)).BeginInit();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "";
            this.reportViewer1.LocalReport.ReportPath = "ReportProductionOrder.rdlc";
            this.reportViewer1.Location = new Point(312, 104);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ServerReport.BearerToken = null;
            this.reportViewer1.Size = new Size(696, 623);
            this.reportViewer1.TabIndex = 7;
            this.reportViewer1.Print += new ReportPrintEventHandler(this.reportViewer1_Print);
            // 
            // dataSet11
            // 
            this.dataSet11.DataSetName = "DataSet1";
            this.dataSet11.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(-2, 104);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(308, 623);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new Point(325, 27);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(75, 23);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.Text = "清除內容";
            this.buttonClear.UseVisualStyleBackColor = true;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new Point(201, 28);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(75, 23);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = "查找(&S)";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.buttonSearch.KeyDown += new KeyEventHandler(this.buttonSearch_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "制單號碼：";
            // 
            // textBoxSearchOrderNumberStr
            // 
            this.textBoxSearchOrderNumberStr.Location = new Point(79, 29);
            this.textBoxSearchOrderNumberStr.Name = "textBoxSearchOrderNumberStr";
            this.textBoxSearchOrderNumberStr.Size = new Size(100, 21);
            this.textBoxSearchOrderNumberStr.TabIndex = 1;
            this.textBoxSearchOrderNumberStr.Text = "%%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "訂單號碼：";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Location = new Point(10, 86);
            this.labelState.Name = "labelState";
            this.labelState.Size = new Size(77, 12);
            this.labelState.TabIndex = 14;
            this.labelState.Text = "待打印列表：";
            // 
            // printDocument1
            // 
            this.printDocument1.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // buttonPrintAll
            // 
            this.buttonPrintAll.Location = new Point(460, 27);
            this.buttonPrintAll.Name = "buttonPrintAll";
            this.buttonPrintAll.Size = new Size(75, 23);
            this.buttonPrintAll.TabIndex = 4;
            this.buttonPrintAll.Text = "打印全部";
            this.buttonPrintAll.UseVisualStyleBackColor = true;
            this.buttonPrintAll.Click += new EventHandler(this.buttonPrintAll_Click);
            // 
            // checkBoxPrinted
            // 
            this.checkBoxPrinted.AutoSize = true;
            this.checkBoxPrinted.Location = new Point(270, 81);
            this.checkBoxPrinted.Name = "checkBoxPrinted";
            this.checkBoxPrinted.Size = new Size(132, 16);
            this.checkBoxPrinted.TabIndex = 6;
            this.checkBoxPrinted.Text = "包含已打印過的制單";
            this.checkBoxPrinted.UseVisualStyleBackColor = true;
            this.checkBoxPrinted.CheckedChanged += new EventHandler(this.checkBoxPrinted_CheckedChanged);
            // 
            // buttonPrintCur
            // 
            this.buttonPrintCur.Location = new Point(603, 29);
            this.buttonPrintCur.Name = "buttonPrintCur";
            this.buttonPrintCur.Size = new Size(75, 23);
            this.buttonPrintCur.TabIndex = 5;
            this.buttonPrintCur.Text = "打印当前页";
            this.buttonPrintCur.UseVisualStyleBackColor = true;
            this.buttonPrintCur.Click += new EventHandler(this.buttonPrintCur_Click);
            // 
            // FormPrintProductionOrder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.buttonPrintCur);
            this.Controls.Add(this.checkBoxPrinted);
            this.Controls.Add(this.buttonPrintAll);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxSearchOrderNumberStr);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.reportViewer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPrintProductionOrder";
            this.Text = "制造通知單打印";
            this.Load += new EventHandler(this.FormPrintProductionOrder_Load);
            ((ISupportInitialize)(this.dataSet11)).EndInit();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
