/*
 * Holds one user record: a long id and userNumber, userName and pwd strings.
 */
namespace ellanix
{
    using System;
    
    public class user
    {
        public long id { get; set; }
        public string userNumber { get; set; }
        public string userName { get; set; }
        public string pwd { get; set; }
    }
}
