/*
 * Lists the machine's serial port names in a drop-down, pre-filling the first one, and hands the
 * chosen name back to the caller through GetSelectedComPort.
 */
using System.Windows.Forms;

namespace CS_A220_ADJ
{
    public partial class frmComPort : Form
    {
        public frmComPort()
        {
            InitializeComponent();

            //添加端口列表
            string[] allportname = System.IO.Ports.SerialPort.GetPortNames();
            foreach (string s in allportname)
            {
                cbCPSelect.Items.Add(s);
            }
            // Guards against an empty list when no serial ports exist.
            if (allportname.Length > 0)
            {
                cbCPSelect.Text = allportname[0];
            }
        }


        /// <summary>
        /// 获取选择的端口
        /// </summary>
        /// <returns></returns>
        public string GetSelectedComPort()
        {
            // Returns null when no list item is selected.
            return (string)cbCPSelect.SelectedItem;
        }
    }
}
