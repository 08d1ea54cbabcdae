namespace ellanix
{
    using System.Windows.Forms;

    public class ModelManager : Form
    {
        public static string modelNumberStr;

        public void SerachDiag()
        {
        }
    }
}
