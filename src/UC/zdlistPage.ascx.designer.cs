namespace PRIVOVIO.Web.UC
{
    public partial class zdlistPage
    {
        protected global::System.Web.UI.WebControls.Panel panMsg;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Repeater zdysList;

        protected global::System.Web.UI.WebControls.Button btnDel;

        protected global::System.Web.UI.WebControls.Label lblPager;

        protected global::System.Web.UI.WebControls.DropDownList dlJigou;

        protected global::System.Web.UI.WebControls.TextBox txtTime;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.CheckBox cbButian;

        protected global::System.Web.UI.WebControls.Button btnSear;
    }
}
