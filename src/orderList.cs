/*
 * One order header: product, purchase and order numbers, material, total quantity and unit, mould
 * number, customer, colour, state, type and paint flag, with receive and order dates. orderGUID is
 * the key that orderSizeList and modelSize also carry.
 */
namespace ellanix
{
    using System;
    
    public class orderList
    {
        public long id { get; set; }
        public string product { get; set; }
        public string purchase { get; set; }
        public string orderNumber { get; set; }
        public string materialName { get; set; }
        public Nullable<float> totalNumbers { get; set; }
        public string orderUnit { get; set; }
        public string modelNumber { get; set; }
        public Nullable<System.DateTime> recvOrderDate { get; set; }
        public string recvOrderUserNumber { get; set; }
        public string customereName { get; set; }
        public Nullable<int> orderState { get; set; }
        public Nullable<int> orderType { get; set; }
        public string color { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
        public string orderGUID { get; set; }
        public Nullable<int> paintflags { get; set; }
    }
}
