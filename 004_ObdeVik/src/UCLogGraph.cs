using System.Windows.Forms;

namespace ObdeVik
{
    public class UCLogGraph : UserControl
    {
        public ComboBox CB_Domain = new ComboBox();
        public UCLogGraph(FMain _parent) { }
        public void OnClose() { }
    }
}
