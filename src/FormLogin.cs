namespace ellanix
{
    using System.Windows.Forms;

    public class FormLogin : Form
    {
    }
}
