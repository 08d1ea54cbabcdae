namespace ellanix.ProductionOrder
{
    using System.Windows.Forms;

    public class FormProductionOrderAutoCreated : Form
    {
    }
}
