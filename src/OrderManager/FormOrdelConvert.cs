/*
 * Turns imported order lines into order and order-size records. Load counts the pending source
 * lines. The convert button then walks each pending import and resolves each line's model and
 * size, either through the abnormalModel remap table or by parsing the material name and size text
 * and matching them against stored model sizes. Matched lines become orderSizeList entities, with
 * at most one new orderList per import. Unmatched lines get negative stateflag values and go to
 * the failure grid. The counters and the two OrderListSmall lists are shared between the click
 * handler and the grid helpers, and every database change is written by one SaveChanges at the
 * end.
 */
namespace ellanix.OrderManager
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Entity;
	using System.Drawing;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using global::ellanix.lib;
	public class FormOrdelConvert : Form
	{
		/// <summary>
		/// Pending source lines counted at load; the progress text subtracts iSour from it to show
		/// how many remain.
		/// </summary>
		int totalRows=0;
		/// <summary>
		/// Advances only in the matched-size path of the parsing branch. It is never reset, so it
		/// keeps counting across clicks.
		/// </summary>
		int iSour = 0;
		/// <summary>
		/// The click handler declares a local of the same name, so the success label shows that
		/// local count and not this field.
		/// </summary>
		int iFd = 0;
		/// <summary>
		/// iNfdSize counts lines whose size could not be resolved, iNfd counts lines of imports
		/// whose model could not be resolved, and iError counts both; the failure label shows all
		/// three.
		/// </summary>
		int iNfdSize = 0;
		int iNfd = 0;
		int iRfd = 0;
		int iError = 0;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelMemory;
		private System.Windows.Forms.Button buttonConvert;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridView dataGridView2;
		private System.Windows.Forms.Label labelOK;
		private System.Windows.Forms.Label labelError;
		/// <summary>
		/// Data for the success and failure grids. New entries are inserted at index 0, so the
		/// newest appear first; the lists are never cleared and keep growing across clicks.
		/// </summary>
		List<OrderListSmall> orderListSmallsOK=new List<OrderListSmall>();
		List<OrderListSmall> orderListSmallsError=new List<OrderListSmall>();
		/// <summary>
		/// Progress text shown in labelMemory.
		/// </summary>
		string memoryStr = "";
		public FormOrdelConvert()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
	
		void FormOrdelConvert_Load(object sender, EventArgs e)
		{
			// The same blank OrderListSmall object goes into both lists, so each grid starts with
			// one empty row, which stays at the bottom as entries are inserted ahead of it.
			OrderListSmall orderList=new OrderListSmall();
			orderListSmallsOK.Add(orderList);
			orderListSmallsError.Add(orderList);
			DataGridView1Init();
			DataGridView2Init();
			this.labelMemory.AutoSize = true;
			using (WeltaDexEntities dbcontext = new WeltaDexEntities())
			{
				// Raw SQL count of source lines with stateflag 0; FirstOrDefault yields 0 if no
				// row comes back.
				totalRows = dbcontext.Database.SqlQuery<int>($"SELECT count(*) FROM WeltaDex.sourceData where stateflag=0 ;").FirstOrDefault();
				this.memoryStr = string.Format("總共有{0}條訂單記錄需要轉換...,點擊前面按鈕開始自動處理過程，在轉換過程中，請耐心等候！", totalRows);
				this.labelMemory.Text = memoryStr;
				this.labelMemory.Refresh();
			
			}
		}
		
		/// <summary>
		/// Runs the whole conversion inside one context. Per pending import it either applies a
		/// whole-model remap or parses each line, writes order records, updates the grids and
		/// labels as it goes, and saves once at the end.
		/// </summary>
		void buttonConvert_Click(object sender, EventArgs e)
		{
			// Local count of converted lines for this click; it hides the field of the same name
			// and feeds labelOK.
			int iFd = 0;
			// These four are overwritten for every parsed line, so an order header built after the
			// loop takes its color and paint flag from the order's last line.
			string color = "";
			string styleStr = "";
			string sizeStr = "";
			bool isPaint = false;
			//获取模具库存原料编码资料
			Dictionary<string, string> dictmodelNumber = new Dictionary<string, string>();
			// Pending imports keyed by orderGUID; Add throws if two pending imports share a GUID.
			Dictionary<string, importList> dicImportLists = new Dictionary<string, importList>();
			Dictionary<string, model> dictModels = new Dictionary<string, model>();
			List<modelSize> sizeSizeModel = new List<modelSize>();
			using (WeltaDexEntities dbcontext = new WeltaDexEntities())
			{
				// Add throws if two models share a modelNumber. dictmodelNumber maps number to
				// alias so the size filter below can accept either.
				foreach (model modelRow in dbcontext.models.ToList())
				{
					dictmodelNumber.Add(modelRow.modelNumber, modelRow.modelAlias);
					dictModels.Add(modelRow.modelNumber, modelRow);
				}
				// Snapshot of every stored model size; the parsing branch matches against this
				// list.
				sizeSizeModel = dbcontext.modelSizes.ToList();
				// The whole importLists table is loaded, then filtered in memory to stateflag 0.
				foreach(var r in dbcontext.importLists.ToList().Where(x=>x.stateflag==0))
				{
					dicImportLists.Add(r.orderGUID,r);
				}
			
				foreach (string orderGUIDstr in dicImportLists.Keys)
				{
					string modelnumberStr="";
					// A remap row with both okModelSize and okModelStyle null replaces the model
					// for the whole import and chooses the first branch. Without one, the
					// material-name parsing branch runs.
					abnormalModel curAbnormalmodel = dbcontext.abnormalModels.ToList().Where(x=>x.sourDataModelNumber==dicImportLists[orderGUIDstr].sourModelNumber
					                                                                 	&& x.okModelSize==null
					                                                                 	&& x.okModelStyle==null).
					                                                                 FirstOrDefault();
					string curModelOK = "";
					if (curAbnormalmodel!=null) {
						curModelOK=curAbnormalmodel.okModelNumber;
						// Takes every line of the order whatever its stateflag. Each of these
						// queries loads the full table before filtering.
						List<sourceData> sourceDataList = dbcontext.sourceDatas.ToList().Where(x => x.orderGUID == orderGUIDstr).ToList();
						model curmodel = dbcontext.models.ToList().Where(x => x.modelNumber == curModelOK).FirstOrDefault();
						List<modelSize> modelSizes =
								dbcontext.modelSizes.ToList().Where(x => x.modelNumber == curModelOK).ToList();
						// Reused across lines; after the loop it holds the last line's parsed
						// info, which supplies the header's color and paint flag.
						ellanix.lib.SourOrderMainInfo curSour = new SourOrderMainInfo();
						foreach (var y in sourceDataList) {
							iFd++;
							curSour = curSour.getSourOrderMainInfo(y);
							// The parsed size is used as a regular expression against the stored
							// size. For example "7.5" also matches "17.5" and "7X5", because a
							// match may be a substring and "." is any character.
							List<modelSize> curSizeList = modelSizes.Where(z => SourOrderMainInfo.IsMatch(z.style, curSour.styleStr) && Regex.IsMatch(z.size, curSour.sizeStr)).ToList();
							modelSize curSize = null;
							// Fallback by splitting the size on '-'. For "6-7", sizes matching "6"
							// or "7" are taken; if more than one is found, only those matching
							// both remain, such as a stored "6-7". Parts after the second are
							// ignored.
							if (curSizeList.Count == 0) {
								string[] tempSize = curSour.sizeStr.Split('-');
								if (tempSize.Count() == 1) {
									curSizeList = modelSizes.Where(j => Regex.IsMatch(j.size, tempSize[0])).ToList();
									curSize = curSizeList.FirstOrDefault();
								} else {
									curSizeList = modelSizes.Where(k => Regex.IsMatch(k.size, tempSize[0]) || Regex.IsMatch(k.size, tempSize[1])).ToList();
									if (curSizeList.Count() > 1) {
										curSizeList = modelSizes.Where(l => Regex.IsMatch(l.size, tempSize[0]) && Regex.IsMatch(l.size, tempSize[1])).ToList();
										if (curSizeList != null) {
											curSize = curSizeList.FirstOrDefault();
										}
									}
								}
								// Shown whenever the strict match found nothing, even if the
								// fallback then found a size; it blocks the loop until dismissed.
								MessageBox.Show($"{y.layoutNumber}{y.size}沒有這個段號！");
							}
							// One candidate is taken as is. With several, the first whose style
							// contains '+' wins, otherwise the first in list order.
							if (curSizeList.Count == 1) {
								curSize = curSizeList.FirstOrDefault();
							} else if (curSizeList.Count > 1) {
								curSize = curSizeList.Where(m => Regex.IsMatch(m.style, "\\+")).FirstOrDefault();
								if (curSize == null) {
									curSize = curSizeList[0];
								}
							}
							// Per-line remap: the ok model plus the exact source style and size.
							// If that remap has a null okModelStyle, the first size of the model
							// qualifies.
							if (curSize == null) {
								ellanix.lib.SourOrderMainInfo sourOrderMainInfo = new SourOrderMainInfo(y);
								abnormalModel curAbnormalModel = dbcontext.abnormalModels.ToList().Where(x => x.okModelNumber == curModelOK
										&& x.sourDataModelStyle == sourOrderMainInfo.styleStr
										&& x.sourDataModelSize == sourOrderMainInfo.sizeStr).FirstOrDefault();
								if (curAbnormalModel != null) {
									curSize = modelSizes.Where(x => x.modelNumber == curAbnormalModel.okModelNumber
																&& (curAbnormalModel.okModelStyle == null
																|| (x.style == curAbnormalModel.okModelStyle
																&& x.size == curAbnormalModel.okModelSize))).FirstOrDefault();
								} else {
									// No size and no remap. The line gets stateflag -1 and is
									// counted as a size failure, and continue skips creating its
									// order size.
									OrderListSmall orderListSmall = new OrderListSmall();
									orderListSmall.orderNumber = y.layoutNumber;
									orderListSmall.purchase = y.purchase;
									orderListSmall.product = y.materialName;
									orderListSmall.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
									orderListSmall.materialName = y.materialName;
									orderListSmall.totalNumbers = y.totalNumbers;
									orderListSmall.modelNumber = y.beddie;
									orderListSmall.customereName = dicImportLists[orderGUIDstr].customerName;
									orderListSmall.orderType =
											Regex.IsMatch(y.orderType, "[追]|[加]|[補]") ? 1 : 0;
									orderListSmallsError.Insert(0, orderListSmall);
									this.DataGridView2Init();
									y.stateflag = -1;
									this.iError++;
									this.iNfdSize++;
									this.labelError.Text = $"轉換失敗列表(共有{this.iError}个订单出错，其中无法识别模具的有{this.iNfd},无法识别段号的有{this.iNfdSize})";
									this.labelError.Refresh();
									continue;
								}
							}
                            orderSizeList newOrderSizeList = new orderSizeList();
                            newOrderSizeList.orderNumber = y.layoutNumber;
                            newOrderSizeList.style = curSize.style;
                            newOrderSizeList.size = curSize.size;
                            newOrderSizeList.leftFootNumbers = y.leftFootNumbers;
                            newOrderSizeList.rightFootNumbers = y.rightFootNumbers;
                            // Dosage is (left + right) × priceWeight / 1000 / 2; for 10 left, 10
                            // right and priceWeight 50 that gives 20 × 50 / 1000 / 2 = 0.5.
                            newOrderSizeList.dosageForThisSize = (y.leftFootNumbers + y.rightFootNumbers) * curSize.priceWeight / (float)1000 / 2;
                            newOrderSizeList.orderState = 0;
                            // 1 when orderType contains any of the three listed characters, else
                            // 0. The same rule sets orderType everywhere in this handler.
                            newOrderSizeList.orderStyle = Regex.IsMatch(y.orderType, "[追]|[加]|[補]") ? 1 : 0;
                            newOrderSizeList.orderDate = y.orderDate;
                            newOrderSizeList.orderGUID = y.orderGUID;
                            // Contains depends on orderSizeList's equality and loads the whole
                            // table for every line. On a hit the entry is removed and re-added,
                            // and stateflag is set to 1 only on the add path.
                            if (!dbcontext.orderSizeLists.ToList().Contains(newOrderSizeList)) {
                                dbcontext.orderSizeLists.Add(newOrderSizeList);
                                y.stateflag = 1;
                            } else {
                                dbcontext.orderSizeLists.Remove(newOrderSizeList);
                                dbcontext.orderSizeLists.Add(newOrderSizeList);
                            }
						}
						
						// Header built from the ok model and the order's first line; an order with
						// no lines throws on index 0.
						orderList newOrdelList = new orderList();
						newOrdelList.product = curmodel.product;
						newOrdelList.purchase = sourceDataList[0].purchase;
						newOrdelList.orderNumber = sourceDataList[0].layoutNumber;
						newOrdelList.materialName = curmodel.rawMaterial;
						newOrdelList.totalNumbers = sourceDataList[0].totalNumbers;
						newOrdelList.orderUnit = sourceDataList[0].ordereUnit;
						newOrdelList.modelNumber = curmodel.modelNumber;
						newOrdelList.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
						newOrdelList.recvOrderUserNumber = dicImportLists[orderGUIDstr].userNumber;
						newOrdelList.customereName = dicImportLists[orderGUIDstr].customerName;
						newOrdelList.orderState = 0;
						newOrdelList.orderType = Regex.IsMatch(sourceDataList[0].orderType, "[追]|[加]|[補]") ? 1 : 0;
						newOrdelList.color = curSour.colorStr;
						newOrdelList.orderDate =sourceDataList[0].orderDate ;
						newOrdelList.orderGUID = orderGUIDstr;
						newOrdelList.paintflags=curSour.isPaint?1:0;
						// The import is marked -1 if any of its lines failed, otherwise 1.
						dicImportLists[orderGUIDstr].stateflag = sourceDataList.Any(x => x.stateflag == -1) ? -1 : 1;
						// In this branch successful lines are not added to the success grid, and
						// labelOK is not updated.
						if(!dbcontext.orderLists.ToList().Contains(newOrdelList))
						{
							dbcontext.orderLists.Add(newOrdelList);
						}
						
					} else {
						// curmodelSizes holds one parsed modelSize per line, kept in memory only
						// and tied to the line by id.
						var curmodelSizes = new List<modelSize>();
						var curmodel = new model();
						Dictionary<string, List<sourceData>> sourceDataDic = new Dictionary<string, List<sourceData>>();
						// Only lines still at stateflag 0 are parsed; the dictionary holds this
						// single order.
						sourceDataDic.Add(orderGUIDstr,dbcontext.sourceDatas.ToList().Where(x => x.orderGUID == orderGUIDstr&&x.stateflag==0).ToList());
						foreach (sourceData row1 in sourceDataDic[orderGUIDstr])
						{
							// With spaces removed, this takes a digit-led token that follows a
							// leading non-digit, non-Chinese prefix and runs until Chinese text
							// begins. For example, "NB 123A" followed by Chinese text gives
							// "123A".
							modelnumberStr = Regex.Match(row1.materialName.Replace(" ", ""), @"(?<=^[^0-9\u4e00-\u9fa5]+)((\d\S*?\(\S?\))|(\d\S*?))(?=[\u4e00-\u9fa5]+?)").Value;
							if (modelnumberStr == null || modelnumberStr.Length == 0)
							{
								// Used when the name has no such prefix, for example when it
								// starts with the number: it takes the leading token up to the
								// first Chinese character. Match.Value is "" on failure, never
								// null.
								modelnumberStr = Regex.Match(row1.materialName.Replace(" ", ""), @"((^\S*?\(\S?\))|(^\S\S*?))(?=[\u4e00-\u9fa5]+?)").Value;
							}
							// Fixed rewrites chosen by keywords in the material name. They run in
							// sequence, so a later check sees an earlier result.
							if (modelnumberStr.ToUpper() == "247D")
							{
								if (row1.materialName.Contains("後套飾片"))
								{
									modelnumberStr = "247D";
								}
								else
								{
									modelnumberStr = "247D+1";
								}

							}
							if (modelnumberStr.ToUpper() == "585")
							{
								if (row1.materialName.Contains("後跟片"))
								{
									modelnumberStr = "585";
								}
								else
								{
									modelnumberStr = "585+1";
								}
							}
							// For these two numbers the whole text before the first Chinese
							// character is used instead, taken from the original name with its
							// spaces kept.
							if (modelnumberStr.ToUpper() == "0996V2")
							{
								modelnumberStr = Regex.Match(row1.materialName, @"^.*?(?=[\u4e00-\u9fa5]+?)").Value;
							}
							if (modelnumberStr.ToUpper() == "996V2")
							{
								modelnumberStr = Regex.Match(row1.materialName, @"^.*?(?=[\u4e00-\u9fa5]+?)").Value;
							}
							if (modelnumberStr.ToUpper() == "1")
							{
								modelnumberStr = "NB1CR";
							}
							// If the name contains both keyword groups, the second rewrite wins;
							// if it contains neither, "4" stays.
							if (modelnumberStr.ToUpper() == "4")
							{
								if (row1.materialName.Contains("眼扣") || row1.materialName.Contains("鞋扣"))
								{
									modelnumberStr = "MSRC4";
								}
								if (row1.materialName.Contains("後座模"))
								{
									modelnumberStr = "NBMSRC4";
								}
							}
							// This check tests the material name, not the parsed number, so it can
							// override any earlier rewrite.
							if (row1.materialName.ToUpper().Replace(" ", "").Contains("BOOTTOOLING"))
							{
								if (row1.materialName.Contains("前側片") || row1.materialName.Contains("側片"))
								{
									modelnumberStr = "BootToolingC";
								}
								if (row1.materialName.Contains("後座模"))
								{
									modelnumberStr = "BootToolingH";
								}
							}
							// The filter is deferred and captures modelnumberStr. Once a keyword
							// match replaces the number, later entries are tested against the new
							// number, and the last match that applies wins.
							var multipleModels = dbcontext.multiplelModels.ToList().Where(mm => mm.initmodelNumber == modelnumberStr);
							if (multipleModels.Count() > 0)
							{
								foreach (var multipleModel in multipleModels)
								{
									if (row1.materialName.Contains(multipleModel.initmodelNumber) && row1.materialName.Contains(multipleModel.keyWordStr))
									{
										modelnumberStr = multipleModel.modelNumber;
									}
								}
							}
							// For a single-line order with both foot counts at 0, both are set to
							// the total. Convert.ToInt32 rounds halves to even, so 12.5 becomes
							// 12. This changes the tracked entity, so it is saved.
							if(sourceDataDic[orderGUIDstr].Count==1)
							{
								float totalnumber=Convert.ToSingle(sourceDataDic[orderGUIDstr][0].totalNumbers);
								if(sourceDataDic[orderGUIDstr][0].leftFootNumbers==0
								   &&sourceDataDic[orderGUIDstr][0].rightFootNumbers==0)
								{
									sourceDataDic[orderGUIDstr][0].leftFootNumbers=Convert.ToInt32(totalnumber);
									sourceDataDic[orderGUIDstr][0].rightFootNumbers=Convert.ToInt32(totalnumber);
								}
							}
							// The first run of Chinese text that ends in "色"; a name with none
							// gives "".
							color = Regex.Match(row1.materialName, @"[\u4e00-\u9fa5]+?色").Value;

							// Style is the text inside parentheses, or the leading non-digits,
							// with apostrophes and whitespace removed. "(W)7T" gives "W".
							styleStr = Regex.Match(row1.size, @"((?<=\()\S+?(?=\)))|(^\D+?(?=\d))").Value.Replace("’", "").Replace("'", "");
							styleStr = Regex.Replace(styleStr, @"\s", "");
							// "T" becomes ".5", then a range such as "6-7" or a single number is
							// taken. "(W)7T" becomes "(W)7.5", which gives "7.5".
							sizeStr = Regex.Match(row1.size.Replace("T", ".5"), @"(?<=\D*)(\d+\.*\d*\-\d+\.*\d*)|(\d+\.*\d*)(?=\D|$)").Value;
							// Case-insensitive test for the listed paint-related words; it sets
							// the order's paintflags.
							isPaint = Regex.IsMatch(row1.materialName, @"((.*logo.*)|(.*印刷.*)|(.*字體.*)|(.*透明.*)|(.*N片邊框+.*))|(.*噴漆.*)", RegexOptions.IgnoreCase);
							// modelSize is only used as a carrier here; its id is set to the line
							// id so each line can find its parse result later.
							modelSize newModelSize = new modelSize();
							newModelSize.id = row1.id;
							newModelSize.orderGUID = orderGUIDstr;
							newModelSize.modelNumber = modelnumberStr;
							newModelSize.style = styleStr;
							newModelSize.size = sizeStr;
							curmodelSizes.Add(newModelSize);
						}
						// The parsed number must equal the model number or its alias. The parsed
						// style and size are used as regular expressions. An empty style matches
						// every stored style, "." matches any character, and a null stored style is
						// compared as "". dictmodelNumber throws if a modelSize names a model that
						// is not in models. The query is deferred, so the whole filter runs again
						// on every Count() and Where below.
						var curmodelsizeList = sizeSizeModel.Where(z => curmodelSizes.Where(s => s.modelNumber.Length > 0 && (z.modelNumber == s.modelNumber || dictmodelNumber[z.modelNumber] == s.modelNumber)
						                                                                 	&& SourOrderMainInfo.IsMatch(z.style == null ? "" : z.style, s.style)
						                                                                 	&& Regex.IsMatch(z.size, s.size)).Any());
						// The first stored size that matches, in snapshot order, decides the model
						// for the whole order.
						foreach (modelSize j in curmodelsizeList) {
							curmodel = dictModels[j.modelNumber];
							break;
						}
						//如果修改了模号历史数据的也找不到话
						if (curmodelsizeList.Count() == 0) {
							//再进行一次筛选
							bool isexit = false;
							// Reads every line of the order, whatever its stateflag, through
							// parameterized raw SQL.
							string sql = "SELECT * FROM WeltaDex.sourceData where orderGUID={0}";
							var sourceList2 = dbcontext.sourceDatas.SqlQuery(sql, orderGUIDstr).ToList();
							foreach (sourceData sourceData1 in sourceList2) {
								SourOrderMainInfo sourOrderMainInfo = new SourOrderMainInfo(sourceData1.materialName, sourceData1.size);
								// Remap by parsed model number and exact size; a null remap style
								// accepts any style.
								abnormalModel curAbnormalModel = dbcontext.abnormalModels.ToList().Where(x => x.sourDataModelNumber == sourOrderMainInfo.modelnumberStr
								                                                                    	&& (x.sourDataModelStyle == null || x.sourDataModelStyle == sourOrderMainInfo.styleStr)
								                                                                    	&& x.sourDataModelSize == sourOrderMainInfo.sizeStr).FirstOrDefault();
								if (curAbnormalModel != null) {
									// Each remapped line counts as converted, and curmodel ends as
									// the ok model of the last remapped line.
									iFd++;
									isexit = true;
									curmodel = dbcontext.models.ToList().Where(x => x.modelNumber == curAbnormalModel.okModelNumber).FirstOrDefault();
									modelSize curAbnormalSize = dbcontext.modelSizes.ToList().Where(x => x.modelNumber == curAbnormalModel.okModelNumber
											&& x.style == curAbnormalModel.okModelStyle
											&& x.size == curAbnormalModel.okModelSize).FirstOrDefault();
									orderSizeList newOrderSizeList = new orderSizeList();
									newOrderSizeList.orderNumber = sourceData1.layoutNumber;
									newOrderSizeList.style = curAbnormalSize.style;
									newOrderSizeList.size = curAbnormalSize.size;
									newOrderSizeList.leftFootNumbers = sourceData1.leftFootNumbers;
									newOrderSizeList.rightFootNumbers = sourceData1.rightFootNumbers;
									newOrderSizeList.dosageForThisSize = (sourceData1.leftFootNumbers + sourceData1.rightFootNumbers) * curAbnormalSize.priceWeight / (float)1000 / 2;
									newOrderSizeList.orderState = 0;
									newOrderSizeList.orderStyle = Regex.IsMatch(sourceData1.orderType, "[追]|[加]|[補]") ? 1 : 0;
									newOrderSizeList.orderDate = sourceData1.orderDate;
									newOrderSizeList.orderGUID = sourceData1.orderGUID;
									// Added only if no stored size row has the same GUID, order
									// number, date, style flag, style, size and dosage.
									if (dbcontext.orderSizeLists.ToList().Where(x => x.orderGUID == newOrderSizeList.orderGUID
											&& x.orderNumber == newOrderSizeList.orderNumber
											&& x.orderDate == newOrderSizeList.orderDate
											&& x.orderStyle == newOrderSizeList.orderStyle
											&& x.style == newOrderSizeList.style
											&& x.size == newOrderSizeList.size
											&& x.dosageForThisSize == newOrderSizeList.dosageForThisSize).ToList().Count() == 0) {
										dbcontext.orderSizeLists.Add(newOrderSizeList);
										sourceData1.stateflag = 1;
									}
								}
							}
							// No line could be remapped. The import gets -2, and every pending
							// line gets -2 and is counted as a model failure.
							if (!isexit) {
								dicImportLists[orderGUIDstr].stateflag = -2;
								foreach (sourceData row in sourceDataDic[orderGUIDstr])
								{
									//记录错误的记录
									ellanix.lib.OrderListSmall orderListSmall = new OrderListSmall();
									orderListSmall.orderNumber = row.layoutNumber;
									orderListSmall.purchase = row.purchase;
									orderListSmall.product = row.materialName;
									orderListSmall.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
									orderListSmall.materialName = row.materialName;
									orderListSmall.totalNumbers = row.totalNumbers;
									orderListSmall.modelNumber = row.beddie;
									orderListSmall.customereName = dicImportLists[orderGUIDstr].customerName;
									orderListSmall.orderType =
									Regex.IsMatch(row.orderType, "[追]|[加]|[補]") ? 1 : 0;
									this.orderListSmallsError.Insert(0, orderListSmall);
									this.DataGridView2Init();
									row.stateflag = -2;
									iNfd++;
									iError++;
									this.labelError.Text = $"轉換失敗列表(共有{this.iError}个订单出错，其中无法识别模具的有{this.iNfd},无法识别段号的有{this.iNfdSize})";
									this.labelError.Refresh();
								}
								continue;
							}
							// The header uses the last remap's model and the color and paint flag
							// from the last parsed line. Lines that had no remap keep their
							// stateflag.
							orderList newOrdelList = new orderList();
							newOrdelList.product = curmodel.product;
							newOrdelList.purchase = sourceDataDic[orderGUIDstr][0].purchase;
							newOrdelList.orderNumber = sourceDataDic[orderGUIDstr][0].layoutNumber;
							newOrdelList.materialName = curmodel.rawMaterial;
							newOrdelList.totalNumbers = sourceDataDic[orderGUIDstr][0].totalNumbers;
							newOrdelList.orderUnit = sourceDataDic[orderGUIDstr][0].ordereUnit;
							newOrdelList.modelNumber = curmodel.modelNumber;
							newOrdelList.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
							newOrdelList.recvOrderUserNumber = dicImportLists[orderGUIDstr].userNumber;
							newOrdelList.customereName = dicImportLists[orderGUIDstr].customerName;
							newOrdelList.orderState = 0;
							newOrdelList.orderType = Regex.IsMatch(sourceDataDic[orderGUIDstr][0].orderType, "[追]|[加]|[補]") ? 1 : 0;
							newOrdelList.color = color;
							newOrdelList.orderDate = sourceDataDic[orderGUIDstr][0].orderDate;
							newOrdelList.orderGUID = orderGUIDstr;
							newOrdelList.paintflags=isPaint?1:0;
							dicImportLists[orderGUIDstr].stateflag = 1;
							// The header is added only if none exists with the same GUID, order
							// number, date, model number and order type.
							if (dbcontext.orderLists.ToList().Where(x => x.orderGUID == newOrdelList.orderGUID
									&& x.orderNumber == newOrdelList.orderNumber
									&& x.orderDate == newOrdelList.orderDate
									&& x.modelNumber == newOrdelList.modelNumber
									&& x.orderType == newOrdelList.orderType).ToList().Count() == 0) {
								dbcontext.orderLists.Add(newOrdelList);
							}
							// One summary row for the whole order, filled from its first line.
							OrderListSmall orderListSmall1 = new OrderListSmall();
							orderListSmall1.orderNumber = sourceDataDic[orderGUIDstr][0].layoutNumber;
							orderListSmall1.purchase = sourceDataDic[orderGUIDstr][0].purchase;
							orderListSmall1.product = newOrdelList.product;
							orderListSmall1.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
							orderListSmall1.materialName = curmodel.rawMaterial;
							orderListSmall1.totalNumbers = sourceDataDic[orderGUIDstr][0].totalNumbers;
							orderListSmall1.modelNumber = curmodel.modelNumber;
							orderListSmall1.customereName = dicImportLists[orderGUIDstr].customerName;
							orderListSmall1.orderType = newOrdelList.orderType;
							this.orderListSmallsOK.Insert(0, orderListSmall1);
							this.DataGridView1Init();
						
							iFd++;
						} else {
							// Parse matches were found. The import starts at 1, and any line that
							// fails below sets it to -1.
							orderList newOrdelList = new orderList();
							newOrdelList.product = curmodel.product;
							newOrdelList.purchase = sourceDataDic[orderGUIDstr][0].purchase;
							newOrdelList.orderNumber = sourceDataDic[orderGUIDstr][0].layoutNumber;
							newOrdelList.materialName = curmodel.rawMaterial;
							newOrdelList.totalNumbers = sourceDataDic[orderGUIDstr][0].totalNumbers;
							newOrdelList.orderUnit = sourceDataDic[orderGUIDstr][0].ordereUnit;
							newOrdelList.modelNumber = curmodel.modelNumber;
							newOrdelList.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
							newOrdelList.recvOrderUserNumber = dicImportLists[orderGUIDstr].userNumber;
							newOrdelList.customereName = dicImportLists[orderGUIDstr].customerName;
							newOrdelList.orderState = 0;
							newOrdelList.orderType = Regex.IsMatch(sourceDataDic[orderGUIDstr][0].orderType, "[追]|[加]|[補]") ? 1 : 0;
							newOrdelList.color = color;
							newOrdelList.orderDate = sourceDataDic[orderGUIDstr][0].orderDate;
							newOrdelList.orderGUID = orderGUIDstr;
							newOrdelList.paintflags=isPaint?1:0;
							dicImportLists[orderGUIDstr].stateflag = 1;
							if (dbcontext.orderLists.ToList().Where(x => x.orderGUID == newOrdelList.orderGUID
									&& x.orderNumber == newOrdelList.orderNumber
									&& x.orderDate == newOrdelList.orderDate
									&& x.modelNumber == newOrdelList.modelNumber
									&& x.orderType == newOrdelList.orderType).ToList().Count() == 0) {
								dbcontext.orderLists.Add(newOrdelList);
							}

							foreach (sourceData row in sourceDataDic[orderGUIDstr])
							{
								// Progress shows this line's position and totalRows minus iSour.
								iSour++;
								this.memoryStr = string.Format("正在轉換第{0}條數據，還有{1}條數據等待處理，在轉換過程中，請耐心等候...", iSour.ToString(), (totalRows - iSour).ToString());
								this.labelMemory.Text = memoryStr;
								this.labelMemory.Refresh();
								// Every pending line has an entry, because curmodelSizes was built
								// from the same list.
								var sourModelSize = curmodelSizes.Where(x => x.id == row.id).FirstOrDefault();
								modelSize curModelSize = new modelSize();
								var tempSize = sourModelSize.size.Split('-');
								// Candidates can come from any model that matched any line of the
								// order, not only from curmodel.
								var modelSizeList = curmodelsizeList.Where(x => Regex.IsMatch(x.size, sourModelSize.size) && (SourOrderMainInfo.IsMatch(x.style == null ? "" : x.style, sourModelSize.style))).ToList();
								if (modelSizeList.Count() > 1) {
									curModelSize = modelSizeList.Where(x => Regex.IsMatch(x.style, "\\+")).FirstOrDefault();
									if (curModelSize == null) {
										curModelSize = modelSizeList[0];
									}
								} else if (modelSizeList.Count() == 1) {
									curModelSize = modelSizeList[0];
								} else {
									// Fallback against all sizes of curmodel. Unlike the remap
									// branch, the first size matching either range part is taken.
									if (tempSize.Count() == 1) {
										curModelSize = dbcontext.modelSizes.ToList().Where(x => x.modelNumber == curmodel.modelNumber && Regex.IsMatch(x.size, tempSize[0])).FirstOrDefault();
									} else {
										curModelSize = dbcontext.modelSizes.ToList().Where(x => x.modelNumber == curmodel.modelNumber && (Regex.IsMatch(x.size, tempSize[0]) || Regex.IsMatch(x.size, tempSize[1]))).FirstOrDefault();
									}
								}
								// Per-line remap by parsed model number with exact style and size;
								// here a null style matches only null.
								if (curModelSize == null) {
									SourOrderMainInfo sourOrderMainInfo = new SourOrderMainInfo(row);
									abnormalModel curAbnormalModel = dbcontext.abnormalModels.ToList().Where(x => x.sourDataModelNumber == sourOrderMainInfo.modelnumberStr
											&& x.sourDataModelStyle == sourOrderMainInfo.styleStr
											&& x.sourDataModelSize == sourOrderMainInfo.sizeStr).FirstOrDefault();
									if (curAbnormalModel != null) {
										// The corrected model holds for this line only.
										model okModel = dbcontext.models.ToList().Where(x => x.modelNumber == curAbnormalModel.okModelNumber).FirstOrDefault();
										curModelSize = dbcontext.modelSizes.ToList().Where(x => x.modelNumber == curAbnormalModel.okModelNumber
												&& x.style == curAbnormalModel.okModelStyle
												&& x.size == curAbnormalModel.okModelSize).FirstOrDefault();
										orderSizeList newOrderSizeList = new orderSizeList();
										newOrderSizeList.orderNumber = row.layoutNumber;
										newOrderSizeList.style = curModelSize.style;
										newOrderSizeList.size = curModelSize.size;
										newOrderSizeList.leftFootNumbers = row.leftFootNumbers;
										newOrderSizeList.rightFootNumbers = row.rightFootNumbers;
										newOrderSizeList.dosageForThisSize = (row.leftFootNumbers + row.rightFootNumbers) * curModelSize.priceWeight / (float)1000 / 2;
										newOrderSizeList.orderState = 0;
										// The style flag comes from the header's order type, which
										// is taken from the first line.
										newOrderSizeList.orderStyle = newOrdelList.orderType;  
										newOrderSizeList.orderDate = row.orderDate;
										newOrderSizeList.orderGUID = orderGUIDstr;
										if (dbcontext.orderSizeLists.ToList().Where(x =>
												x.orderGUID == newOrderSizeList.orderGUID
												&& x.orderNumber == newOrderSizeList.orderNumber
												&& x.orderDate == newOrderSizeList.orderDate
												&& x.orderStyle == newOrderSizeList.orderStyle
												&& x.style == newOrderSizeList.style
												&& x.size == newOrderSizeList.size
												&& x.dosageForThisSize == newOrderSizeList.dosageForThisSize).ToList().Count() == 0) {
											dbcontext.orderSizeLists.Add(newOrderSizeList);
										}
										// The success row shows the remapped model, not curmodel.
										ellanix.lib.OrderListSmall orderListSmall = new OrderListSmall();
										orderListSmall.orderNumber = row.layoutNumber;
										orderListSmall.purchase = row.purchase;
										orderListSmall.product = newOrdelList.product;
										orderListSmall.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
										orderListSmall.materialName = okModel.rawMaterial;
										orderListSmall.totalNumbers = row.totalNumbers;
										orderListSmall.modelNumber = okModel.modelNumber;
										orderListSmall.customereName = dicImportLists[orderGUIDstr].customerName;
										orderListSmall.orderType = newOrdelList.orderType;
										this.orderListSmallsOK.Insert(0, orderListSmall);
										this.DataGridView1Init();
										// continue skips the shared success path, so labelOK is
										// not refreshed for this line.
										row.stateflag = 1;
										iFd++;
										continue;
									} else {
										// No size and no remap: the line is marked -1, listed as a
										// failure and counted as a size failure.
										row.stateflag = -1;
										ellanix.lib.OrderListSmall orderListSmall = new OrderListSmall();
										orderListSmall.orderNumber = row.layoutNumber;
										orderListSmall.purchase = row.purchase;
										orderListSmall.product = row.materialName;
										orderListSmall.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
										orderListSmall.materialName = row.materialName;
										orderListSmall.totalNumbers = row.totalNumbers;
										orderListSmall.modelNumber = row.beddie;
										orderListSmall.customereName = dicImportLists[orderGUIDstr].customerName;
										orderListSmall.orderType = newOrdelList.orderType;

										this.orderListSmallsError.Insert(0, orderListSmall);
										this.DataGridView2Init();
										this.iNfdSize++;
										iError++;
										this.labelError.Text = $"轉換失敗列表(共有{this.iError}个订单出错，其中无法识别模具的有{this.iNfd},无法识别段号的有{this.iNfdSize})";
										this.labelError.Refresh();
										dicImportLists[orderGUIDstr].stateflag = -1;
										continue;
									}
								}
								iFd++;
								orderSizeList orderSizeList = new orderSizeList();
								orderSizeList.orderNumber = row.layoutNumber;
								orderSizeList.style = curModelSize.style;
								orderSizeList.size = curModelSize.size;
								// Counts the stored sizes for this model; a null model number is
								// sent as "".
								var sql1 = "SELECT count(*) FROM WeltaDex.modelSize where modelNumber ={0};";
								int count = dbcontext.Database.SqlQuery<int>(sql1, curModelSize.modelNumber ?? "").FirstOrDefault();
								// Division binds only to rightFootNumbers, and with both feet at 0
								// the test reduces to totalNumbers != 0. Only then, for a model
								// with one size and an order with one line, is the left count set
								// to the total.
								if (count == 1&&sourceDataDic[orderGUIDstr].Count==1
								    &&row.leftFootNumbers==0&& row.rightFootNumbers==0
								    &&row.totalNumbers!=Convert.ToSingle(row.leftFootNumbers)+Convert.ToSingle(row.rightFootNumbers)/2) {
									orderSizeList.leftFootNumbers=Convert.ToInt32(row.totalNumbers);
								}else{
									orderSizeList.leftFootNumbers = row.leftFootNumbers;	
								}
								orderSizeList.rightFootNumbers = row.rightFootNumbers;
								// Dosage uses the line's own foot counts, not the adjusted left
								// count above.
								orderSizeList.dosageForThisSize = (row.leftFootNumbers + row.rightFootNumbers) * curModelSize.priceWeight / (float)1000 / 2;
								orderSizeList.orderState = 0;
								orderSizeList.orderStyle = newOrdelList.orderType;
								orderSizeList.orderDate = row.orderDate;
								orderSizeList.orderGUID = orderGUIDstr;
								// Whether a row is already present depends on orderSizeList's
								// equality; the whole table is loaded for every line.
								if (!dbcontext.orderSizeLists.ToList().Contains(orderSizeList)) {
									dbcontext.orderSizeLists.Add(orderSizeList);
								}
								OrderListSmall orderListSmall1 = new OrderListSmall();
								orderListSmall1.orderNumber = row.layoutNumber;
								orderListSmall1.purchase = row.purchase;
								orderListSmall1.product = newOrdelList.product;
								orderListSmall1.recvOrderDate = dicImportLists[orderGUIDstr].importDate;
								orderListSmall1.materialName = curmodel.rawMaterial;
								orderListSmall1.totalNumbers = row.totalNumbers;
								orderListSmall1.modelNumber = curmodel.modelNumber;
								orderListSmall1.customereName = dicImportLists[orderGUIDstr].customerName;
								orderListSmall1.orderType = newOrdelList.orderType;
								this.orderListSmallsOK.Insert(0, orderListSmall1);
								this.DataGridView1Init();
								row.stateflag = 1;
								// Shows the handler's local count of converted lines.
								labelOK.Text = $"轉換成功列表(有{iFd}条订单数据)";
								this.labelOK.Refresh();
							}
						}

					}
				}
				this.labelMemory.Text = "轉換過程完成，正在存入數據庫...";
				this.labelMemory.Refresh();
				// Nothing is written before this call, so an exception anywhere in the loop leaves
				// the database unchanged when the context is disposed.
				dbcontext.SaveChanges();
			}
			// No Refresh here; the message box that follows lets the label repaint.
			this.labelMemory.Text = "保存完成，整個過程結束！";
			MessageBox.Show("數據自動轉換過程完成!");
		}
		/// <summary>
		/// 初始化ordelist的dataGridView1
		/// </summary>
		void DataGridView1Init()
		{
			// Clearing DataSource first forces the grid to re-read the list, which raises no
			// change events of its own. Columns are addressed by position, so they follow
			// OrderListSmall's bound properties; fewer than nine columns throws.
			this.dataGridView1.DataSource = null;
			this.dataGridView1.DataSource = orderListSmallsOK;
			this.dataGridView1.Columns[0].HeaderCell.Value = "訂單號碼";
			this.dataGridView1.Columns[1].HeaderCell.Value = "采購單號";
			this.dataGridView1.Columns[2].HeaderCell.Value = "產品";
			this.dataGridView1.Columns[3].HeaderCell.Value = "下單日期";
			this.dataGridView1.Columns[4].HeaderCell.Value = "原料";
			this.dataGridView1.Columns[5].HeaderCell.Value = "訂單總量";
            this.dataGridView1.Columns[6].HeaderCell.Value = "模具編號";
            this.dataGridView1.Columns[7].HeaderCell.Value = "客戶";
            this.dataGridView1.Columns[8].HeaderCell.Value = "訂單類型";
			this.dataGridView1.Refresh();
		}
		/// <summary>
		/// 初始化ordelist的dataGridView2
		/// </summary>
		void DataGridView2Init()
		{
			// Same rebind as the success grid, for the failure list.
			this.dataGridView2.DataSource = null;
			this.dataGridView2.DataSource = orderListSmallsError;
			this.dataGridView2.Columns[0].HeaderCell.Value = "訂單號碼";
			this.dataGridView2.Columns[1].HeaderCell.Value = "采購單號";
			this.dataGridView2.Columns[2].HeaderCell.Value = "產品";
			this.dataGridView2.Columns[3].HeaderCell.Value = "下單日期";
			this.dataGridView2.Columns[4].HeaderCell.Value = "原料";
			this.dataGridView2.Columns[5].HeaderCell.Value = "訂單總量";
            this.dataGridView2.Columns[6].HeaderCell.Value = "模具編號";
            this.dataGridView2.Columns[7].HeaderCell.Value = "客戶";
            this.dataGridView2.Columns[8].HeaderCell.Value = "訂單類型";
			this.dataGridView2.Refresh();
		}
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only when disposing from code, not from a
			// finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrdelConvert));
			this.labelMemory = new System.Windows.Forms.Label();
			this.buttonConvert = new System.Windows.Forms.Button();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.dataGridView2 = new System.Windows.Forms.DataGridView();
			this.labelOK = new System.Windows.Forms.Label();
			this.labelError = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
			this.SuspendLayout();
			// 
			// labelMemory
			// 
			this.labelMemory.AutoSize = true;
			this.labelMemory.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.labelMemory.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.labelMemory.Location = new System.Drawing.Point(167, 47);
			this.labelMemory.Name = "labelMemory";
			this.labelMemory.Size = new System.Drawing.Size(29, 12);
			this.labelMemory.TabIndex = 0;
			this.labelMemory.Text = "就緒";
			// 
			// buttonConvert
			// 
			this.buttonConvert.Location = new System.Drawing.Point(49, 25);
			this.buttonConvert.Name = "buttonConvert";
			this.buttonConvert.Size = new System.Drawing.Size(109, 57);
			this.buttonConvert.TabIndex = 1;
			this.buttonConvert.Text = "開始自動轉換(&C)";
			this.buttonConvert.UseVisualStyleBackColor = true;
			this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(2, 139);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new System.Drawing.Size(500, 578);
			this.dataGridView1.TabIndex = 2;
			// 
			// dataGridView2
			// 
			this.dataGridView2.AllowUserToAddRows = false;
			this.dataGridView2.AllowUserToDeleteRows = false;
			this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView2.Location = new System.Drawing.Point(547, 139);
			this.dataGridView2.Name = "dataGridView2";
			this.dataGridView2.ReadOnly = true;
			this.dataGridView2.RowTemplate.Height = 23;
			this.dataGridView2.Size = new System.Drawing.Size(449, 578);
			this.dataGridView2.TabIndex = 3;
			// 
			// labelOK
			// 
			this.labelOK.AutoSize = true;
			this.labelOK.Location = new System.Drawing.Point(12, 123);
			this.labelOK.Name = "labelOK";
			this.labelOK.Size = new System.Drawing.Size(77, 12);
			this.labelOK.TabIndex = 4;
			this.labelOK.Text = "轉換成功列表";
			// 
			// labelError
			// 
			this.labelError.AutoSize = true;
			this.labelError.Location = new System.Drawing.Point(545, 123);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(77, 12);
			this.labelError.TabIndex = 5;
			this.labelError.Text = "轉換失敗列表";
			// 
			// FormOrdelConvert
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 729);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.labelOK);
			this.Controls.Add(this.dataGridView2);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.buttonConvert);
			this.Controls.Add(this.labelMemory);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormOrdelConvert";
			this.Text = "定單自動生成";
			this.Load += new System.EventHandler(this.FormOrdelConvert_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
