// The designer data classes the print forms declare, in their plainest form: the forms fill
// their reports from DataTables they build themselves.
namespace ellanix
{
    public partial class WeltaDexDataSet : System.Data.DataSet
    {
    }
}

namespace ellanix.WeltaDexDataSetTableAdapters
{
    public partial class orderSizeListTableAdapter : System.ComponentModel.Component
    {
    }
}

namespace ellanix.ProductionOrder
{
    public partial class DataSet1 : System.Data.DataSet
    {
    }
}

namespace ellanix.deliveryManager
{
    public partial class DataSet1 : System.Data.DataSet
    {
    }
}
