/*
 * Holds one record as mutable auto-properties with no logic, mixing strings with nullable
 * DateTime, int and float values. Several names match productionOrder, such as orderGUID,
 * purchase, product and orderDate. orderType is a string here, while productionOrder stores it as
 * Nullable<int>.
 */
namespace ellanix
{
    using System;
    
    public class sourceData
    {
        public long id { get; set; }
        public string product { get; set; }
        public string brand { get; set; }
        public string model { get; set; }
        public string beddie { get; set; }
        public string purchase { get; set; }
        public string demandFactory { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public Nullable<System.DateTime> demandDate { get; set; }
        public string layoutNumber { get; set; }
        public string ffactory { get; set; }
        public string orderType { get; set; }
        public string paymentType { get; set; }
        public Nullable<float> totalMoney { get; set; }
        public string currencyType { get; set; }
        public string materialNumber { get; set; }
        public string materialName { get; set; }
        public string memory { get; set; }
        public Nullable<float> totalNumbers { get; set; }
        public string ordereUnit { get; set; }
        public Nullable<float> unitPrice { get; set; }
        public string size { get; set; }
        public Nullable<int> leftFootNumbers { get; set; }
        public Nullable<int> rightFootNumbers { get; set; }
        public string supplier { get; set; }
        public string supplierMemory { get; set; }
        public Nullable<System.DateTime> firstDeliveryDate { get; set; }
        public string billing { get; set; }
        public string billingMemory { get; set; }
        /// <summary>
        /// stateflag is a nullable int, so a record with no stored state reads back as null rather
        /// than 0.
        /// </summary>
        public Nullable<int> stateflag { get; set; }
        public string orderGUID { get; set; }
    }
}
