/*
 * One size line of an order, with style, size and left and right foot counts. The order's number,
 * state, date and orderGUID repeat on each line.
 */
namespace ellanix
{
    using System;
    
    public class orderSizeList
    {
        public long id { get; set; }
        public string orderNumber { get; set; }
        public string style { get; set; }
        public string size { get; set; }
        public Nullable<int> leftFootNumbers { get; set; }
        public Nullable<int> rightFootNumbers { get; set; }
        public Nullable<float> dosageForThisSize { get; set; }
        public Nullable<int> orderState { get; set; }
        public Nullable<int> orderStyle { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public string orderGUID { get; set; }
    }
}
