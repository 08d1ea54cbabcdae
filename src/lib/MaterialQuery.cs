namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One row of the materialQuery view in FormMaterialQuery's grid; properties in column order.
    /// The sums come back from MySQL as double.
    /// </summary>
    public class MaterialQuery
    {
        public string orderNumber { get; set; }
        public string purchase { get; set; }
        public string product { get; set; }
        public string color { get; set; }
        public Nullable<int> orderType { get; set; }
        public Nullable<double> totalNumbers { get; set; }
        public Nullable<double> dosage { get; set; }
        public string materialName { get; set; }
        public string modelnumber { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public Nullable<System.DateTime> printDate { get; set; }
        public string printUserName { get; set; }
        public string orderGUID { get; set; }

        /// <summary>
        /// One CSV line in the order of the export's header.
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", orderNumber, purchase, product, color, orderType, totalNumbers, dosage, materialName, modelnumber, orderDate, printDate, printUserName, orderGUID);
        }
    }
}
