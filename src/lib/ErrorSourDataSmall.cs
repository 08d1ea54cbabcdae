namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One unresolved source line in FormErrorOrder's grid; properties in column order.
    /// </summary>
    public class ErrorSourDataSmall
    {
        public string layoutNumber { get; set; }
        public string materialName { get; set; }
        public string size { get; set; }
        public Nullable<System.DateTime> orderDate { get; set; }
    }
}
