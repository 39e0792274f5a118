using Telerik.WinControls.UI;

namespace ConfigEditor
{
    /// <summary>
    /// Shows the application's title, version and copyright.
    /// </summary>
    public partial class About : RadForm
    {
        public About()
        {
            this.InitializeComponent();
            this.lblApplicationInfo.Text = Default.GetApplicationInfo();
        }
    }
}
