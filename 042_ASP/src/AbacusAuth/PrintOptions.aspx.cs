/*
 * Supplies the state that the print options markup reads. Page_Load copies the device session
 * user's print release permissions into option flags. It also counts the comma-separated documents
 * posted in selected_data.
 */
using System;
using System.Web.SessionState;
using System.Web.UI;
using AbacusSessionManager;

namespace AbacusAuth
{
    public class PrintOptions : Page, IRequiresSessionState
    {
        public bool _enable_copies;
        public bool _enable_duplex;
        public bool _enable_staple;
        public bool _enable_color;
        public bool _force_bw_only;
        public bool _force_duplex_only;

        public bool _isBillAtDesktopOK = true;
        public bool _isContinueOK = true;
        public bool _isUserListmode = true;
        public string _strPageData = string.Empty;
        public string m_User = string.Empty;
        public string _strDocumentCount = string.Empty;

        public PrintOptions()
        {
        }

        private void ProcessFlags()
        {
            AbacusSharpSession session = Session["DeviceSession"] as AbacusSharpSession;
            // Without a session user, every flag stays false, so each option renders only as its
            // hidden default.
            if (session == null || session.User == null)
            {
                return;
            }

            LoggedonUser user = session.User;
            _enable_copies = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Copies);
            _enable_duplex = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Duplex);
            _enable_staple = !user.Permissions.PrintRelease.HasPermission(ePrintReleasePermission.Staple);
            _enable_color = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Color);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessFlags();
            if (Request.Form["selected_data"] != null)
            {
                string selectedData = Request.Form["selected_data"];
                // The count is the number of comma-separated pieces: "a,b,c" gives 3, an empty
                // string gives 1, and a trailing comma adds one empty piece.
                string[] documents = selectedData.Split(new char[] { ',' });
                _strDocumentCount = documents.Length.ToString();
            }
        }
    }
}
