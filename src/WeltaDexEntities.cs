/*
 * An Entity Framework 6 context that gives typed LINQ query and change-tracking access to the
 * entity sets below. Its model comes from the mapping metadata named in the config entry, not from
 * these classes.
 */
namespace ellanix
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class WeltaDexEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string named WeltaDexEntities from the application config;
        /// construction fails if that entry is absent.
        /// </summary>
        public WeltaDexEntities()
            : base("name=WeltaDexEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This runs only when EF would build the model Code First, which happens when the
            // connection string carries no model metadata. Throwing here stops a schema inferred
            // from the classes from being used silently.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<customer> customers { get; set; }
        public DbSet<delivery> deliveries { get; set; }
        public DbSet<importList> importLists { get; set; }
        public DbSet<model> models { get; set; }
        public DbSet<modelSize> modelSizes { get; set; }
        public DbSet<orderList> orderLists { get; set; }
        public DbSet<orderSizeList> orderSizeLists { get; set; }
        public DbSet<productionOrder> productionOrders { get; set; }
        public DbSet<sourceData> sourceDatas { get; set; }
        public DbSet<user> users { get; set; }
        public DbSet<abnormalModel> abnormalModels { get; set; }
        public DbSet<authority> authorities { get; set; }
        public DbSet<multiplelModel> multiplelModels { get; set; }
    }
}
