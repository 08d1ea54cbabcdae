namespace ellanix.modelManager
{
    using System.Windows.Forms;

    public class MultipleModelManagerForm : Form
    {
    }
}
