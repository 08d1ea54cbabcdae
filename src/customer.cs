/*
 * A plain record of a customer's number and name, keyed by id.
 */
namespace ellanix
{
    using System;
    
    public class customer
    {
        public long id { get; set; }
        public string customerNumber { get; set; }
        public string customerName { get; set; }
    }
}
