using System.Windows.Forms;

namespace ObdeVik
{
    public class UCNetwork : UserControl
    {
        public UCNetwork(FMain _parent) { }
    }
}
