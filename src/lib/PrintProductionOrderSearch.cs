namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One production notice in FormPrintProductionOrder's search grid; properties in column order.
    /// </summary>
    public class PrintProductionOrderSearch
    {
        public string manufactureNumber { get; set; }
        public string orderNumber { get; set; }
        public Nullable<System.DateTime> recvOrderDate { get; set; }
        public string customerName { get; set; }
        public string product { get; set; }
    }
}
