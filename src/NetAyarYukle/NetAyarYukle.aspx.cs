/*
 * Reloads the application's shared parameters for a logged-in user, then sends the user to the
 * portal page. OnInit first checks the session against the "Users" table in Application state and
 * redirects to the login page if the check fails. Otherwise it puts the form into the work area
 * and runs TNetParameterLoader with Application, Krnl, Srkt and FatPrmSrkt. It then shows a
 * message and redirects to the portal.
 */
using System;

using System.Drawing;

using System.Web;

using System.Collections;

using System.Data.SqlClient;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;


using NetsisCOMLibrary;

using NetOpenX;

using DalraRoLib;


using System.Net.Mail;


using Bitmap = System.Drawing.Bitmap;



namespace NetAyarYukle
{
    [Borland.Delphi.TUnitNameAttribute("NetAyarYukle")]
    public class TNetAyarYukle : NetMainForm.TNetMainForm
    {
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;

        private void InitializeComponent()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (!DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi))
            {
                Response.Redirect("../giris/NetAnaForm.aspx");
                return;
            }

            InitializeComponent();
            WorkAreaCell.Controls.Add(this.FindControl("NetForm"));

            DalraRoLib.TNetParameterLoader loader = null;
            try
            {
                loader = new DalraRoLib.TNetParameterLoader();
                loader.App = Application;
                loader.ParametreleriYukle(Krnl, Srkt, FatPrmSrkt);
                DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Gerekli parametreler başarıyla tekrar yüklendi.");
                Response.Redirect("../Portal/untPortalMain.aspx");
            }
            finally
            {
                // Response.Redirect ends the request by throwing, and this finally block still
                // runs then, so the loader is freed after a successful load as well as after a
                // failed one.
                if (loader != null) loader.Free();
            }
        }
    }
}
