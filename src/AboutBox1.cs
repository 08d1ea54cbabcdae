namespace ellanix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The 關于 dialog: the program's name, version, copyright and description, read from the
    /// assembly attributes.
    /// </summary>
    public class AboutBox1 : Form
    {
        private IContainer components;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCopyright;
        private TextBox textBoxDescription;
        private Button okButton;

        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // If the assembly lacks one of these attributes, ?. yields null, so the title shows
            // only the prefix and the field stays blank.
            this.Text = string.Format("關于 {0}", Attribute<AssemblyTitleAttribute>(assembly)?.Title);
            this.labelProductName.Text = Attribute<AssemblyProductAttribute>(assembly)?.Product;
            this.labelVersion.Text = string.Format("版本 {0}", assembly.GetName().Version);
            this.labelCopyright.Text = Attribute<AssemblyCopyrightAttribute>(assembly)?.Copyright;
            this.textBoxDescription.Text = Attribute<AssemblyDescriptionAttribute>(assembly)?.Description;
        }

        /// <summary>
        /// Returns the attribute of type T declared on the assembly, or null when there is none.
        /// </summary>
        private static T Attribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(assembly, typeof(T));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelProductName = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.textBoxDescription = new TextBox();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new Point(20, 20);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new Size(360, 17);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new Point(20, 45);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(360, 17);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new Point(20, 70);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new Size(360, 17);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new Point(20, 100);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = ScrollBars.Both;
            this.textBoxDescription.Size = new Size(360, 100);
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(305, 215);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "確定(&O)";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 255);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
