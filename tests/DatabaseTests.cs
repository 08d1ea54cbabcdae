/*
 * Exercises the program's Entity Framework context against a database that Db.Reset rebuilds
 * before each test. It reads the admin user seeded by the schema script, then adds, renames,
 * counts and removes one customer.
 */
namespace ellanix.Tests
{
    using System.Linq;
    using Xunit;

    public class DatabaseTests
    {
        public DatabaseTests()
        {
            Db.Reset();
        }

        [Fact]
        public void ContextReadsWritesAndCounts()
        {
            using (var db = new WeltaDexEntities())
            {
                string number = "001";
                var admin = db.users.Where(x => x.userNumber == number).FirstOrDefault();
                Assert.Equal("admin", admin.userName);
                var c = new customer { customerNumber = "C1", customerName = "客戶一" };
                db.customers.Add(c);
                db.SaveChanges();
                Assert.True(c.id > 0);
                c.customerName = "客戶二";
                db.SaveChanges();
                string name = "客戶二";
                Assert.Equal(1, db.customers.Where(x => x.customerName == name).Count());
                // The raw query counts the same table through plain SQL, so it only passes once
                // SaveChanges has written the row to the database.
                Assert.Equal(1, db.Database.SqlQuery<int>("SELECT count(*) FROM WeltaDex.customer;").FirstOrDefault());
                db.customers.Remove(c);
                db.SaveChanges();
                Assert.Equal(0, db.customers.Count());
            }
        }
    }
}
