using System;
using System.Windows.Forms;

namespace SupernovaPlanGenerator
{
    partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            // Caption is "About " plus AssemblyTitle; the labels take the other Assembly values
            // unchanged.
            this.Text = String.Format("About {0}", AssemblyTitle);
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = String.Format("Version {0}", AssemblyVersion);
            this.labelCopyright.Text = AssemblyCopyright;
            this.textBoxDescription.Text = AssemblyDescription;
        }
    }
}
