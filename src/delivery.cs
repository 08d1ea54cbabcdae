/*
 * Holds one delivery record as public get/set properties with no logic, validation or defaults, so
 * each value stays whatever a caller last assigned.
 */
namespace ellanix
{
    using System;
    
    public class delivery
    {
        /// <summary>
        /// The id is a non-nullable long, so a new instance reads 0 here rather than null.
        /// </summary>
        public long id { get; set; }
        public string customerName { get; set; }
        public string deliveryNumber { get; set; }
        public Nullable<System.DateTime> deliveryDate { get; set; }
        public string color { get; set; }
        public string orderNumber { get; set; }
        public string purchase { get; set; }
        public string claimCompany { get; set; }
        public string claimFactory { get; set; }
        public string providerCompany { get; set; }
        public string nameForCustoms { get; set; }
        public string numberForCustoms { get; set; }
        public string product { get; set; }
        public string workingNumber { get; set; }
        /// <summary>
        /// These Nullable value types, like every string property, read as null until a value is
        /// assigned.
        /// </summary>
        public Nullable<float> dosageForOrder { get; set; }
        public Nullable<int> deliveryState { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public string orderGUID { get; set; }
        public Nullable<int> printNumbers { get; set; }
    }
}
