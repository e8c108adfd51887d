/*
 * Shows the final step of an order held in Session["Siparis"]. When the menu is visible and the
 * user passes both FormKontrol and the module right check, OnInit wires the buttons, moves the
 * form into the work area and draws the header, line, totals and template tables into
 * pnlToplamlar. Page_Load then recalculates the order and writes its totals into the boxes already
 * placed there. btnIleri_Click saves the order, stores a template if one is named, empties the
 * basket when enabled, shows the order number, and either opens a print window or returns to the
 * portal. Page_Load and btnIleri_Click both switch conditional calculation off under
 * EsnekYapilandirma or BelsalorMi and restore the previous flag in finally.
 */
#pragma warning disable 1591

namespace NetSiparisToplam
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using NetMainForm;
	using Borland.Delphi;
	[Borland.Delphi.TUnitName("NetSiparisToplam")]
	public partial class TNetSiparisToplam : NetMainForm.TNetMainForm
	{
		/// <summary>
		/// Created by createTable in the draw methods during OnInit; they are not declared in
		/// markup.
		/// </summary>
		System.Web.UI.WebControls.Table MasterTable;
		System.Web.UI.WebControls.Table DetailTable;
		System.Web.UI.WebControls.Table SumTable;
		System.Web.UI.WebControls.Table TemplateTable;
		/// <summary>
		/// DrawSumTable and DrawTemplateTable each assign a fresh Literal here for their own
		/// heading.
		/// </summary>
		System.Web.UI.WebControls.Literal Baslik;
		/// <summary>
		/// Set from NetWebStruc in OnInit. MiktarOndalik is used only for quantities; every amount,
		/// and the due-day count, uses TutarOndalik.
		/// </summary>
		short MiktarOndalik;
		short TutarOndalik;
		protected System.Web.UI.WebControls.Button btnIleri;
		protected System.Web.UI.WebControls.Button btnGeri;
		protected System.Web.UI.WebControls.TextBox txtBrutToplam;
		protected System.Web.UI.WebControls.TextBox txtMalFazlasiIsk;
		protected System.Web.UI.WebControls.TextBox txtSatirIsk;
		protected System.Web.UI.WebControls.TextBox txtFatAltIsk1;
		protected System.Web.UI.WebControls.TextBox txtFatAltIsk2;
		protected System.Web.UI.WebControls.TextBox txtFatAltIsk3;
		protected System.Web.UI.WebControls.TextBox txtAraToplam;
		protected System.Web.UI.WebControls.TextBox txtToplamKDV;
		protected System.Web.UI.WebControls.TextBox txtGenelToplam;
		protected System.Web.UI.WebControls.TextBox txtVadeGun;
		protected System.Web.UI.WebControls.TextBox txtVadeTarih;
		protected System.Web.UI.WebControls.Label lblBrutToplam;
		protected System.Web.UI.WebControls.Label lblMalFazlasiIsk;
		protected System.Web.UI.WebControls.Label lblSatirIsk;
		protected System.Web.UI.WebControls.Label lblFatAltIsk1;
		protected System.Web.UI.WebControls.Label lblFatAltIsk2;
		protected System.Web.UI.WebControls.Label lblFatAltIsk3;
		protected System.Web.UI.WebControls.Label lblAraToplam;
		protected System.Web.UI.WebControls.Label lblToplamKDV;
		protected System.Web.UI.WebControls.Label lblGenelToplam;
		protected System.Web.UI.WebControls.Label lblVadeGun;
		protected System.Web.UI.WebControls.Label lblVadeTarih;
		protected System.Web.UI.WebControls.Panel pnlToplamlar;
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		protected System.Web.UI.WebControls.DropDownList cmbSablonlar;
		protected System.Web.UI.WebControls.TextBox txtYeniSablon;
		protected System.Web.UI.WebControls.Label lblMevcutSablonlar;
		protected System.Web.UI.WebControls.Label lblYeniSablon;
		
		private void InitializeComponent()
		{
			btnGeri.Click += new System.EventHandler(btnGeri_Click);
			btnIleri.Click += new System.EventHandler(btnIleri_Click);
			Load += new System.EventHandler(Page_Load);
		}
		
		private void btnIleri_Click(object sender, System.EventArgs e)
		{
			// This is read before the try, so finally restores the flag the order had on entry. A
			// missing order throws here, before anything is saved.
			bool EskiKosulluHesapla = (Session["Siparis"] as NetOpenX.Fatura).KosulluHesapla;
			try
			{
				// With EsnekYapilandirma on or BelsalorMi true, conditional calculation is turned
				// off only for this save. The finally block turns it back on.
				if ((Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma || DalraRoLib.Units.DalraRoLib.BelsalorMi(Srkt))
				{
					(Session["Siparis"] as NetOpenX.Fatura).KosulluHesapla = false;
				}
				string Mesaj;
				// The design script runs on the order before kayitYeni saves it. A script error
				// propagates from here, and nothing gets saved.
				string Kod = GetScriptDizaynKodu();
				(Session["Siparis"] as NetOpenX.Fatura).kayitYeni();
				// The template and basket steps run only after kayitYeni returns. If kayitYeni
				// throws, neither step runs, but finally still restores the flag.
				SablonIslemleri();
				// The basket is emptied only when SEPETUYG is present and equals "E".
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)[(object) "SEPETUYG"] != null && Borland.Delphi.Units.System.StrCompare((Application["DalraRoParams"] as System.Collections.Hashtable)[(object) "SEPETUYG"].ToString(), "E") == 0)
				{
					SepetIslemleri();
				}
				DalraRoLib.Units.DalraRoLib.showNetMesaj(this, "Siparişiniz kabul edildi. Numarası : " + (Session["Siparis"] as NetOpenX.Fatura).Ust().FATIRS_NO);
				// A print window opens when DIZAYNID is set or the script gave a non-empty code,
				// and the script's code wins. For example, if the script gives "" and DIZAYNID is
				// 5, NetSiparisBasim.aspx?DizaynId=5 opens, then the page goes to the portal.
				if ((Application["DalraRoParams"] as System.Collections.Hashtable)[(object) "DIZAYNID"] != null || Borland.Delphi.Units.System.StrCompare(Kod, "") != 0)
				{
					if (Borland.Delphi.Units.System.StrCompare(Kod, "") == 0)
					{
						Kod = (Application["DalraRoParams"] as System.Collections.Hashtable)["DIZAYNID"].ToString();
					}
					Mesaj = "<SCRIPT>window.open(" + DalraRoLib.Units.DalraRoLib.Trnk("NetSiparisBasim.aspx?DizaynId=" + Kod) + "," + DalraRoLib.Units.DalraRoLib.Trnk("ChildForm") + "," + DalraRoLib.Units.DalraRoLib.Trnk("status=yes,toolbar=no,menubar=yes,titlebar=yes,location=no,resizable=yes,scrollbars=yes") + ");window.location.href=" + DalraRoLib.Units.DalraRoLib.Trnk("../Portal/untPortalMain.aspx") + ";</SCRIPT>";
					Page.RegisterClientScriptBlock("OpenChild", Mesaj);
				}
				else
				{
					// The order and RISKBILGISI leave the session only on this no-print path; the
					// print path keeps them.
					Session.Remove("Siparis");
					Session.Remove("RISKBILGISI");
					Mesaj = "<SCRIPT>window.location.href=" + DalraRoLib.Units.DalraRoLib.Trnk("../Portal/untPortalMain.aspx") + ";</SCRIPT>";
					Page.RegisterClientScriptBlock("Redirect", Mesaj);
				}
			}
			finally
			{
				// The null check is needed because the no-print path has already removed the order
				// from the session.
				if (Session["Siparis"] != null)
				{
					(Session["Siparis"] as NetOpenX.Fatura).KosulluHesapla = EskiKosulluHesapla;
				}
			}
		}
		
		private void btnGeri_Click(object sender, System.EventArgs e)
		{
			// Goes back to the line-values page without touching the order in the session.
			Response.Redirect("NetSiparisKalemDeger.aspx");
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The same save-and-restore of KosulluHesapla as in btnIleri_Click, done on every
			// load, postbacks included.
			bool EskiKosulluHesapla = (Session["Siparis"] as NetOpenX.Fatura).KosulluHesapla;
			try
			{
				NetOpenX.FatUst MasterFat;
				NetOpenX.Fatura Siparis = Session["Siparis"] as NetOpenX.Fatura;
				MasterFat = Siparis.Ust();
				if ((Application["SirketParams"] as NetOpenX.SirketParametreler).EsnekYapilandirma || DalraRoLib.Units.DalraRoLib.BelsalorMi(Srkt))
				{
					Siparis.KosulluHesapla = false;
				}
				// Recomputes the header totals that the lines below read from MasterFat. Page_Load
				// runs before btnIleri_Click, so a save sees an order recalculated on that
				// request.
				Siparis.HesaplamalariYap();
				txtBrutToplam.Text = Srkt.NetsisFloatToStr(MasterFat.BRUTTUTAR, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtMalFazlasiIsk.Text = Srkt.NetsisFloatToStr(MasterFat.MFAZ_ISKT, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtSatirIsk.Text = Srkt.NetsisFloatToStr(MasterFat.SAT_ISKT, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtFatAltIsk1.Text = Srkt.NetsisFloatToStr(MasterFat.GEN_ISK1T, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtFatAltIsk2.Text = Srkt.NetsisFloatToStr(MasterFat.GEN_ISK2T, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtFatAltIsk3.Text = Srkt.NetsisFloatToStr(MasterFat.GEN_ISK3T, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtVadeGun.Text = Srkt.NetsisFloatToStr(MasterFat.ODEMEGUNU, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				// Copy is 1-based here: index 1 with count 10 keeps the first ten characters of
				// the date's string form.
				txtVadeTarih.Text = Borland.Delphi.Units.System.Copy(MasterFat.ODEMETARIHI.ToString(), 1, 10);
				txtToplamKDV.Text = Srkt.NetsisFloatToStr(MasterFat.KDV, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				txtGenelToplam.Text = Srkt.NetsisFloatToStr(MasterFat.GENELTOPLAM, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
				// The subtotal is derived as gross minus the free-goods discount, the line
				// discount and the three footer discounts, before VAT. Example: 1000 - 50 - 100 -
				// 20 - 0 - 0 = 830.
				txtAraToplam.Text = Srkt.NetsisFloatToStr(MasterFat.BRUTTUTAR - MasterFat.MFAZ_ISKT - MasterFat.SAT_ISKT - MasterFat.GEN_ISK1T - MasterFat.GEN_ISK2T - MasterFat.GEN_ISK3T, TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar);
			}
			finally
			{
				// Uses is, so a null or non-order value in the session skips the restore.
				if (Session["Siparis"] is NetOpenX.Fatura)
				{
					(Session["Siparis"] as NetOpenX.Fatura).KosulluHesapla = EskiKosulluHesapla;
				}
			}
		}
		
		/// <summary>
		/// The order's header: customer, dates, condition, delivery customer and description.
		/// </summary>
		private void DrawMasterTable()
		{
			NetOpenX.FatUst Ust = (Session["Siparis"] as NetOpenX.Fatura).Ust();
			InternetLib.Units.InternetLib.createTable(ref MasterTable, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 0, 0);
			string[] Basliklar = { "Cari", "Sipariş Tarihi", "Teslim Tarihi", "Koşul", "Teslim Cari", "Açıklama" };
			// The customer cell shows the code followed by the name from CariIsimGetir. Both dates
			// use the current culture's short date form.
			string[] Degerler = { Ust.CariKod + " " + DalraRoLib.Units.DalraRoLib.CariIsimGetir(Krnl.yeniNetRS(Srkt), Ust.CariKod),
				Ust.Tarih.ToShortDateString(), Ust.SIPARIS_TEST.ToShortDateString(), Ust.KOSULKODU, Ust.TeslimCariKodu, Ust.Aciklama };
			// Headings and values are paired by index, so the two arrays must keep the same length
			// and order. Only the values are HTML-encoded.
			for (int i = 0; i < Basliklar.Length; i++)
			{
				System.Web.UI.WebControls.TableRow Satir = InternetLib.Units.InternetLib.addTableRow(MasterTable);
				InternetLib.Units.InternetLib.addTableCell(Satir, Basliklar[i], true);
				InternetLib.Units.InternetLib.addTableCell(Satir, HttpUtility.HtmlEncode(Degerler[i]));
			}
			pnlToplamlar.Controls.Add(MasterTable);
		}

		/// <summary>
		/// The order's lines: code, name, quantity, price, discounts and amount.
		/// </summary>
		private void DrawDetailTable()
		{
			NetOpenX.Fatura Siparis = Session["Siparis"] as NetOpenX.Fatura;
			NetOpenX.NetRS RS = Krnl.yeniNetRS(Srkt);
			InternetLib.Units.InternetLib.createTable(ref DetailTable, 100, 1, System.Web.UI.WebControls.HorizontalAlign.Center, 0, 0);
			System.Web.UI.WebControls.TableRow Satir = InternetLib.Units.InternetLib.addTableRow(DetailTable);
			foreach (string Baslik in new string[] { "Ürün Kodu", "Ürün Adı", "Miktar", "Fiyat", "İsk. 1", "İsk. 2", "İsk. 3", "Tutar" })
				InternetLib.Units.InternetLib.addTableCell(Satir, Baslik, true);
			for (int i = 0; i < Siparis.KalemAdedi; i++)
			{
				NetOpenX.FatKalem K = Siparis.get_Kalem(i);
				Satir = InternetLib.Units.InternetLib.addTableRow(DetailTable);
				InternetLib.Units.InternetLib.addTableCell(Satir, HttpUtility.HtmlEncode(K.StokKodu));
				InternetLib.Units.InternetLib.addTableCell(Satir, HttpUtility.HtmlEncode(DalraRoLib.Units.DalraRoLib.StokAdiAl(RS, K.StokKodu)));
				// The amount is recomputed from quantity, price and three percent discounts
				// applied one after another, not read from the line. Example: 10 × 20 with 10% and
				// 5% gives 200 × 0.9 × 0.95 = 171.
				double[] Degerler = { K.STra_GCMIK, K.STra_BF, K.STra_SatIsk, K.STra_SatIsk2, K.STra_SatIsk3,
					K.STra_GCMIK * K.STra_BF * (1 - K.STra_SatIsk / 100) * (1 - K.STra_SatIsk2 / 100) * (1 - K.STra_SatIsk3 / 100) };
				// Index 0 is the quantity and uses MiktarOndalik; the rest use TutarOndalik, all
				// right-aligned.
				for (int j = 0; j < Degerler.Length; j++)
					InternetLib.Units.InternetLib.addTableCell(Satir, Srkt.NetsisFloatToStr(Degerler[j], j == 0 ? MiktarOndalik : TutarOndalik, NetOpenX.TNXNDSOndalikTipi._ntTutar), false, 1, System.Web.UI.WebControls.HorizontalAlign.Right);
			}
			pnlToplamlar.Controls.Add(DetailTable);
		}

		/// <summary>
		/// Keeps the order's lines as a template of the user: under the new name typed, else over
		/// the one chosen. Nothing is kept when neither is given.
		/// </summary>
		internal void SablonIslemleri()
		{
			// A trimmed typed name wins over the dropdown. When the text box is blank,
			// cmbSablonlar must have a selected item, or SelectedItem is null and this throws.
			string Adi = txtYeniSablon.Text.Trim() != "" ? txtYeniSablon.Text.Trim() : cmbSablonlar.SelectedItem.Text;
			if (Adi == "")
			{
				return;
			}
			NetOpenX.Fatura Siparis = Session["Siparis"] as NetOpenX.Fatura;
			Netsis.Siparis.TNetSipSablon Sablon = new Netsis.Siparis.TNetSipSablon();
			// Only StokKodu and YapKod of each line are kept in the template.
			for (int i = 0; i < Siparis.KalemAdedi; i++)
				Sablon.KalemEkle(Siparis.get_Kalem(i).StokKodu, Siparis.get_Kalem(i).YapKod);
			NetOpenX.NetRS RS = Krnl.yeniNetRS(Srkt);
			// Delete-then-insert replaces any template with the same name for this user. The two
			// statements are separate Calistir calls.
			RS.Calistir("DELETE FROM ENETSIPSABLON WHERE ADI = @p0 AND KAYITYAPANKUL = @p1", Adi, NetWebStruc.DuzKullaniciAdi);
			// The template object is stored in whatever form SaveObjectToViewState returns.
			RS.Calistir("INSERT INTO ENETSIPSABLON (ADI, KAYITYAPANKUL, SABLON) VALUES (@p0, @p1, @p2)", Adi, NetWebStruc.DuzKullaniciAdi,
				DalraRoLib.Units.DalraRoLib.SaveObjectToViewState(Sablon));
		}

		private void DrawSumTable()
		{
			InternetLib.Units.InternetLib.createTable(ref SumTable, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 0, 0);
			Baslik = new System.Web.UI.WebControls.Literal();
			Baslik.Text = "<br><h4>Toplam Bilgileri</h4>";
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, Baslik, null, null, null, null, null, null);
			// Each row pairs a label with its text box, and the first three rows hold two pairs
			// side by side.
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblBrutToplam, txtBrutToplam, lblAraToplam, txtAraToplam, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblMalFazlasiIsk, txtMalFazlasiIsk, lblToplamKDV, txtToplamKDV, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblSatirIsk, txtSatirIsk, lblGenelToplam, txtGenelToplam, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblFatAltIsk1, txtFatAltIsk1, null, null, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblFatAltIsk2, txtFatAltIsk2, null, null, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblFatAltIsk3, txtFatAltIsk3, null, null, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblVadeGun, txtVadeGun, null, null, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(SumTable, lblVadeTarih, txtVadeTarih, null, null, null, null, null);
			pnlToplamlar.Controls.Add(SumTable);
		}
		
		private void DrawTemplateTable()
		{
			InternetLib.Units.InternetLib.createTable(ref TemplateTable, 100, 0, System.Web.UI.WebControls.HorizontalAlign.Center, 0, 0);
			Baslik = new System.Web.UI.WebControls.Literal();
			Baslik.Text = "<br><h4>Siparişi Şablon Olarak Saklama</h4>";
			InternetLib.Units.InternetLib.addTableRowWithComponents(TemplateTable, Baslik, null, null, null, null, null, null);
			// The dropdown is refilled with this user's templates on every OnInit, postbacks
			// included, before it is placed in the table.
			DalraRoLib.Units.DalraRoLib.SablonlariListeyeEkle(Krnl.yeniNetRS(Srkt), NetWebStruc.DuzKullaniciAdi, ref cmbSablonlar, true);
			InternetLib.Units.InternetLib.addTableRowWithComponents(TemplateTable, lblMevcutSablonlar, cmbSablonlar, null, null, null, null, null);
			InternetLib.Units.InternetLib.addTableRowWithComponents(TemplateTable, lblYeniSablon, txtYeniSablon, null, null, null, null, null);
			pnlToplamlar.Controls.Add(TemplateTable);
		}
		
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			// When Menu is hidden, nothing here runs: no handlers are wired, no tables are drawn,
			// and no redirect happens.
			if (Menu.Visible)
			{
				// The user is sent back to login unless both checks pass. KulSirket is read only
				// when FormKontrol passes, thanks to &&, and must then be present in the session.
				if (DalraRoLib.Units.DalraRoLib.FormKontrol(Application["Users"] as System.Collections.Hashtable, Session.SessionID, NetWebStruc.KullaniciAdi) && (Session["KulSirket"] as NetOpenX.Sirket).HakKontrol(DalraRoLib.Units.DalraRoLib.DALRARO_MODULNO, 1, NetOpenX.TNXHakTipi.haNormal))
				{
					InitializeComponent();
					WorkAreaCell.Controls.Add(FindControl("NetForm"));
					// The precisions must be set before drawing, because DrawDetailTable formats
					// numbers with them.
					TutarOndalik = NetWebStruc.TutarOndalik;
					MiktarOndalik = NetWebStruc.MiktarOndalik;
					// Tables are added to pnlToplamlar in this order, which is their display
					// order. They are drawn in OnInit, before Page_Load fills the totals boxes
					// that DrawSumTable places.
					DrawMasterTable();
					DrawDetailTable();
					DrawSumTable();
					DrawTemplateTable();
				}
				else
				{
					Response.Redirect("../giris/NetAnaForm.aspx");
				}
			}
		}
		
		public TNetSiparisToplam()
		{
		}
		
		internal void SepetIslemleri()
		{
			NetOpenX.NetRS SQLRecSet = Krnl.yeniNetRS(Srkt);
			try
			{
				// Deletes every basket row for this branch and user number. SubeKodu goes through
				// Convert.ToInt32, so a missing setting means branch 0 and a non-numeric one
				// throws.
				SQLRecSet.Calistir("DELETE FROM ENETSEPET WHERE SUBE_KODU=" + System.Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["SubeKodu"]).ToString() + " AND KULLANICI_NO=" + NetWebStruc.KullaniciNo.ToString());
				SQLRecSet.Kapat();
			}
			finally
			{
				if (SQLRecSet != null)
				{
					SQLRecSet = null;
				}
			}
		}
		
		/// <summary>
		/// Runs the KOSUL script of the ENETOZELDURUM row with SIRA = -1, with the order exposed as
		/// "Siparis", and returns DALRARODIZAYNNO. Returns null when that query gives no row.
		/// </summary>
		internal string GetScriptDizaynKodu()
		{
			string Result = null;
			// The script engine and the query come from Application["NetsisCore"], not from Krnl.
			NetsisCOMLibrary.ICoreScript Script = (Application["NetsisCore"] as NetsisCOMLibrary.ICore).NetLibScript();
			CommonQuery.INetCommonQuery Query = (Application["NetsisCore"] as NetsisCOMLibrary.ICore).NetLibDB().GetNewQuery();
			try
			{
				if (Query.RecSQL("SELECT * FROM ENETOZELDURUM WHERE SIRA = -1"))
				{
					Script.AllowUI = false;
					Script.AddObject("Siparis", Session["Siparis"] as NetOpenX.Fatura, false);
					// DALRARODIZAYNNO is assigned before KOSUL runs, so the variable exists even
					// if the script never sets it.
					Script.ExecuteStatement("DALRARODIZAYNNO=\"\"\r\n" + Query.FieldByName("KOSUL").AsString);
					// The value is turned to text. If KOSUL never assigns DALRARODIZAYNNO, the
					// result is the empty string set just above.
					Result = Script.Eval("DALRARODIZAYNNO").ToString();
				}
			}
			finally
			{
				Script = null;
				// The query is closed even if the script throws. That exception then reaches
				// btnIleri_Click before kayitYeni has run.
				Query.Close();
				Query = null;
			}
			return Result;
		}
		
		/// <summary>
		/// Forces the static constructor of NetSiparisToplam.Units.NetSiparisToplam to run before
		/// this class is first used.
		/// </summary>
		static TNetSiparisToplam()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetSiparisToplam.Units.NetSiparisToplam).TypeHandle);
		}
	}
}

#pragma warning restore 1591
