namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One delivery note in FormPrintDelivery's search grid; properties in column order.
    /// </summary>
    public class PrintDeliverySearch
    {
        public string deliveryNumber { get; set; }
        public string orderNumber { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public string customerName { get; set; }
        public string product { get; set; }
        public string orderGUID { get; set; }
    }
}
