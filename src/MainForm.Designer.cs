using System.Windows.Forms;

namespace drabedor
{
    public partial class MainForm : Form
    {
    }
}
