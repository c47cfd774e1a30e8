/*
 * Shows the instruction text from the setting record. The text is HTML-encoded first and each
 * newline is then turned into <br/>, so those breaks are the only markup; an empty text leaves the
 * label unchanged.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using PRIVOVIO.Data;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Web.UC
{
    public class txsmPage : System.Web.UI.UserControl
    {
        protected Label TipsLabel;

        protected void Page_Load(object sender, EventArgs e)
        {
            using (DbORM dbOrm = new DbORM())
            {
                setting model = dbOrm.GetModel<setting>();
                if (!string.IsNullOrEmpty(model.txsm))
                {
                    TipsLabel.Text = HttpUtility.HtmlEncode(model.txsm).Replace("\n", "<br/>");
                }
            }
        }
    }
}
