/*
 * Holds one import record as public get/set properties with no behavior, so it carries data only
 * and checks none of its values.
 */
namespace ellanix
{
    using System;
    
    public class importList
    {
        public long id { get; set; }
        public Nullable<System.DateTime> importDate { get; set; }
        public string userNumber { get; set; }
        public string layoutNumber { get; set; }
        public string customerName { get; set; }
        public Nullable<int> orderType { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public string orderGUID { get; set; }
        public string sourModelNumber { get; set; }
        public Nullable<int> stateflag { get; set; }
        public string materialName { get; set; }
        /// <summary>
        /// Both totals are nullable floats, so each reads as null until assigned, while id starts
        /// at 0.
        /// </summary>
        public Nullable<float> totalMoney { get; set; }
        public Nullable<float> totalNumbers { get; set; }
        public string purchase { get; set; }
    }
}
