/*
 * Builds a report page that lets the user name a report file, reads that file through
 * `Srkt.NRPRaporGetir` and hands the result to an embedded `TNetRaporOnSorgu` user control as a
 * `DataTable` plus a `TRapor` format. `OnInit` assembles the controls and subscribes
 * `NRPReportInit` to the control's `BeforeReportInit` event. `Page_Load` can fill the name from
 * the `ad` parameter and script an automatic postback to the control's report button. When the
 * report runs, `NRPReportInit` checks that the file lies inside the report folder, then copies
 * columns, types, formats, totals, grouping and cell values into the outputs.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace NetNRPRapor
{
	public class TNetNRPRapor : NetMainForm.TNetMainForm
	{
		protected Table tblStokOnSorgu;
		protected Panel pnlStokOnSorgu;
		protected Label lblRaporAdi;
		protected TextBox txtRaporAdi;
		protected HtmlForm NetForm;
		internal NetRaporOnsorgu.TNetRaporOnSorgu nroNRP;

		public TNetNRPRapor()
		{
		}

		private void InitializeComponent()
		{
			this.Load += new EventHandler(this.Page_Load);
		}

		private void Page_Load(Object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(this.Request["ad"]) && !IsPostBack)
			{
				this.txtRaporAdi.Text = this.Request["ad"];
				// The postback target string must match the control's button, which is why
				// `OnInit` gives the control the ID `nroNRP`; the `FromPortal` value travels as
				// the event argument.
				String OtoRaporOlustur = "<script defer> __doPostBack(" + DalraRoLib.Units.DalraRoLib.Trnk("nroNRP$btnRapor") + "," + DalraRoLib.Units.DalraRoLib.Trnk(this.Request["FromPortal"]) + "); </script>";
				if (!(this.IsClientScriptBlockRegistered("RunReport")))
				{
					this.Page.RegisterStartupScript("RunReport", OtoRaporOlustur);
				}
			}

			// Any query string at all, not only `ad`, turns SmartNavigation off.
			if (!String.IsNullOrEmpty(this.Request.QueryString.ToString()))
			{
				this.SmartNavigation = false;
			}
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

			// `NetForm` is moved into the inherited `WorkAreaCell`, so `base.OnInit` has to run
			// first.
			this.WorkAreaCell.Controls.Add(this.FindControl("NetForm"));

		    InternetLib.Units.InternetLib.createTable(ref this.tblStokOnSorgu, 100d, 0, HorizontalAlign.Center, 1, 1);
			InternetLib.Units.InternetLib.addTableRowWithComponents(this.tblStokOnSorgu, this.lblRaporAdi, this.txtRaporAdi, null, null, null, null, null);

			this.nroNRP = this.LoadControl("..\\UserControl\\NetRaporOnsorgu.ascx") as NetRaporOnsorgu.TNetRaporOnSorgu;
			this.nroNRP.QueryCaption.Text = "<h2>Contoso Rapor</h2>";
			// The ID has to stay `nroNRP`, because the scripted postback in `Page_Load` addresses
			// `nroNRP$btnRapor`.
			this.nroNRP.ID = "nroNRP";
			this.pnlStokOnSorgu.Controls.Add(this.nroNRP);
			this.nroNRP.WorkAreaPanel.Controls.Add(this.tblStokOnSorgu);

		    this.nroNRP.BeforeReportInit += new NetRaporOnsorgu.BeforeReportType(this.NRPReportInit);
		}

		protected void NRPReportInit()
		{
            // With no event argument, the report form is retargeted to a new window. An automatic
            // postback that carries a non-empty `FromPortal` value keeps the current window.
            if (String.IsNullOrEmpty(this.Request["__EVENTARGUMENT"]))
			{
				this.Page.RegisterStartupScript("PageTarget", "<script language=javascript>document.all(\"ReportForm\").target=\"_blank\"</script>");
			}

			RaporKolonlar.TRapor NrpRapor = new RaporKolonlar.TRapor();
			int K;
			String CariKod;
			// When `AdminMi` is exactly "E", an empty account code is passed to `NRPRaporGetir` in
			// place of the user's `CariKodu`.
			if (String.CompareOrdinal(this.NetWebStruc.AdminMi + "", "E") == 0)
			{
				CariKod = "";
			}
			else
			{
				CariKod = this.NetWebStruc.CariKodu;
			}
			String RaporDosya = this.Server.MapPath(DalraRoLib.Units.DalraRoLib.NRP_DIZIN + this.txtRaporAdi.Text);
			NrpDataLib.NRPData NRPD = null;
			// A name that resolves outside the report folder leaves `NRPD` null. The control then
			// still receives an empty table and a default `TRapor`.
			if (RaporDizinindeMi(RaporDosya))
			{
				NRPD = (NrpDataLib.NRPData) this.Srkt.NRPRaporGetir(RaporDosya, CariKod);
			}
			DataTable DT = new DataTable("NRPTablo");
			DataRow YeniSatir;
			Borland.Vcl.TStrings SahaListesi;
			Borland.Vcl.TStrings SiralamaListesi;
			Borland.Vcl.TStrings ToplamSahaListesi;

			if (!((NRPD==null)))
			{
				SahaListesi = new Borland.Vcl.TStringList();
			    SahaListesi.Text = NRPD.SelSahaList;

				SiralamaListesi = new Borland.Vcl.TStringList();
			    SiralamaListesi.Text = NRPD.SiralamaList;

				ToplamSahaListesi = new Borland.Vcl.TStringList();
			    ToplamSahaListesi.Text = NRPD.TopSahaList;

                if (ToplamSahaListesi.Count > 0)
                {
                    string[] temp_Arr = NrpRapor.ToplanacakKolonIsimleri;
                    // This resizes the array to the totals count while keeping existing leading
                    // entries. For example, with 3 totals and an old array of 5, the first 3 are
                    // copied; with an old array of 1, one is copied and two stay null.
                    string[] temp_Result = new string[Math.Max(ToplamSahaListesi.Count,0)];
                    if (ToplamSahaListesi.Count > 0 && temp_Arr != null)
                    {
                        int temp_Len;
                        if ((temp_Len = temp_Arr.Length) > ToplamSahaListesi.Count)
                            temp_Len = ToplamSahaListesi.Count;
                        if (temp_Len > 0)
                            Array.Copy(temp_Arr, temp_Result, temp_Len);
                    }
                    NrpRapor.ToplanacakKolonIsimleri = temp_Result;

                    int[] temp_Int_Arr = NrpRapor.ToplanacakKolonFormati;
                    int[] temp_Int_Result = new int[Math.Max(ToplamSahaListesi.Count,0)];
                    if (ToplamSahaListesi.Count > 0 && temp_Int_Arr != null)
                    {
                        int temp_Len;
                        if ((temp_Len = temp_Int_Arr.Length) > ToplamSahaListesi.Count)
                            temp_Len = ToplamSahaListesi.Count;
                        if (temp_Len > 0)
                            Array.Copy(temp_Int_Arr, temp_Int_Result, temp_Len);
                    }
                    NrpRapor.ToplanacakKolonFormati = temp_Int_Result;

                    for (int J = 0; J <= (ToplamSahaListesi.Count - 1); J++)
                        NrpRapor.ToplanacakKolonIsimleri[J] = ToplamSahaListesi.get_Strings(J);
                }

				NrpRapor.RaporBaslik = NRPD.RapBaslik;

                string[] temp_Arr2 = NrpRapor.RaporKolonIsimleri;
                // The column-name and column-format arrays are resized to `BoundX`, one slot per
                // report column, in the same way.
                string[] temp_Result2 = new string[Math.Max(NRPD.BoundX,0)];
                if (NRPD.BoundX > 0 && temp_Arr2 != null)
                {
                    int temp_Len;
                    if ((temp_Len = temp_Arr2.Length) > NRPD.BoundX)
                        temp_Len = NRPD.BoundX;
                    if (temp_Len > 0)
                        Array.Copy(temp_Arr2, temp_Result2, temp_Len);
                }
                NrpRapor.RaporKolonIsimleri = temp_Result2;

                int[] temp_Int_Arr2 = NrpRapor.RaporKolonFormati;
                int[] temp_Int_Result2 = new int[Math.Max(NRPD.BoundX,0)];
                if (NRPD.BoundX > 0 && temp_Int_Arr2 != null)
                {
                    int temp_Len;
                    if ((temp_Len = temp_Int_Arr2.Length) > NRPD.BoundX)
                        temp_Len = NRPD.BoundX;
                    if (temp_Len > 0)
                        Array.Copy(temp_Int_Arr2, temp_Int_Result2, temp_Len);
                }
                NrpRapor.RaporKolonFormati = temp_Int_Result2;

				for (int J = 0; J <= (NRPD.BoundX - 1); J++)
				{
					DT.Columns.Add(SahaListesi.get_Strings(J), SahaTipi((Borland.Vcl.TFieldType)((byte)NRPD.get_ColDataType(J))));

					NrpRapor.RaporKolonIsimleri[J] = SahaListesi.get_Strings(J);

					// Text columns get the format -1. All other columns take their decimal count
					// from `get_KolonOndalik`.
					if ((Borland.Vcl.TFieldType)(byte)NRPD.get_ColDataType(J) == Borland.Vcl.TFieldType.ftWideString || (Borland.Vcl.TFieldType)(byte)NRPD.get_ColDataType(J) == Borland.Vcl.TFieldType.ftString)
					{
						NrpRapor.RaporKolonFormati[J] = -1;
					}
					else
					{
						NrpRapor.RaporKolonFormati[J] = NRPD.get_KolonOndalik(J);
					}

					for (int K_ = 0; K_ <= (ToplamSahaListesi.Count - 1); K_++)
					{
						// A totals entry takes the decimals of the column with the same name. For
						// example, if column 2 is "Tutar" and totals entry 0 is "Tutar",
						// `ToplanacakKolonFormati[0]` becomes `get_KolonOndalik(2)`.
						if (String.CompareOrdinal(SahaListesi.get_Strings(J)+"",ToplamSahaListesi.get_Strings(K_)+"")==0)
						{
							NrpRapor.ToplanacakKolonFormati[K_] = NRPD.get_KolonOndalik(J);
						}
					}


				}
				K = 0;
				// There are three ordering slots. Each one flagged by `get_OrderSum` grows the
				// grouping array by one and appends its name. With slots 0 and 2 flagged, the
				// array becomes `[Siralama[0], Siralama[2]]` and `K` ends at 2.
				for (int I_ = 0; I_ <= (3 - 1); I_++)
				{
					if (NRPD.get_OrderSum(I_))
					{
                        {string[] temp_Arr=NrpRapor.GruplanacakKolonIsimleri;
                        string[] temp_Result=new string[Math.Max(K+1,0)];
                        if ((K+1)>0 && temp_Arr != null)
                        {
                          int temp_Len;
                          if ((temp_Len = temp_Arr.Length) > (K+1))
                            temp_Len = (K+1);
                          if (temp_Len>0)
                            Array.Copy(temp_Arr,temp_Result,temp_Len);
                        }
                        NrpRapor.GruplanacakKolonIsimleri=temp_Result;}

						NrpRapor.GruplanacakKolonIsimleri[K] = SiralamaListesi.get_Strings(I_);
						K++;
					}

				}
				// `BoundY` gives the row count. `get_CellValue` is indexed column first, then row.
				for (int J = 0; J <= (NRPD.BoundY - 1); J++)
				{
					YeniSatir = DT.NewRow();
					for (int I_ = 0; I_ <= (NRPD.BoundX - 1); I_++)
					{
						YeniSatir[I_] = NRPD.get_CellValue(I_, J);
					}
					DT.Rows.Add(YeniSatir);
				}

				if (DT.Rows.Count>0)
				{
					// `KayitVarMi` is set only when at least one row was added.
					NrpRapor.KayitVarMi=true;
				}
			}
		    this.nroNRP.DataSource = DT;
			this.nroNRP.ReportFormat = NrpRapor;
		}

		private bool RaporDizinindeMi(String Dosya)
		{
			// Both the folder and the file are normalized with `GetFullPath`, so `..` segments in
			// the report name are resolved before the comparison.
			String Dizin = System.IO.Path.GetFullPath(this.Server.MapPath(DalraRoLib.Units.DalraRoLib.NRP_DIZIN));
			String Ayrac = System.IO.Path.DirectorySeparatorChar.ToString();
			// The trailing separator keeps a sibling folder with the same prefix from matching.
			// For example, "C:\s\NRP2\x" does not start with "C:\s\NRP\".
			if (!Dizin.EndsWith(Ayrac))
			{
				Dizin = Dizin + Ayrac;
			}
			String TamYol = System.IO.Path.GetFullPath(Dosya);
			// The comparison is ordinal and ignores case.
			return TamYol.StartsWith(Dizin, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Maps a field type to a `DataColumn` type. Date and time fields become strings, `ftWord`
		/// widens to `Int32`, float, currency and BCD fields become `Double`, and any unlisted type
		/// returns null.
		/// </summary>
		private static Type SahaTipi(Borland.Vcl.TFieldType FldType)
		{
			Type Tip;
			switch (FldType)
			{
				case Borland.Vcl.TFieldType.ftString:
				case Borland.Vcl.TFieldType.ftWideString:
					Tip = Type.GetType("System.String");
					break;
				case Borland.Vcl.TFieldType.ftSmallint:
					Tip = Type.GetType("System.Int16");
					break;
				case Borland.Vcl.TFieldType.ftWord:
					Tip = Type.GetType("System.Int32");
					break;
				case Borland.Vcl.TFieldType.ftDate:
				case Borland.Vcl.TFieldType.ftTime:
				case Borland.Vcl.TFieldType.ftDateTime:
					Tip = Type.GetType("System.String");
					break;
				case Borland.Vcl.TFieldType.ftInteger:
					Tip = Type.GetType("System.Int32");
					break;
				case Borland.Vcl.TFieldType.ftLargeint:
					Tip = Type.GetType("System.Int64");
					break;
				case Borland.Vcl.TFieldType.ftFloat:
				case Borland.Vcl.TFieldType.ftCurrency:
				case Borland.Vcl.TFieldType.ftBCD:
					Tip = Type.GetType("System.Double");
					break;
				case Borland.Vcl.TFieldType.ftBoolean:
					Tip = Type.GetType("System.Boolean");
					break;
				default:
					Tip = null;
					break;
			}
			return Tip;
		}
	}
}
