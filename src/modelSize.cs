/*
 * One size of a mould with its price weight, linked to an order through orderGUID as orderList and
 * orderSizeList are.
 */
namespace ellanix
{
    using System;
    
    public class modelSize
    {
        public long id { get; set; }
        public string modelNumber { get; set; }
        public string style { get; set; }
        public string size { get; set; }
        public Nullable<float> priceWeight { get; set; }
        public string orderGUID { get; set; }
    }
}
