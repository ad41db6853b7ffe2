using System;
using System.Reflection;
using System.Windows.Forms;

namespace SupernovaPlanGenerator
{
    partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            this.Text = String.Format("About {0}", AssemblyTitle);
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = String.Format("Version {0}", AssemblyVersion);
            this.labelCopyright.Text = AssemblyCopyright;
            this.textBoxDescription.Text = AssemblyDescription;
        }

        public string AssemblyTitle
        {
            // Each attribute-based property needs that attribute on the assembly:
            // GetCustomAttribute returns null when it is absent, and reading the member then
            // throws, so the dialog would fail to open.
            get { return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title; }
        }

        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string AssemblyDescription
        {
            get { return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyDescriptionAttribute>().Description; }
        }

        public string AssemblyProduct
        {
            get { return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        public string AssemblyCopyright
        {
            get { return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright; }
        }
    }
}
