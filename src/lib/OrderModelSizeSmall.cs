namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One size row of an order's size grid; properties in column order.
    /// </summary>
    public class OrderModelSizeSmall
    {
        public int id { get; set; }
        public string style { get; set; }
        public string size { get; set; }
        public Nullable<int> leftFootNumbers { get; set; }
        public Nullable<int> rightFootNumbers { get; set; }
    }
}
