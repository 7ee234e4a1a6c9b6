using System.Windows.Forms;

namespace ObdeVik
{
    public class UCSystem : UserControl
    {
        public UCSystem(FMain _parent) { }
    }
}
