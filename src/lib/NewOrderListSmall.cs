namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One order saved in FormNewOrder's list; properties in column order.
    /// </summary>
    public class NewOrderListSmall
    {
        public int id { get; set; }
        public string orderNumber { get; set; }
        public string product { get; set; }
        public float totalNumbers { get; set; }
    }
}
