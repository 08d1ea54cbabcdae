namespace ellanix.deliveryManager
{
    using System.Windows.Forms;

    public class FormDeliveryAutoCreated : Form
    {
    }
}
