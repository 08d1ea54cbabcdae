/*
 * A plain record that pairs a user name with a menu, keyed by id.
 */
namespace ellanix
{
    using System;
    
    public class authority
    {
        public long id { get; set; }
        public string userName { get; set; }
        public string menu { get; set; }
    }
}
