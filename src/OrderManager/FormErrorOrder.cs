/*
 * Lets a user resolve source order rows that automatic import left unresolved (stateflag below
 * zero) by pairing them with a model, and possibly a size, picked from a tree. The resolved rows
 * become orderSizeList rows, orderList headers and abnormalModel mappings, written through a
 * WeltaDexEntities context. FormErrorOrder_Load must run first: it fills errorSourDataSmalls and
 * DicErrorSourDatas from sourceData and builds the tree from modelSize grouped by model number.
 * The batch button takes the model of the selected size node and re-matches every unresolved row
 * of each import batch whose material name contains the current grid row's model number. The
 * single button converts only the current grid row to exactly the selected size. Both read the
 * selected node and the current grid row, open a fresh context per click, and after each resolved
 * row remove it from errorSourDataSmalls and rebind through InitDataGridView1.
 */
using MySql.Data.MySqlClient;
using ellanix.lib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ellanix.OrderManager
{
    public partial class FormErrorOrder : Form
    {
        /// <summary>
        /// Rows shown in the grid. Every handler removes a resolved row here and then calls
        /// InitDataGridView1, because a List&lt;T&gt; raises no change events and the grid only
        /// sees the change after rebinding.
        /// </summary>
        List<ErrorSourDataSmall> errorSourDataSmalls = new List<ErrorSourDataSmall>();
        /// <summary>
        /// Unresolved source rows loaded at form load, keyed by id. ErrorConver1 takes its
        /// candidates from here, so they reflect the state at load time, not later saves.
        /// </summary>
        Dictionary<long, sourceData> DicErrorSourDatas=new Dictionary<long, sourceData>();
        
        Dictionary<string,importList> DicErrorImportList = new Dictionary<string, importList>();
        public FormErrorOrder()
        {
            InitializeComponent();
        }

        private void FormErrorOrder_Load(object sender, EventArgs e)
        {
            // One blank row is bound first so the grid has its columns and header texts before the
            // query runs; the list is cleared again before the real rows go in.
            ErrorSourDataSmall blankRow = new ErrorSourDataSmall();
            errorSourDataSmalls.Add(blankRow);
            InitDataGridView1();
            using (WeltaDexEntities context = new WeltaDexEntities())
            {
                // A stateflag below zero marks a source row that import could not match; the
                // handlers set it to 1 once the row is resolved.
                string sql = "SELECT * FROM WeltaDex.sourceData  where  stateflag <0  ;";
                List<sourceData> ErrorSourDatas = context.Database.SqlQuery<sourceData>(sql).ToList();
                // With nothing to fix the user is told so, but loading goes on and the tree is
                // still built.
                if (ErrorSourDatas.Count == 0)
                {
                    MessageBox.Show("沒有要處理的異常訂單!");
                }
                
                errorSourDataSmalls.Clear();
                foreach (sourceData i in ErrorSourDatas)
                {
                   
                    // Add throws if two rows share an id.
                    DicErrorSourDatas.Add(i.id,i);
                    ErrorSourDataSmall newErrorSourDataSmalls = new ErrorSourDataSmall();
                    newErrorSourDataSmalls.layoutNumber = i.layoutNumber;
                    newErrorSourDataSmalls.materialName = i.materialName;
                    newErrorSourDataSmalls.size = i.size;
                    newErrorSourDataSmalls.orderDate = i.orderDate;
                    errorSourDataSmalls.Add(newErrorSourDataSmalls);
                    // The grid is rebound after every added row so the count in labelErrorList
                    // follows the list; with n rows this rebinds n times.
                    InitDataGridView1();
                    dataGridView1.Refresh();
                }

                // Groups every modelSize row by modelNumber in memory. Each group becomes a child
                // of the root node named models, and each of its rows a grandchild named style
                // plus size, e.g. style A with size 36 gives A36. The buttons rely on this shape:
                // a size node's Name is checked against concat(style,size), and its parent's Text
                // gives the model number.
                var query = from modelNumberGroup in (from modelSize in context.modelSizes.ToList() group modelSize by modelSize.modelNumber) select modelNumberGroup;
                foreach(var modelNumberGroup in query)
                {
                    TreeNode node = new TreeNode();
                    node.Name = modelNumberGroup.Key;
                    node.Text = modelNumberGroup.Key;
                    treeView1.Nodes[0].Nodes.Add(node);
                    foreach (modelSize modelSizes in modelNumberGroup)
                    {
                        TreeNode childNode = new TreeNode();
                        childNode.Name = modelSizes.style+modelSizes.size;
                        childNode.Text = modelSizes.style + modelSizes.size;
                        // Nodes[key] looks a node up by Name, so this finds the group node just
                        // added under the root.
                        treeView1.Nodes[0].Nodes[modelNumberGroup.Key].Nodes.Add(childNode);
                    }
                }
                treeView1.ExpandAll();
                treeView1.Refresh();
            }
            }

        /// <summary>
        /// Rebinds the grid to errorSourDataSmalls and resets headers, widths and the count label.
        /// The bound type must expose at least four columns in this order, since both this method
        /// and the handlers address cells by index 0 to 3.
        /// </summary>
        private void InitDataGridView1()
        {
            dataGridView1.DataSource=null;
            // Mono keeps the list's last position across the rebind, past the end once it shrank.
            ((CurrencyManager)BindingContext[errorSourDataSmalls]).Refresh();
            dataGridView1.DataSource = errorSourDataSmalls;
            dataGridView1.Columns[0].HeaderCell.Value = "訂單號碼";
            dataGridView1.Columns[1].HeaderCell.Value = "物料名稱";
            dataGridView1.Columns[2].HeaderCell.Value = "段號";
            dataGridView1.Columns[3].HeaderCell.Value = "訂單日期";
            // Widths are fractions of the grid width, 15, 50, 15 and 15 percent, which sum to 95
            // percent; at the designer width of 681 they truncate to 102, 340, 102 and 102 pixels.
            dataGridView1.Columns[0].Width = (int)(dataGridView1.Width * (15.0 / 100.0));
            dataGridView1.Columns[1].Width = (int)(dataGridView1.Width * (50.0 / 100.0));
            dataGridView1.Columns[2].Width = (int)(dataGridView1.Width * (15.0 / 100.0));
            dataGridView1.Columns[3].Width = (int)(dataGridView1.Width * (15.0 / 100.0));
            dataGridView1.Refresh();
            // The count is the list size, so it falls as the handlers remove resolved rows.
            string text = string.Format("無法自動識別的訂單列表：(共有{0}條數據異常)", errorSourDataSmalls.Count);
            labelErrorList.Text = text;
            labelErrorList.Refresh();
        }

        /// <summary>
        /// Batch match: finds every import batch that has an unresolved row whose material name
        /// contains the model number parsed from the current grid row. Each unresolved row of those
        /// batches becomes an orderSizeList of the selected model, and each batch gets one
        /// orderList header and one abnormalModel mapping.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
           
            using (WeltaDexEntities context = new WeltaDexEntities())
            {
               
                string modelNumber = "";

                TreeNode selectNode=this.treeView1.SelectedNode;
             
                if (selectNode == null)
                {
                    MessageBox.Show("請選擇一個合適的模具及其對應的段號!");
                    return;
                }
                // Only a size node normally passes: its Name must equal concat(style,size) of some
                // modelSize row. The root and model-number nodes pass only if their Name happens
                // to equal such a concatenation. The check spans all models, not just the parent,
                // whose Text then supplies the model number.
                string modelSizeTag = selectNode.Name;
                string sql = @"SELECT count(*) FROM WeltaDex.modelSize where concat(style,size)=@modelSize;";
                if(context.Database.SqlQuery<int>(sql, new MySqlParameter("@modelSize", modelSizeTag)).FirstOrDefault() > 0)
                {
                    TreeNode selectNodeParent=  selectNode.Parent;
                    modelNumber = selectNodeParent.Text;
                }
                else
                {
                    MessageBox.Show("請選擇一個合適的模具及其對應的段號!");
                    return;
                }
                    // The current grid row supplies the reference material name and size; its
                    // parsed model number, colour and paint flag are applied to every batch below.
                    string sourMaterialNameStr = dataGridView1.CurrentRow.Cells[1].Value.ToString();
                    string sourSizeStr = dataGridView1.CurrentRow.Cells[2].Value.ToString();

                    SourOrderMainInfo sourOrderMainInfo = new SourOrderMainInfo(sourMaterialNameStr, sourSizeStr);
                    // mModel is the first model with this number; its product, raw material and
                    // modelNumber fill every header written below.
                    model mModel = context.models.Where(x => x.modelNumber == modelNumber).FirstOrDefault();
                    // The style clause is added only when a style was parsed; with an empty
                    // styleStr the query tests just modelNumber and size, and the @style parameter
                    // is passed but not used.
                    string styleFlag = sourOrderMainInfo.styleStr.Length == 0 ? "" : "and style like @style";
               
                    string sql1 = string.Format(@"select count(*) from modelSize where modelNumber=@modelNumber and size=@size {0} ;", styleFlag);
                    // This probe only updates label1; a failed probe does not stop the batch.
                    if (context.Database.SqlQuery<int>(sql1,
                        new MySqlParameter("@modelNumber", modelNumber),
                        new MySqlParameter("@size", sourOrderMainInfo.sizeStr),
                        new MySqlParameter("@style", "%" + sourOrderMainInfo.styleStr + "%")).FirstOrDefault() > 0)
                {
                    label1.Text = "匹配成功，開始列表中處理此同款訂單，請耐心等候...";
                    label1.Refresh();
                }
                // Picks import batches owning at least one unresolved source row whose
                // materialName contains modelnumberStr anywhere, as the % wildcards on both sides
                // allow.
                string sql3= @"select  * from importList where orderGUID in (select  orderGUID from sourceData where stateflag < 0 and  materialName like @materialName)";
               List<sourceData> curerrorSourList= DicErrorSourDatas.Values.Where(x => Regex.IsMatch(x.materialName, sourOrderMainInfo.modelnumberStr)).ToList();

                List<importList> curImportListList = context.importLists.SqlQuery(sql3, new MySqlParameter("@materialName", "%" + sourOrderMainInfo.modelnumberStr + "%")).ToList();
                    // Candidate sizes are limited to the chosen model; the selected size node
                    // itself plays no part in batch matching beyond the check above.
                    List<modelSize> mModelSizes = context.modelSizes.Where(x => x.modelNumber == modelNumber).ToList();
                    // The stored mappings are read once; those added for earlier batches of this
                    // run join them in Local.
                    context.abnormalModels.Load();
                    // Each import batch is handled in turn: its unresolved rows get size rows
                    // first, then the batch gets a header and a mapping.
                    foreach (importList i in curImportListList)
                    {
                        // flag counts rows of this batch left without a size; the batch is marked
                        // resolved only if it stays 0.
                        int flag = 0;
                        // Only the rows still unresolved; the converted ones keep their sizes.
                        List<sourceData> curerrorSourData = context.sourceDatas.Where(y => y.orderGUID == i.orderGUID && y.stateflag < 0).ToList();

                        foreach (sourceData j in curerrorSourData)
                        {

                            SourOrderMainInfo curSour = new SourOrderMainInfo(j);
                            // First try: style via SourOrderMainInfo.IsMatch, and size via
                            // Regex.IsMatch with the parsed size as the pattern, so it matches
                            // anywhere inside the stored size; a parsed 36 also matches 36.5 or
                            // 136.
                            List<modelSize> curModelSizes = mModelSizes.Where(z => SourOrderMainInfo.IsMatch(z.style, curSour.styleStr) && Regex.IsMatch(z.size, curSour.sizeStr)).ToList();
                            modelSize curModelSize = null;
                            // Fallback without style: a size with no dash is matched on its own. A
                            // range first takes sizes containing either end and, if that gives
                            // more than one, narrows to sizes containing both; e.g. from 36, 37
                            // and 36-37, the range 36-37 keeps only 36-37.
                            if (curModelSizes.Count == 0)
                            {
                                char splitChar = '-';
                                string[] tempSize = curSour.sizeStr.Split(splitChar);
                                if (tempSize.Count() == 1)
                                {
                                    curModelSizes = mModelSizes.Where(n => Regex.IsMatch(n.size, tempSize[0])).ToList();
                                    curModelSize = curModelSizes.FirstOrDefault();
                                }
                                else
                                {
                                    curModelSizes = mModelSizes.Where(k => Regex.IsMatch(k.size, tempSize[0]) || Regex.IsMatch(k.size, tempSize[1])).ToList();
                                    if (curModelSizes.Count() > 1)
                                    {
                                        curModelSizes = mModelSizes.Where(l => Regex.IsMatch(l.size, tempSize[0]) && Regex.IsMatch(l.size, tempSize[1])).ToList();
                                        if (curModelSizes != null)
                                        {
                                            curModelSize = curModelSizes.FirstOrDefault();
                                        }
                                    }

                                }
                            // The message is shown whenever the first try found nothing, including
                            // when the fallback has just found a candidate.
                            MessageBox.Show(j.layoutNumber + j.size + "沒有這個段號！");
                            }

                            // A single candidate wins outright. This also covers the range case
                            // where only one size contained either end and curModelSize was still
                            // null.
                            if (curModelSizes.Count() == 1)
                            {
                                curModelSize = curModelSizes.FirstOrDefault();
                            }
                            // With several candidates, the first candidate whose style contains a
                            // literal '+' is chosen, or else the first candidate.
                            if (curModelSizes.Count() > 1)
                            {
                                curModelSize = curModelSizes.Where(m => Regex.IsMatch(m.style, @"\+")).FirstOrDefault();
                                if (curModelSize == null)
                                {
                                    curModelSize = curModelSizes[0];
                                }
                            }

                            // Rows with no size are counted and skipped; they keep their negative
                            // stateflag and stay in the grid.
                            if (curModelSize == null)
                            {
                                flag++;
                                continue;
                            }
                            orderSizeList curOrderSizeList = new orderSizeList();

                            curOrderSizeList.orderNumber = j.layoutNumber;
                            curOrderSizeList.style = curModelSize.style;
                            curOrderSizeList.size = curModelSize.size;
                            curOrderSizeList.leftFootNumbers = j.leftFootNumbers;
                            curOrderSizeList.rightFootNumbers = j.rightFootNumbers;
                            // Pairs from both feet times priceWeight, divided by 1000 and then by
                            // 2, left to right; e.g. 12 left and 8 right at priceWeight 200 give
                            // 20 * 200 = 4000, then 4, then 2.
                            curOrderSizeList.dosageForThisSize = ((j.leftFootNumbers + j.rightFootNumbers) * curModelSize.priceWeight) / 1000 / 2;
                            curOrderSizeList.orderState = 0;
                            // 1 when orderType contains any of the three characters in the
                            // pattern, else 0; the same test sets orderType on the header.
                            curOrderSizeList.orderStyle = Regex.IsMatch(j.orderType, @"[追]|[加]|[補]") ? 1 : 0;
                            curOrderSizeList.orderDate = j.orderDate;
                            curOrderSizeList.orderGUID = j.orderGUID;
                          
                            // The membership test loads the whole orderSizeList table and compares
                            // using orderSizeList's own equality. Only a row added here flips the
                            // source row's stateflag to 1; the other branch swaps the entry
                            // without touching stateflag.
                            if (!context.orderSizeLists.ToList().Contains(curOrderSizeList))
                            {
                                context.orderSizeLists.Add(curOrderSizeList);
                                j.stateflag = 1;
                            }
                            else
                            {
                                context.orderSizeLists.Remove(curOrderSizeList);
                                context.orderSizeLists.Add(curOrderSizeList);
                            }
                            // Removes the first grid entry with the same order number and size
                            // whose material name contains the reference model number. When none
                            // matches, FirstOrDefault gives null and Remove leaves the list
                            // unchanged.
                            errorSourDataSmalls.Remove(errorSourDataSmalls.Where(s => s.layoutNumber == j.layoutNumber && Regex.IsMatch(s.materialName, sourOrderMainInfo.modelnumberStr) && s.size == j.size).FirstOrDefault());
                            InitDataGridView1();
                            // Each matched row is saved at once, so rows handled before a later
                            // exception stay saved.
                            context.SaveChanges();
                            label1.Text = $"訂單{j.layoutNumber}處理完成！";
                            label1.Refresh();
                        }

                        // The order header is copied from the first unresolved source row of the
                        // batch. sql3 only returns batches that have at least one such row, so
                        // index 0 exists.
                        orderList newOrdelList = new orderList();
                        newOrdelList.product = mModel.product;
                        newOrdelList.purchase = curerrorSourData[0].purchase;
                        newOrdelList.orderNumber = curerrorSourData[0].layoutNumber;
                        newOrdelList.materialName = mModel.rawMaterial;
                        newOrdelList.totalNumbers = curerrorSourData[0].totalNumbers;
                        newOrdelList.orderUnit = curerrorSourData[0].ordereUnit;
                        newOrdelList.modelNumber = mModel.modelNumber;
                        newOrdelList.recvOrderDate = i.importDate;
                        newOrdelList.recvOrderUserNumber = i.userNumber;
                        newOrdelList.customereName = i.customerName;
                        newOrdelList.orderState = 0;
                        newOrdelList.orderType = Regex.IsMatch(curerrorSourData[0].orderType, @"[追]|[加]|[補]") ? 1 : 0;
                        // Colour and paint flag come from the reference grid row, not from the
                        // batch's own rows.
                        newOrdelList.color = sourOrderMainInfo.colorStr;
                        newOrdelList.orderDate = curerrorSourData[0].orderDate;
                        newOrdelList.orderGUID = i.orderGUID;
                        newOrdelList.paintflags = sourOrderMainInfo.isPaint ? 1 : 0;
                    // This mapping records only the model numbers, source to chosen, with no
                    // sizes; okModelSize stays null, which the check below tests.
                    abnormalModel curabnormalModel = new abnormalModel();
                    curabnormalModel.sourDataModelNumber= sourOrderMainInfo.modelnumberStr;
                    curabnormalModel.okModelNumber= modelNumber;
                        // Stored mappings and those added for earlier batches of this run both count.
                        if (!context.abnormalModels.Local.Any(x => x.sourDataModelNumber == curabnormalModel.sourDataModelNumber && x.okModelNumber == curabnormalModel.okModelNumber && x.okModelSize == null))
                    {
                        context.abnormalModels.Add(curabnormalModel);
                    }
                    // An import batch is marked resolved only if every unresolved row of it got a
                    // size in this pass.
                    if (flag==0)
                    {

                        i.stateflag = 1;
                    }    
                        // A batch that already has an order header gets the new one in its place.
                        orderList oldOrderList = context.orderLists.Where(x => x.orderGUID == newOrdelList.orderGUID).FirstOrDefault();
                        if (oldOrderList == null)
                        {
                            context.orderLists.Add(newOrdelList);
                           

                        }
                        else
                        {
                            context.orderLists.Remove(oldOrderList);
                            context.orderLists.Add(newOrdelList);
                        }
                    }
                    // Writes what the per-row saves left pending, such as the header, mapping and
                    // stateflag of the last batch.
                    context.SaveChanges();
                    MessageBox.Show("所選擇的型體已重新全部匹配成功，如果有個別段號不匹配的可以選擇單條匹配處理...");
                }
            



        }
        /// <summary>
        /// Another form of batch matching that takes the selected node's Name as the model number,
        /// so it expects a model-number node rather than a size node. It parses each source row
        /// with its own regexes instead of SourOrderMainInfo, adds headers and size rows without
        /// the replace branches, and saves once at the end.
        /// </summary>
        private void ErrorConver1()
        {
            TreeNode selectNode = this.treeView1.SelectedNode;
            string ModelStr = selectNode.Name;

            string sourMaterialNameStr = dataGridView1.CurrentRow.Cells[1].Value.ToString();

            string sourSizeStr = dataGridView1.CurrentRow.Cells[2].Value.ToString();


            // Model number: after an all-letter prefix, a digit plus the shortest run of non-space
            // characters that is followed by a CJK character; e.g. PU36A followed by Chinese text
            // gives 36A.
            string sourModelnumberStr = Regex.Match(sourMaterialNameStr, @"(?<=^[a-zA-Z]*)\d\S+?(?=[\u4e00-\u9fa5]+?)").Value;
            // Style: the text inside parentheses, or else the non-digits before the first digit at
            // the start, with ’ removed; e.g. 36(A) gives A and L36 gives L.
            string sourStyleStr = Regex.Match(sourSizeStr, @"((?<=\()\S+?(?=\)))|(^\D+?(?=\d))").Value.Replace("’", "");
            // Size: every T becomes .5 first, then a dashed range, or a single number followed by
            // a non-digit or the end, is taken; e.g. 36T gives 36.5 and 36-37 gives 36-37.
            string sizeStr = Regex.Match(sourSizeStr.Replace("T", ".5"), @"(?<=\D*)(\d+\.*\d*\-\d+\.*\d*)|(\d+\.*\d*)(?=\D|$)").Value;
            string styleFlag = sourStyleStr.Length == 0 ? "" : "and style like @style";
            using (WeltaDexEntities context = new WeltaDexEntities())
            {
                model mModel = context.models.Where(x => x.modelNumber == ModelStr).FirstOrDefault();
                string sql1 = string.Format(@"select count(*) from modelSize where modelNumber=@modelNumber and size=@size {0} ;", styleFlag);

                if (context.Database.SqlQuery<int>(sql1,
                    new MySqlParameter("@modelNumber", ModelStr),
                    new MySqlParameter("@size", sizeStr),
                    new MySqlParameter("@style", "%" + sourStyleStr + "%")).FirstOrDefault() > 0)
                {
                    label1.Text = "匹配成功，開始列表中處理此同款訂單，請耐心等候...";
                    label1.Refresh();
                }

                // Candidates are the rows cached at load time whose material name matches the
                // reference model number, used as a regex pattern.
                List<sourceData> curerrorSourDatas = DicErrorSourDatas.Values.Where(x => Regex.IsMatch(x.materialName, sourModelnumberStr)).ToList();
                string itemName = "";
                int flag = 0;
                   List<modelSize> mModelSizes = context.modelSizes.Where(x => x.modelNumber == ModelStr).ToList();
                string sql = $@"SELECT * FROM WeltaDex.importList  ;";
                // All import batches are loaded and keyed by orderGUID; Add throws if a GUID
                // repeats.
                List<importList> curImportLists = context.Database.SqlQuery<importList>(sql).ToList();
                Dictionary<string, importList> curImportListdirectory = new Dictionary<string, importList>();
                foreach(importList i in curImportLists)
                {
                    curImportListdirectory.Add(i.orderGUID, i);
                }
                foreach (sourceData row in curerrorSourDatas)

                {
                    label1.Text=$"正在處理訂單{row.layoutNumber}";
                    label1.Refresh();
                   string modelnumberStr = Regex.Match(row.materialName, @"(?<=^[a-zA-Z]*)\d\S+?(?=[\u4e00-\u9fa5]+?)").Value;
                    string colorStr = Regex.Match(row.materialName, @"[\u4e00-\u9fa5]+?色").Value;
                    string materialNameStr = Regex.Match(row.materialName, @"(?<=\))\S+?(?=\()").Value;
                    string shoreDStr = Regex.Match(row.materialName, @"(?<=硬度：)\S+?(?=\))").Value;
                    string styleStr = Regex.Match(row.size, @"((?<=\()\S+?(?=\)))|(^\D+?(?=\d))").Value.Replace("’", "");
                    string sizesStr = Regex.Match(row.size.Replace("T", ".5"), @"(?<=\D*)(\d+\.*\d*\-\d+\.*\d*)|(\d+\.*\d*)(?=\D|$)").Value;
                    orderList NeworderList = new orderList();
                    orderSizeList NeworderSizeList = new orderSizeList();
                    // flag is 0 on the first row of each run sharing order number, date and model
                    // number, and counts up within the run. Only flag 0 adds a header, so grouping
                    // holds only for rows that come one after another, and a run whose first row
                    // finds no size gets no header here.
                    if (itemName != row.layoutNumber + Convert.ToDateTime(row.orderDate).ToString("yyyy-MM-dd") + modelnumberStr)
                    {
                        itemName = row.layoutNumber + Convert.ToDateTime(row.orderDate).ToString("yyyy-MM-dd") + modelnumberStr;
                        flag = 0;
                    }
                    else
                    {
                        flag+= 1;
                    }
                    // The batch GUID is looked up by order number, 0/1 order type, date as
                    // yyyy-MM-dd and the parsed model number, taking the first hit. The indexers
                    // below need it to be a key of curImportListdirectory, since a Dictionary
                    // indexer throws for a missing key.
                    string sql4= @"SELECT orderGUID  FROM WeltaDex.importList where layoutNumber=@layoutNumber  and orderType=@orderType and orderDate=@orderDate and sourModelNumber=@sourModelNumber;";
                    string curOrderGUID= context.Database.SqlQuery<string>(sql4,
                        new MySqlParameter("@layoutNumber", row.layoutNumber),
                        new MySqlParameter("@orderType", Regex.IsMatch(row.orderType, @"[追]|[加]|[補]") ? 1 : 0),
                        new MySqlParameter("@orderDate", Convert.ToDateTime(row.orderDate).ToString("yyyy-MM-dd")),
                        new MySqlParameter("@sourModelNumber", modelnumberStr)).FirstOrDefault();
                    // Same first try as the batch button: style via IsMatch, and size with the
                    // parsed size as a regex pattern.
                    modelSize curModelSize = mModelSizes.Where(x =>SourOrderMainInfo.IsMatch( x.style , styleStr)&& Regex.IsMatch(x.size , sizesStr)
                    && x.modelNumber== ModelStr ).FirstOrDefault();
                    // The fallback keeps the style test and accepts a size containing the first or
                    // the last part of the dash split; for a plain 36 both parts are 36.
                    if (curModelSize==null)
                    {
                        char splitChar = '-';
                        string[] tempSize = sizesStr.Split(splitChar);
                       curModelSize = mModelSizes.Where(x => {
                            if (SourOrderMainInfo.IsMatch(x.style, styleStr))
                            {
                                if (Regex.IsMatch(x.size, tempSize[0])|| Regex.IsMatch(x.size, tempSize.Last()))
                                {
                                    return x.modelNumber == ModelStr;
                                }
                            }
                            return false;
                        } ).FirstOrDefault();
                    }

                    // Rows with no size are skipped without a message and stay unresolved in the
                    // grid and the database.
                    if (curModelSize != null)
                    {
                        if (flag == 0)
                        {
                            NeworderList.product = mModel.product;
                            NeworderList.purchase = row.purchase;
                            NeworderList.orderNumber = row.layoutNumber;
                            NeworderList.materialName = mModel.rawMaterial;
                            NeworderList.totalNumbers = row.totalNumbers;
                            NeworderList.orderUnit = row.ordereUnit;
                            NeworderList.modelNumber = ModelStr;
                            NeworderList.recvOrderDate = curImportListdirectory[curOrderGUID].importDate;
                            NeworderList.recvOrderUserNumber = curImportListdirectory[curOrderGUID].userNumber;
                            NeworderList.customereName = curImportListdirectory[curOrderGUID].customerName;
                            NeworderList.orderState = 0;
                            NeworderList.orderType = Regex.IsMatch(row.orderType, @"[追]|[加]|[補]") ? 1 : 0;
                            NeworderList.color = colorStr;
                            NeworderList.orderDate = row.orderDate;
                            NeworderList.orderGUID = curOrderGUID;
                            context.orderLists.Add(NeworderList);
                        }
                        NeworderSizeList.orderNumber = row.layoutNumber;
                        NeworderSizeList.style = curModelSize.style;
                        NeworderSizeList.size = curModelSize.size;
                        NeworderSizeList.leftFootNumbers = row.leftFootNumbers;
                        NeworderSizeList.rightFootNumbers = row.rightFootNumbers;
                        NeworderSizeList.dosageForThisSize = ((row.leftFootNumbers + row.rightFootNumbers) * curModelSize.priceWeight) / 1000 / 2;
                        NeworderSizeList.orderState = 0;
                        NeworderSizeList.orderStyle = Regex.IsMatch(row.orderType, @"[追]|[加]|[補]") ? 1 : 0;
                        NeworderSizeList.orderDate = row.orderDate;
                        NeworderSizeList.orderGUID = curOrderGUID;
                        context.orderSizeLists.Add(NeworderSizeList);
                        // Find returns the tracked or stored row for the id; its stateflag change
                        // is written by the save after the loop, together with the headers and
                        // size rows.
                        context.sourceDatas.Find(row.id).stateflag = 1;
                        errorSourDataSmalls.Remove(errorSourDataSmalls.Where(x => x.layoutNumber == row.layoutNumber && Regex.IsMatch(x.materialName,modelnumberStr) && x.size == row.size).FirstOrDefault());

                        InitDataGridView1();
                      
                        label1.Text = $"訂單{row.layoutNumber}處理完成！";
                        label1.Refresh();
                    }
                }
                // Nothing in the loop is saved before this point, so an exception mid-loop leaves
                // the database unchanged while rows may already be gone from the grid.
                context.SaveChanges();
                // The model gets the parsed source model number as its alias only when it has none
                // yet.
                if (mModel.modelAlias.Length == 0)
                {
                    mModel.modelAlias = sourModelnumberStr;
                    context.SaveChanges();
                }
              
            }
            
        }

        /// <summary>
        /// Single match: the selected size node fixes model, style and size exactly, and only the
        /// current grid row's source record is converted. A mapping carrying sizes and styles is
        /// added, and a header if the batch has none; everything is saved once at the end.
        /// </summary>
        private void buttonSingle_Click(object sender, EventArgs e)
        {
            using (WeltaDexEntities context = new WeltaDexEntities())
            {
                  string modelSizeStr = "";
                string modelNumber = "";

                TreeNode selectNode = this.treeView1.SelectedNode;
             
                if (selectNode == null)
                {
                    MessageBox.Show("請選擇一個合適的模具及其對應的段號!");
                    return;
                }
                string modelSizeTag = selectNode.Name;
                string sql = @"SELECT count(*) FROM WeltaDex.modelSize where concat(style,size)=@modelSize;";
                if (context.Database.SqlQuery<int>(sql, new MySqlParameter("@modelSize", modelSizeTag)).FirstOrDefault() > 0)
                {
                    // Here the node's own Name is kept and later compared with style + size within
                    // the parent's model.
                    modelSizeStr = modelSizeTag;
                    TreeNode selectNodeParent = selectNode.Parent;
                    modelNumber = selectNodeParent.Text;
                }
                else
                {
                    MessageBox.Show("請選擇一個合適的模具及其對應的段號!");
                    return;
                }
                string sourLayoutNumberStr = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                string sourMaterialNameStr = dataGridView1.CurrentRow.Cells[1].Value.ToString();
                string sourSizeStr = dataGridView1.CurrentRow.Cells[2].Value.ToString();
                string orderDateStr = dataGridView1.CurrentRow.Cells[3].Value.ToString();
                // The date text from the grid is parsed back with the current culture and has to
                // equal the stored orderDate for the lookup below to find the row.
                DateTime sourOrderDate = Convert.ToDateTime(orderDateStr);
                SourOrderMainInfo sourOrderMainInfo = new SourOrderMainInfo(sourMaterialNameStr, sourSizeStr);
                model mModel = context.models.Where(x => x.modelNumber == modelNumber).FirstOrDefault();
                modelSize mModelSize = context.modelSizes.Where(x => x.modelNumber == modelNumber && x.style + x.size == modelSizeStr).FirstOrDefault();
                // The source row is found by material name, size, order number and date, whatever
                // its stateflag; the first such row is used.
                sourceData curErrorSourData = context.sourceDatas.Where(x => x.materialName == sourMaterialNameStr
                && x.size == sourSizeStr && x.layoutNumber == sourLayoutNumberStr && x.orderDate == sourOrderDate).FirstOrDefault();
                // The import batch supplies the receive date, user number and customer name for
                // the header.
                importList curImportList = context.importLists.Where(x => x.orderGUID == curErrorSourData.orderGUID).FirstOrDefault();
                orderSizeList NeworderSizeList = new orderSizeList();
                NeworderSizeList.orderNumber = curErrorSourData.layoutNumber;
                NeworderSizeList.style = mModelSize.style;
                NeworderSizeList.size = mModelSize.size;
                NeworderSizeList.leftFootNumbers = curErrorSourData.leftFootNumbers;
                NeworderSizeList.rightFootNumbers = curErrorSourData.rightFootNumbers;
                NeworderSizeList.dosageForThisSize = ((curErrorSourData.leftFootNumbers + curErrorSourData.rightFootNumbers) * mModelSize.priceWeight) / 1000 / 2;
                NeworderSizeList.orderState = 0;
                NeworderSizeList.orderStyle = Regex.IsMatch(curErrorSourData.orderType, @"[追]|[加]|[補]") ? 1 : 0;
                NeworderSizeList.orderDate = curErrorSourData.orderDate;
                NeworderSizeList.orderGUID = curErrorSourData.orderGUID;
              
                // Same membership test and branches as in the batch button: only the add branch
                // sets stateflag to 1.
                if (!context.orderSizeLists.ToList().Contains(NeworderSizeList))
                {
                    context.orderSizeLists.Add(NeworderSizeList);
                    curErrorSourData.stateflag = 1;
                }
                else
                {
                    context.orderSizeLists.Remove(NeworderSizeList);
                    context.orderSizeLists.Add(NeworderSizeList);
                }

                errorSourDataSmalls.Remove(errorSourDataSmalls.Where(j => j.layoutNumber == curErrorSourData.layoutNumber 
                && Regex.IsMatch(j.materialName, sourOrderMainInfo.modelnumberStr) 
                && j.size == curErrorSourData.size)
                .FirstOrDefault());

                InitDataGridView1();
                label1.Text = $"訂單{curErrorSourData.layoutNumber}處理完成！";
                label1.Refresh();

                orderList newOrdelList = new orderList();
                newOrdelList.product = mModel.product;
                newOrdelList.purchase = curErrorSourData.purchase;
                newOrdelList.orderNumber = curErrorSourData.layoutNumber;
                newOrdelList.materialName = mModel.rawMaterial;
                newOrdelList.totalNumbers = curErrorSourData.totalNumbers;
                newOrdelList.orderUnit = curErrorSourData.ordereUnit;
                newOrdelList.modelNumber = mModel.modelNumber;
                newOrdelList.recvOrderDate = curImportList.importDate;
                newOrdelList.recvOrderUserNumber = curImportList.userNumber;
                newOrdelList.customereName = curImportList.customerName;
                newOrdelList.orderState = 0;
                // The header reuses the size row's 0/1 order type.
                newOrdelList.orderType = NeworderSizeList.orderStyle;
                newOrdelList.color = sourOrderMainInfo.colorStr;
                newOrdelList.orderDate = curErrorSourData.orderDate;
                newOrdelList.orderGUID = curErrorSourData.orderGUID;
                newOrdelList.paintflags = sourOrderMainInfo.isPaint ? 1 : 0;
                abnormalModel curabnormalModel = new abnormalModel();
                curabnormalModel.sourDataModelNumber = sourOrderMainInfo.modelnumberStr;
                curabnormalModel.okModelNumber = modelNumber;
                // Unlike the batch mapping, this one stores the source size and style and the
                // chosen style and size.
                curabnormalModel.sourDataModelSize=sourOrderMainInfo.sizeStr;
                curabnormalModel.sourDataModelStyle = sourOrderMainInfo.styleStr;
                curabnormalModel.okModelStyle = mModelSize.style;
                curabnormalModel.okModelSize = mModelSize.size;
                // A mapping is added only if none exists for the same source model number, size
                // and style, whatever its target; the whole table is loaded for this test.
                int mappingCount = context.abnormalModels.ToList().Where(x => x.sourDataModelNumber == sourOrderMainInfo.modelnumberStr && x.sourDataModelSize == sourOrderMainInfo.sizeStr && x.sourDataModelStyle == sourOrderMainInfo.styleStr).Count();

                if (mappingCount == 0)
                {
                    context.abnormalModels.Add(curabnormalModel);
                }
                // A header is added only when the batch has none; an existing header is kept as it
                // is, whereas the batch button replaces it.
                int headerCount = context.orderLists.ToList().Where(x=>x.orderGUID==newOrdelList.orderGUID).Count();

                if (headerCount== 0)
                {
                    context.orderLists.Add(newOrdelList);
                }
                  
                // This reads stored rows, so it leaves out curErrorSourData, whose stateflag
                // change above is not yet saved at this point.
                if(context.sourceDatas.Where(x => x.orderGUID == curImportList.orderGUID && x.stateflag < 0 && x.id != curErrorSourData.id).ToList().Count()==0) {
                    

                    curImportList.stateflag = 1;
                }    
                // One save writes the size row, stateflags, mapping and header together.
                context.SaveChanges();
                MessageBox.Show("處理成功！");
            }
        }
    }
}
