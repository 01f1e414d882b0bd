/*
 * Lists each username in the shared FrmWizard.userImportErrorList in a modal window, numbering the
 * rows from 1 in list order.
 */
using System;
using System.Windows.Forms;

namespace VelveTia.EvraTix
{
    public partial class FrmUserExist : Form
    {
        public FrmUserExist()
        {
            InitializeComponent();
        }

        private void FrmUserExist_Load(object sender, EventArgs e)
        {
            
            for (int i = 0; i < FrmWizard.userImportErrorList.Count; i++)
            {
                // The row number is the list index plus one.
                ListViewItem item = new ListViewItem(((i + 1)).ToString());
                item.SubItems.Add(FrmWizard.userImportErrorList[i]);
                this.lstUserExist.Items.Add(item);
            }
        }
    }
}
