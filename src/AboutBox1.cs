namespace ellanix
{
    using System.Windows.Forms;

    public class AboutBox1 : Form
    {
    }
}
