/*
 * Records one user's answers to the anket whose code arrives as the Kod query parameter. On every
 * request, Page_Load calls DrawAnkTable, which builds a fresh CrmAnketCevapSabit. It fills in
 * either a customer identity or an internal user identity. If AnketCevapVarMi finds no earlier
 * answer, it renders the AnketHTML with the save button. Otherwise it shows a message and
 * redirects to NetAnkGiris. Load runs before the click handler, so btnKaydet_Click works on the
 * object just rebuilt. It gathers each posted control value, saves with kayitYeni, and redirects
 * to the portal.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NetOpenX;
using NetBaseForm;
using System.Web.SessionState;
using InternetLib;
using Netsis;
using NetMainForm;
using DalraRoLib;
using Borland.Vcl;
using Borland.Delphi;

namespace NetAnkKayit
{
    /// <summary>
    /// Page code-behind for answering and saving one anket.
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("NetAnkKayit")]
    public class TNetAnkKayit : NetMainForm.TNetMainForm
    {
        
        protected global::System.Web.UI.WebControls.Literal ltrAnket;
        
        protected global::System.Web.UI.WebControls.Button btnKaydet;
        
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;


        #region web-değişken

        internal global::System.Web.UI.WebControls.Table AnkTable;
        /// <summary>
        /// Recreated on every request by DrawAnkTable and then used by btnKaydet_Click in the same
        /// request.
        /// </summary>
        internal global::NetOpenX.CrmAnketCevapSabit crm;
        /// <summary>
        /// The answer entry currently being processed by the save loop.
        /// </summary>
        internal global::NetOpenX.CRMAnketCevaplar crmcevap;


        #endregion web-değişken


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #region web-event-metodu 
        /// <summary>
        /// Walks every answer entry, from 0 to AnketCevapSayisi − 1, and adds only those the posted
        /// form supports. It then saves. If there are no entries, nothing is added but kayitYeni
        /// still runs.
        /// </summary>
        private void btnKaydet_Click(object sender, System.EventArgs e)
        {
            Int32 Ilk = 0;
            Int32 Son = checked(crm.AnketCevapSayisi - 1);
            Int32 i = Ilk;
            if (Son >= i)
            {
                Son = checked(Son + 1);
                do
                {
                    this.crmcevap = crm.AnketCevap(i);
                    switch (this.crmcevap.CtrlType)
                    {
                        case TNXCRMAnketControlType.acText:
                            // Text entries are always added, even when the field was not posted
                            // and the value is null.
                            crm.AnketCevapEkle(i, Request[this.crmcevap.CtrlID]);
                            break;
                        case TNXCRMAnketControlType.acCheckbox:
                            // A checked checkbox with no value attribute posts "on", while an
                            // unchecked one posts nothing. Only checked boxes get an entry, and
                            // that entry is an empty string.
                            if (Request[this.crmcevap.CtrlID] == "on")
                            {
                                crm.AnketCevapEkle(i, "");
                            }
                            break;
                        case TNXCRMAnketControlType.acRadio:
                            // Radios in a group share one name, so the request returns the chosen
                            // option's code. Only the entry whose SecenekKodu matches is added,
                            // which gives one answer per group.
                            if (Request[this.crmcevap.CtrlID] == this.crmcevap.SecenekKodu)
                            {
                                crm.AnketCevapEkle(i, Request[this.crmcevap.CtrlID]);
                            }
                            break;
                    }
                    i = checked(i + 1);
                } while (i != Son);
            }
            // Transaction support is switched on before the insert.
            crm.TransactSupport = true;
            crm.kayitYeni();
            DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Anketiniz  başarı ile kaydedilmiştir!..");
            // The script runs in the browser after the message and sends the user to the portal
            // page.
            string strScript = "<SCRIPT>" + "window.location.href=" + DalraRoLib.Units.DalraRoLib.Trnk("../Portal/untPortalMain.aspx") + ";" + "</SCRIPT>";
            this.Page.RegisterClientScriptBlock("Redirect", strScript);
        }
        #endregion web-event-metodu

        #region standart-methodu
        private void Page_Load(object sender, System.EventArgs e)
        {
            DrawAnkTable();
        }
        #endregion standart-methodu
        /// <summary>
        /// Same gate as the list page (right 19). Without it, Load and the save click are never
        /// wired.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            if ((Menu.Visible == true) && DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as global::NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 19, TNXHakTipi.haNormal))
            {
                InitializeComponent();
                WorkAreaCell.Controls.Add(FindControl("NetForm"));
            }
        }
        /// <summary>
        /// The identity fields are set before AnketCevapVarMi, so the check applies to the current
        /// customer or user.
        /// </summary>
        internal void DrawAnkTable()
        {
            InternetLib.Units.InternetLib.createTable(ref this.AnkTable, 100.0, 0, HorizontalAlign.Center, 0, 0);
            this.ltrAnket = new Literal();
            crm = Krnl.yeniCRMAnketCevap(Srkt, false);
            crm.AnketKodu = Request["Kod"];
            crm.AnketTarihi = System.DateTime.Today;
            // External users answer as customer CariKodu with KULLANICINO -1 and KullaniciSubeKodu
            // 32767. Internal users answer as their own user number, with an empty customer code.
            if (!NetWebStruc.IcKullaniciMi())
            {
                crm.MusteriMi = true;
                crm.MusteriKodu = NetWebStruc.CariKodu;
                crm.KULLANICINO = -1;
                crm.KullaniciSubeKodu = 32767;
            }
            else
            {
                crm.MusteriMi = false;
                crm.MusteriKodu = "";               
                crm.KULLANICINO = NetWebStruc.KullaniciNo;
                // SubeKodu in appSettings must hold an integer, because StrToInt parses it.
                crm.KullaniciSubeKodu = Borland.Vcl.Units.SysUtils.StrToInt(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]);
            }
            if (!crm.AnketCevapVarMi())
            {
                // Called before AnketHTML is read, and only when no earlier answer exists.
                crm.AnketHazirla(true, true);
                this.ltrAnket.Text = crm.AnketHTML;
                InternetLib.Units.InternetLib.addTableRowWithComponents(AnkTable, ltrAnket, null, null, null, null, null, null);
                global::System.Web.UI.WebControls.TableCell tc1;
                global::System.Web.UI.WebControls.TableRow tr0 = InternetLib.Units.InternetLib.addTableRow(this.AnkTable);
                tc1 = InternetLib.Units.InternetLib.addTableCell(tr0, this.btnKaydet);
                // The save button cell spans two columns and is centered.
                tc1.ColumnSpan = 2;
                tc1.HorizontalAlign = HorizontalAlign.Center;
                // The table is attached only in this branch. On the already-answered path, only
                // the message and redirect are produced.
                FindControl("NetForm").Controls.Add(AnkTable);
            }
            else
            {
                DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Bu Ankete Daha Önce Katılmışsınız!..");
                string strScript = "<SCRIPT>" + "window.location.href=" + DalraRoLib.Units.DalraRoLib.Trnk("../NetCrm/NetAnkGiris.aspx") + ";" + "</SCRIPT>";
                this.Page.RegisterClientScriptBlock("Redirect", strScript);
            }
        }
    }
}
