namespace ellanix.other
{
    using System.Windows.Forms;

    public class FormCustomerManager : Form
    {
    }
}
