/*
 * A plain record with a long id and two triples of strings (model number, style, size), one triple
 * prefixed sourData and the other ok.
 */
namespace ellanix
{
    using System;
    
    public class abnormalModel
    {
        public long id { get; set; }
        public string sourDataModelNumber { get; set; }
        public string sourDataModelStyle { get; set; }
        public string sourDataModelSize { get; set; }
        public string okModelNumber { get; set; }
        public string okModelStyle { get; set; }
        public string okModelSize { get; set; }
    }
}
