namespace PRIVOVIO.Web.UC
{
    public partial class ButianListPage
    {
        protected global::System.Web.UI.WebControls.Panel panMsg;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Repeater butianList;

        protected global::System.Web.UI.WebControls.Button btnDel;

        protected global::System.Web.UI.WebControls.Label lblPager;

        protected global::System.Web.UI.WebControls.DropDownList jgSel;

        protected global::System.Web.UI.WebControls.TextBox txtRQ;

        protected global::System.Web.UI.WebControls.Button btnSear;
    }
}
