/*
 * A plain entity class for rows of the models set in WeltaDexEntities. The Nullable fields
 * confirmDate, dosageForUnit and version may hold no value in a row.
 */
namespace ellanix
{
    using System;

    public partial class model
    {
        public long id { get; set; }
        public string modelNumber { get; set; }
        public string product { get; set; }
        public string brand { get; set; }
        public Nullable<System.DateTime> confirmDate { get; set; }
        public string unit { get; set; }
        public Nullable<int> dosageForUnit { get; set; }
        public string rawMaterial { get; set; }
        public string memory { get; set; }
        public string modelAlias { get; set; }
        public Nullable<int> version { get; set; }
        public string customerName { get; set; }
        public string hardNumber { get; set; }
    }
}
