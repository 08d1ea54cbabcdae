namespace ellanix.lib
{
    using System;
    
    /// <summary>
    /// One mould in ModelSearchForm's grid; properties in column order.
    /// </summary>
    public class ModelSearch
    {
        public string modelNumber { get; set; }
        public string product { get; set; }
        public string brand { get; set; }
        public Nullable<System.DateTime> confirmDate { get; set; }
        public Nullable<int> dosageForUnit { get; set; }
        public string rawMaterial { get; set; }
        public string modelAlias { get; set; }
        public string customerName { get; set; }
    }
}
