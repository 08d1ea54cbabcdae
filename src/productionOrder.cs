/*
 * Holds one record as mutable auto-properties with no logic: a long id, string fields, and int and
 * DateTime fields wrapped in Nullable. sourceData carries properties with the same names
 * orderGUID, purchase, product, orderDate and memory.
 */
namespace ellanix
{
    using System;
    
    public class productionOrder
    {
        public long id { get; set; }
        public string manufactureNumber { get; set; }
        public string orderNumber { get; set; }
        public string purchase { get; set; }
        public string product { get; set; }
        public string color { get; set; }
        public string customerName { get; set; }
        public string modelNumber { get; set; }
        /// <summary>
        /// Nullable lets an unset orderType stay null instead of defaulting to 0.
        /// </summary>
        public Nullable<int> orderType { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public Nullable<System.DateTime> recvOrderDate { get; set; }
        public string orderGUID { get; set; }
        public string memory { get; set; }
        public Nullable<System.DateTime> deliveryDate { get; set; }
        public string workingMethod { get; set; }
        public string workingNumber { get; set; }
        public Nullable<int> productionOrderState { get; set; }
        public Nullable<int> printNumbers { get; set; }
        public Nullable<System.DateTime> printDate { get; set; }
        public string printUserName { get; set; }
    }
}
