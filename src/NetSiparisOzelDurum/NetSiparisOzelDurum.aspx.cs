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



namespace NetSiparisOzelDurum
{
    [Borland.Delphi.TUnitNameAttribute("NetSiparisOzelDurum")]
    public partial class TNetSiparisOzelDurum : NetMainForm.TNetMainForm
    {
        #region Objeler

        private System.Web.UI.WebControls.Table SpecialSituationTable;

        internal NetsisCOMLibrary.ICoreScript ScriptControl;

        private System.Web.UI.WebControls.Literal ltrResim;

        private System.Web.UI.WebControls.Literal ltrDurum;

        private System.Collections.ArrayList Resimler;

        private System.Collections.ArrayList Durumlar;

        protected System.Web.UI.WebControls.Button btnIleri;

        protected System.Web.UI.WebControls.Button btnGeri;

        protected System.Web.UI.WebControls.Panel pnlSituation;

        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        #endregion

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Menu.Visible)
            {
                if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) == false)
                {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                    return;
                }

                if (!(Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1,
                    NetOpenX.TNXHakTipi.haNormal))
                {
                    Response.Redirect("../giris/NetAnaForm.aspx");
                    return;
                }

                InitializeComponent();
                WorkAreaCell.Controls.Add(this.FindControl("NetForm"));
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGeri.Click += new EventHandler(btnGeri_Click);
            this.btnIleri.Click += new System.EventHandler(this.btnIleri_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void btnIleri_Click(System.Object sender, System.EventArgs e)
        {
            Response.Redirect("NetSiparisToplam.aspx");
        }

        private void btnGeri_Click(System.Object sender, System.EventArgs e)
        {
            Response.Redirect("NetSiparisKalemDeger.aspx");
        }

        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            DrawSituations();
        }
    }
}
