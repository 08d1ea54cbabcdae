namespace ellanix.lib
{
    using System.Windows.Forms;

    /// <summary>
    /// Keyboard helpers the forms call from their Load handlers.
    /// </summary>
    public static class JSTool
    {
        /// <summary>
        /// Every text box under the control selects all its text when it gets focus.
        /// </summary>
        public static void AllTextFocus(Control parent)
        {
            foreach (Control ctr in parent.Controls)
            {
                if (ctr is TextBoxBase textBox)
                {
                    textBox.Enter += (sender, e) => textBox.BeginInvoke((MethodInvoker)textBox.SelectAll);
                }
                AllTextFocus(ctr);
            }
        }

        /// <summary>
        /// Enter in an input control moves the focus to the next control, as Tab does. Buttons
        /// and grids keep their own Enter handling.
        /// </summary>
        public static void setEnterToTab(Control parent)
        {
            foreach (Control ctr in parent.Controls)
            {
                if (ctr is TextBoxBase || ctr is ComboBox || ctr is DateTimePicker || ctr is CheckBox || ctr is RadioButton)
                {
                    ctr.KeyDown += (sender, e) =>
                    {
                        if (e.KeyCode == Keys.Enter)
                        {
                            e.SuppressKeyPress = true;
                            ctr.FindForm()?.SelectNextControl(ctr, true, true, true, true);
                        }
                    };
                }
                setEnterToTab(ctr);
            }
        }
    }
}
