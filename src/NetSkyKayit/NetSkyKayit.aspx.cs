/*
 * Collects a new CRM record with a cari code, konu, aciklama and every extra field (EkSaha) of a
 * CrmSkySabit, then saves it. OnInit applies the access gate (right 17) and lets AdminKontrol set
 * up txtCariKodu. When the box ends up disabled, its text is kept in kulCariKodu and the nrCari
 * guide is hidden. drawSkyTable runs on every load: it builds a fresh crm and renders one HTML
 * control per extra field, with the field's AlanAdi as the control ID. btnKaydet_Click then reads
 * each posted value back by that same AlanAdi. It assigns a new Sikayet_Kodu, calls kayitYeni,
 * reports the code and redirects to the portal.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NetOpenX;
using DalraRoLib;
using NetBaseForm;
using InternetLib;
using Borland.Delphi;
using Borland.Vcl;
using NetMainForm;
using Netsis;



namespace NetSkyKayit
{
    /// <summary>
    /// Page code-behind for entering and saving one record, including its configurable extra
    /// fields.
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("NetSkyKayit")]
    public class TNetSkyKayit : NetMainForm.TNetMainForm
    {
        
        protected System.Web.UI.HtmlControls.HtmlForm NetForm;
        
        protected System.Web.UI.WebControls.TextBox txtAciklama;
        
        protected System.Web.UI.WebControls.TextBox txtKonu;
        
        protected System.Web.UI.WebControls.Label lblAciklama;
        
        protected System.Web.UI.WebControls.Label lblKonu;
        
        protected System.Web.UI.WebControls.Button btnKaydet;
        
        protected System.Web.UI.WebControls.Label lblCariKodu;
        
        protected System.Web.UI.WebControls.TextBox txtCariKodu;
        
        /// <summary>
        /// Placed beside txtCariKodu in the cari row, and hidden when the cari code is fixed.
        /// </summary>
        protected global::UNT_NetGuide.TNetGuide nrCari;
        

        /// <summary>
        /// Rebuilt during every Load by drawSkyTable and reused by btnKaydet_Click in the same
        /// request.
        /// </summary>
        internal global::NetOpenX.CrmSkySabit crm;

        /// <summary>
        /// Filled in OnInit only when txtCariKodu is disabled. The save handler uses it instead of
        /// the textbox text in that case.
        /// </summary>
        private string kulCariKodu;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #region web-değişken
        /// <summary>
        /// The extra field currently being rendered or read.
        /// </summary>
        internal global::NetOpenX.CRMCustomFields crmek;
        internal global::System.Web.UI.WebControls.Table SkyTable;
        #endregion web-değişken

        #region web-event-metodu 
        /// <summary>
        /// Copies the form into crm in a fixed order. The new code is generated with the chosen
        /// cari code before Cari_Kodu is set. Each extra field's Veri is filled from the request,
        /// and then the record is inserted.
        /// </summary>
        private void btnKaydet_Click(object sender, System.EventArgs e)
        {
            crm.Konu = this.txtKonu.Text;
            crm.Aciklama = this.txtAciklama.Text;
            // A disabled input is not posted by the browser, so the value captured in OnInit is
            // used whenever the box is disabled.
            string CariKodu = this.txtCariKodu.Enabled ? this.txtCariKodu.Text : this.kulCariKodu;
            crm.Sikayet_Kodu = crm.YeniSikayetKodu(true, CariKodu);
            crm.Sikayet_Sahibi = NetWebStruc.KullaniciNo;
            crm.Cari_Kodu = CariKodu;
            // CRMSKYGRUPKODU must exist in DalraRoParams, because ToString is called on it
            // directly.
            crm.Grup_Kodu = (Application["DalraRoParams"] as Hashtable)["CRMSKYGRUPKODU"].ToString();
            // Proje_Kodu is set only when CRMSKYPROJEKODU exists and is not blank after trimming.
            // Otherwise crm keeps its own value.
            if (((Application["DalraRoParams"] as Hashtable)["CRMSKYPROJEKODU"] != null) && ((Application["DalraRoParams"] as Hashtable)["CRMSKYPROJEKODU"].ToString().Trim() != ""))
            {
                crm.Proje_Kodu = (Application["DalraRoParams"] as Hashtable)["CRMSKYPROJEKODU"].ToString();
            }
            Int32 Ilk = 0;
            // Same inclusive loop as in drawSkyTable, over indices 0 to EkSahaSayisi − 1. Zero
            // fields means no iterations.
            Int32 Son = checked(crm.EkSahaSayisi - 1);
            Int32 i = Ilk;
            if (Son >= i)
            {
                Son = checked(Son + 1);
                do
                {
                    this.crmek = crm.EkSaha(i);
                    if (this.crmek.KontrolTipi == TNXCRMCustomControl.xccCheckBox)
                    {
                        // Only two-item checkbox fields get a value. For items A and B, a checked
                        // box (posted as "on") stores A and an unchecked box stores B. Any other
                        // item count leaves Veri untouched.
                        if (this.crmek.AlanItemSayisi == 2)
                        {
                            if (Request[this.crmek.AlanAdi] == "on")
                            {
                                this.crmek.Veri = this.crmek.AlanItem(0);
                            }
                            else
                            {
                                this.crmek.Veri = this.crmek.AlanItem(1);
                            }
                        }
                    }
                    else
                    {
                        // Every other control type stores the raw posted value. That value is null
                        // when no control was rendered for the field, for example an enumerator
                        // with no items or an unhandled control type.
                        this.crmek.Veri = Request[this.crmek.AlanAdi];
                    }
                    i = checked(i + 1);
                } while (i != Son);
            }
            crm.kayitYeni();
            // Sikayet_Kodu was assigned before the insert, so the message can show the generated
            // code.
            DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Şikayetiniz " + crm.Sikayet_Kodu + " kodu ile kaydedilmiştir!..");
            string strScript = "<SCRIPT>" + "window.location.href=" + DalraRoLib.Units.DalraRoLib.Trnk("../Portal/untPortalMain.aspx") + ";" + "</SCRIPT>";
            this.Page.RegisterClientScriptBlock("Redirect", strScript);
        }
        #endregion web-event-metodu

        #region standart-methodu
        private void Page_Load(object sender, System.EventArgs e)
        {
            drawSkyTable();
        }
        #endregion standart-methodu

        /// <summary>
        /// Same gate as the other pages but with right 17. When it fails, no handlers are wired, so
        /// nothing is rendered or saved.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            if ((Menu.Visible == true) && DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as global::NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 17, TNXHakTipi.haNormal))
            {
                InitializeComponent();
                WorkAreaCell.Controls.Add(FindControl("NetForm"));
                NetWebStruc.AdminKontrol(ref txtCariKodu);
                // Decides from the box's state after AdminKontrol. A disabled box means a fixed
                // cari code, so the lookup guide is hidden and the text is remembered for the
                // save.
                if (!txtCariKodu.Enabled)
                {
                    nrCari.Visible = false;
                    kulCariKodu = txtCariKodu.Text;
                }
            }
        }
        /// <summary>
        /// Builds the fixed rows first, then one row per extra field, then the save button, and
        /// finally attaches the table to NetForm. It runs on postbacks too, so the dynamic controls
        /// exist again when the click handler reads the request.
        /// </summary>
        internal void drawSkyTable()
        {
            InternetLib.Units.InternetLib.createTable(ref this.SkyTable, 100.0, 0, HorizontalAlign.Center, 0, 0);
            // Cari Kayit
            TableRow tr0 = InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable,
                lblCariKodu, txtCariKodu, null, null, null, null, null);
            // Puts the lookup guide in the second cell, next to the cari code textbox.
            tr0.Cells[1].Controls.Add(nrCari);
            // konu
            InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable,
                lblKonu, txtKonu, null, null, null, null, null);
            // aciklama
            InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable,
                lblAciklama, txtAciklama, null, null, null, null, null);

            // A new crm is created here on every load. The click handler, which runs later in the
            // same request, relies on this instance.
            crm = Krnl.yeniCRMSikayet(Srkt, true);

            Int32 Ilk = 0;
            Int32 Son = checked(crm.EkSahaSayisi - 1);
            Int32 i = Ilk;
            if (Son >= i)
            {
                Son = checked(Son + 1);
                do
                {
                    this.crmek = crm.EkSaha(i);
                    // The caption comes from Baslik. Its ID is "lbl" plus AlanAdi, so it never
                    // collides with the field control, whose ID is the bare AlanAdi. Field types
                    // not handled by the switch below get no row at all.
                    HtmlGenericControl Label = new HtmlGenericControl();
                    Label.ID = "lbl" + this.crmek.AlanAdi;
                    Label.InnerText = this.crmek.Baslik;
                    switch (this.crmek.KontrolTipi)
                    {
                        case TNXCRMCustomControl.xccEnumerator:
                        case TNXCRMCustomControl.xccComboBox:
                            // Enumerator and combobox fields with no items get no row, so nothing
                            // is posted for them.
                            if (this.crmek.AlanItemSayisi > 0)
                            {
                                global::System.Web.UI.HtmlControls.HtmlSelect Select;
                                HtmlGenericControl Control;
                                HtmlGenericControl ControlLabel;

                                // The ID equals AlanAdi, which is the key btnKaydet_Click uses to
                                // read the selected item back.
                                Select = new global::System.Web.UI.HtmlControls.HtmlSelect();
                                Select.ID = this.crmek.AlanAdi;
                                Int32 IlkItem = 0;
                                Int32 SonItem = checked(this.crmek.AlanItemSayisi - 1);
                                Int32 j = IlkItem;
                                if (SonItem >= j)
                                {
                                    SonItem = checked(SonItem + 1);
                                    do
                                    {
                                        Select.Items.Add(this.crmek.AlanItem(j));
                                        j = checked(j + 1);
                                    } while (j != SonItem);
                                }
                                InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable,
                                    Label, Select, null, null, null, null, null);

                                // Cizgili adds one extra row holding two <hr> elements. The "_c"
                                // and "_obj" suffixes keep their IDs apart from the field's own
                                // control.
                                if (this.crmek.Cizgili)
                                {
                                    Control = new HtmlGenericControl();
                                    Control.ID = this.crmek.AlanAdi + "_c";
                                    Control.InnerHtml = "<hr>";

                                    ControlLabel = new HtmlGenericControl();
                                    ControlLabel.ID = this.crmek.AlanAdi + "_obj";
                                    ControlLabel.InnerHtml = "<hr>";

                                    InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable, Control, ControlLabel, null, null, null, null, null);
                                }
                            }
                            break;
                        case TNXCRMCustomControl.xccEdit:
                            {
                                global::System.Web.UI.HtmlControls.HtmlInputText Text;
                                HtmlGenericControl Control;
                                HtmlGenericControl ControlLabel;

                                Text = new global::System.Web.UI.HtmlControls.HtmlInputText();
                                Text.ID = this.crmek.AlanAdi;
                                // Only the three numeric-style field types get the "Sayisal"
                                // class. All other types render as plain text inputs.
                                switch (this.crmek.AlanTipi)
                                {
                                    case TNXCRMCustomFields.nxcrmOzelFormat:
                                    case TNXCRMCustomFields.nxcrmTamSayi:
                                    case TNXCRMCustomFields.nxcrmUzunTamSayi:
                                        Text.Attributes.Add("class", "Sayisal");
                                        break;
                                }
                                // The input is prefilled with the field's OnDeger.
                                Text.Value = this.crmek.OnDeger;
                                InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable,
                                    Label, Text, null, null, null, null, null);
                                if (this.crmek.Cizgili)
                                {
                                    Control = new HtmlGenericControl();
                                    Control.ID = this.crmek.AlanAdi + "_c";
                                    Control.InnerHtml = "<hr>";

                                    ControlLabel = new HtmlGenericControl();
                                    ControlLabel.ID = this.crmek.AlanAdi + "_obj";
                                    ControlLabel.InnerHtml = "<hr>";

                                    InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable, Control, ControlLabel, null, null, null, null, null);
                                }
                            }
                            break;
                        case TNXCRMCustomControl.xccCheckBox:
                            global::System.Web.UI.HtmlControls.HtmlInputCheckBox CheckBox;
                            // Rendered without a value attribute, so a checked box posts "on",
                            // which is the value the save handler tests for.
                            CheckBox = new global::System.Web.UI.HtmlControls.HtmlInputCheckBox();
                            CheckBox.ID = this.crmek.AlanAdi;
                            InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable, Label, CheckBox, null, null, null, null, null);
                            break;
                        case TNXCRMCustomControl.xccMemo:
                            // Memo fields render as a textarea prefilled with OnDeger.
                            global::System.Web.UI.HtmlControls.HtmlTextArea Area;
                            Area = new global::System.Web.UI.HtmlControls.HtmlTextArea();
                            Area.ID = this.crmek.AlanAdi;
                            Area.Value = this.crmek.OnDeger;
                            InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable, Label, Area, null, null, null, null, null);
                            break;
                    }
                    i = checked(i + 1);
                } while (i != Son);
            }

            // The save button is always the last row, after all extra fields.
            InternetLib.Units.InternetLib.addTableRowWithComponents(SkyTable,
                btnKaydet, null, null, null, null, null, null);

            FindControl("NetForm").Controls.Add(SkyTable);
        }
    }
}
