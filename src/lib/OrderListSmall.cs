namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One row of the order grids (FormOrdelConvert, FormOrderEdit); properties in column order.
    /// </summary>
    public class OrderListSmall
    {
        public string orderNumber { get; set; }
        public string purchase { get; set; }
        public string product { get; set; }
        public Nullable<System.DateTime> recvOrderDate { get; set; }
        public string materialName { get; set; }
        public Nullable<float> totalNumbers { get; set; }
        public string modelNumber { get; set; }
        public string customereName { get; set; }
        public Nullable<int> orderType { get; set; }
    }
}
