namespace ellanix.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Drives the program's forms: calls their private handlers, reads their private fields and
    /// answers the modal boxes they open.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, All).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, All).SetValue(target, value);
        }

        /// <summary>
        /// Calls an event handler of the form with no sender and empty event arguments.
        /// </summary>
        public static void Click(object target, string handler)
        {
            MethodInfo method = target.GetType().GetMethod(handler, All);
            try
            {
                method.Invoke(target, new object[] { null, method.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : null });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Runs the action while a background timer hands each newly opened modal form to step,
        /// on the thread that owns the form (a worker thread may show a message box too).
        /// </summary>
        public static void While(Action action, Action<Form> step)
        {
            var handled = new HashSet<Form>();
            TimerCallback check = state =>
            {
                try
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.IsHandleCreated && form.Visible && form.Modal && handled.Add(form))
                        {
                            form.BeginInvoke((Action)(() => step(form)));
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            };
            using (new System.Threading.Timer(check, null, 100, 100))
            {
                action();
            }
        }

        /// <summary>
        /// Runs the action, answers each message box it opens with the next button text given
        /// (the last one repeats) and returns the texts of the boxes.
        /// </summary>
        public static List<string> Answer(Action action, params string[] answers)
        {
            var texts = new List<string>();
            While(action, box =>
            {
                texts.Add(Get<string>(box, "msgbox_text"));
                string answer = answers.Length == 0 ? "OK" : answers[Math.Min(texts.Count - 1, answers.Length - 1)];
                box.Controls.OfType<Button>().First(b => b.Text == answer).PerformClick();
            });
            return texts;
        }

        /// <summary>
        /// Types text into a grid cell as a user does: enters the cell (which begins the edit on a
        /// grid that edits on enter) or begins an edit there, fills the editing box and ends the
        /// edit. False when the grid takes no edit in that cell.
        /// </summary>
        public static bool Type(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            if (!grid.IsCurrentCellInEditMode && !grid.BeginEdit(true))
            {
                return false;
            }
            grid.EditingControl.Text = text;
            return grid.EndEdit();
        }

        /// <summary>
        /// Answers Mono's save-file dialog with the given file name.
        /// </summary>
        public static Action<Form> SaveAs(string path)
        {
            return dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text.Length == 0).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
        }
    }
}
