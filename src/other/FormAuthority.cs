namespace ellanix.other
{
    using System.Windows.Forms;

    public class FormAuthority : Form
    {
    }
}
