/*
 * One mould override row, edited and listed by MultipleModelManagerForm.
 */
namespace ellanix
{
    using System;
    
    public class multiplelModel
    {
        public long id { get; set; }
        public string initmodelNumber { get; set; }
        public string keyWordStr { get; set; }
        public string modelNumber { get; set; }
    }
}
