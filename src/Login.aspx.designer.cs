namespace PRIVOVIO.Web
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.TextBox uid;
        protected global::System.Web.UI.WebControls.TextBox pwd;
        protected global::System.Web.UI.WebControls.ImageButton btnRun;
        protected global::System.Web.UI.WebControls.ImageButton btnCancel;
        protected global::System.Web.UI.WebControls.Panel panMsg;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
