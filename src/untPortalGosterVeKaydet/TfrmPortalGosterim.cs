/*
 * Renders one portlet, or saves its position, inside the form and iframe pair that the portal page
 * draws, using the TPortalManager that page put in the session. PortletID "-1" is a save post: the
 * posted size and position and IncKeyNo go to SavePortletToDB, but only for a key already in
 * PortletList. Any other PortletID is an index into PortletList, and DrawPortletOutput renders
 * that portlet. Graphic portlets ("G") become a bitmap built from a number that GetGrafikData gets
 * from SQL or VBScript. Other portlets are rendered by the output type their IPortlet reports.
 * With no manager, no list or no PortletID the page renders nothing.
 */
namespace untPortalGosterVeKaydet
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Delphi;
    using Borland.Vcl;
    using Netsis.Portal;
    using NetOpenX;
    using CommonQuery;
    using Borland.Vcl.Units;
    using NetsisCOMLibrary;
    using System.Runtime.CompilerServices;
    using DevExpress.Web;
    using DevExpress.Web.NavBar;
    using NetBaseForm;

	[Borland.Delphi.TUnitNameAttribute("untPortalGosterVeKaydet")]
	public class TfrmPortalGosterim : NetBaseForm.TNetBaseForm
	{
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl NetPortletBody;
		internal Netsis.Portal.TPortalManager FPortalManager;
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}//InitializeComponent 
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Read from the session on every request; the portal page stores it there only when it
			// has portlets.
			this.FPortalManager = this.Session["FPortalManager"] as Netsis.Portal.TPortalManager;
			if ((this.FPortalManager != null) && (this.FPortalManager.PortletList != null) && !string.IsNullOrEmpty(this.Request["PortletID"]))
			{
				if (this.Request["PortletID"] == "-1")
				{
					this.SavePortlet();
				}
				else
				{
					this.DrawPortletOutput();
				}//if 
			}//if 
		}//Page_Load 
		
		protected override void OnInit(System.EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
		}//OnInit 
		
		internal void SavePortlet()
		{
			TPortletInfoObj PortletInfoObj = new Netsis.Portal.TPortletInfoObj();
			//'Kullanici yonetim ekraninda bunlarin degisen bilgilerini almak icin
			PortletInfoObj.PortletPosition.P_Width = this.Request["PortletWidth"];
			PortletInfoObj.PortletPosition.P_Height = this.Request["PortletHeight"];
			PortletInfoObj.PortletPosition.P_Left = this.Request["PortletLeft"];
			PortletInfoObj.PortletPosition.P_Top = this.Request["PortletTop"];
			//'Diger bilgiler  portlet yonetiminden alinacak
			PortletInfoObj.P_IncKeyNo = SysUtils.StrToInt(this.Request["IncKeyNo"]);
			// The key is saved only if it is already in the manager's list; otherwise the request
			// is ignored.
			if (this.PortletListedeMi(PortletInfoObj.P_IncKeyNo))
			{
				this.FPortalManager.SavePortletToDB(PortletInfoObj);
			}//if 
			
		}//SavePortlet 
		
		private bool PortletListedeMi(int IncKeyNo)
		{
			// Linear scan of the list; entries that are not TPortletInfoObj are skipped.
			int LastInd = (this.FPortalManager.PortletList.Count - 1);
			for (int Ind = 0; Ind <= LastInd; Ind++)
			{
				TPortletInfoObj ListeObj = this.FPortalManager.PortletList.get_Objects(Ind) as TPortletInfoObj;
				if ((ListeObj != null) && (ListeObj.P_IncKeyNo == IncKeyNo))
				{
					return true;
				}//if 
			}//for
			return false;
		}//PortletListedeMi 
		
		internal void DrawPortletOutput()
		{
			// Core, query and script control are created for every portlet type and released in
			// the finally block.
			NetsisCOMLibrary.ICore xqCore = this.Krnl.yeniNetsisCore(this.Srkt);
            CommonQuery.NetQuery TmpQ = xqCore.NetLibDB().GetNewQuery();
            NetsisCOMLibrary.ScriptControl ScriptControl = xqCore.NetLibScript();
            try
            {
                // PortletID is the list index that the portal page wrote into the portlet's hidden
                // field.
                TPortletInfoObj PortletInfoObj = FPortalManager.PortletList.get_Objects(SysUtils.StrToInt(this.Request["PortletID"])) as TPortletInfoObj;
                Netsis.Portal.IPortlet PortletObj = PortletInfoObj.PortletObj;
                // The graphic path writes a BMP body from PortletCiz, passing it the graphic text
                // and the number from GetGrafikData.
                if (PortletInfoObj.P_Tipi == "G")
                {
                    this.Response.ClearContent();
                    this.Response.ContentType = "image/bmp";
                    this.Response.BinaryWrite(this.Srkt.PortletCiz(PortletInfoObj.PortletGrafikData.P_GrafikText, GetGrafikData(PortletInfoObj, TmpQ, ScriptControl)) as byte[]);
                }
                else
                {
                    //'Portlet turunu portlet tipinden, portlet cikti turunu da IPortlet interface sinden aliyoruz.
                    switch (PortletObj.GetPortletOutputType())
                    {
                        // Data-only portlets write nothing to the page.
                        case TPortletOutputType.otData:
                            break;
                        case TPortletOutputType.otHTML:
                            //'Portlet HTML cikti veriyor.
                            this.NetPortletBody.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement((PortletObj as IHTMLPortlet).GetHTMLOutput()));
                            break;
                        case TPortletOutputType.otHTMLPage:
                            //'Portlet HTML sayfa cikti veriyor.
                            this.Response.Redirect((PortletObj as IHTMLPortlet).GetHTMLOutput());
                            break;
                        case TPortletOutputType.otStaticBinary:
                            //'Portlet binary cikti veriyor StaticBinary
                            this.Response.ClearContent();
                            this.Response.ContentType = (PortletObj as IBinaryPortlet).GetPortletContentType();
                        // Static binary output sets the content type and then redirects to the
                        // file the portlet names.
                        this.Response.Redirect((PortletObj as IBinaryPortlet).GetStaticBinaryOutputFileName());
                        break;
                    case TPortletOutputType.otDynamicBinary:
                        //'Portlet binary cikti veriyor DynamicBinary
                        this.Response.ClearContent();
                        this.Response.ContentType = (PortletObj as IBinaryPortlet).GetPortletContentType();
                        this.Response.BinaryWrite((PortletObj as IBinaryPortlet).GetDynamicBinaryOutput() as byte[]);
                        break;
                    case TPortletOutputType.otNRPOutput:
                        //'Portlet dogrudan NRP rapor cikti veriyor.
                        //'Bu durumda rapor calistirilir ve HTML cikti rapor
                        //'sayfasindan donulur.Yine ayni portlet icerisinde gosterilir.
                        this.Response.Redirect("../rapor/NetNRPRapor.aspx?FromPortal=True&ad=" + System.Web.HttpUtility.UrlEncode((PortletObj as INRPPortlet).GetNRPFileName()));
                        break;
                    }//case
                }//if
            }
            finally
            {
                // Runs even when Response.Redirect ends the request, so the query is always
                // closed.
                TmpQ.Close();
                TmpQ = null;
                ScriptControl = null;
                xqCore = null;
            }//try-finally			
		}//DrawPortletOutput 
		
		/// <summary>
		/// Returns the graphic's value. P_DataTipi 0 runs P_DataSQLVBS as SQL, 1 runs it as
		/// VBScript, and any other value returns 0.
		/// </summary>
		private static double GetGrafikData(TPortletInfoObj PortletInfoObj, CommonQuery.NetQuery TmpQ, NetsisCOMLibrary.ScriptControl ScriptControl)
		{
            int DataType;
            double Result = 0;
            switch (PortletInfoObj.PortletGrafikData.P_DataTipi)
            {
                case 0:
                    //'SQL sorgusu calistirilir
                    TmpQ.SQL.Text = PortletInfoObj.PortletGrafikData.P_DataSQLVBS;
                    TmpQ.Open();
                    //'Gelen veri sorgunun sonucundan elde ediliyor
                if (TmpQ.Found)
				{
					// Without a row the result stays 0.
					Result = TmpQ.get_Fields(0).AsFloat;
				}//if
				//'SQL sonucu birden fazla kolon geri dondurmesi durumu engellenmeli
				//'ve donen sonucun sayisal bir deger olmasi saglanmali  
				if (TmpQ.FieldCount > 1)
				{
					throw new System.Exception("SQL cümlesi için birden fazla saha aktif!...");
				}//if
				DataType = TmpQ.get_Fields(0).DataType;
				// Only DataType codes 2, 3, 4, 6 and 14 pass; for example, 1 and 5 raise, while 6
				// passes.
				if ((DataType < 2) || ((DataType >= 5) && (DataType != 6) && (DataType != 14)))
				{
					throw new System.Exception("SQL cümlesi sonucu dönen değer sayısal bir değer değil!...");
				}//if
				break;
				
				case 1:
					//'VBScript kodu RUN edilir
					ScriptControl.AllowUI = false;
					// The script is prefixed with "GrafikPortletOutput = 0", so a script that
					// never sets the variable yields 0. Stored "<br>" tags become line breaks
					// before the script runs.
					ScriptControl.ExecuteStatement("GrafikPortletOutput = 0" + "\r\n" + SysUtils.StringReplace(PortletInfoObj.PortletGrafikData.P_DataSQLVBS, "<br>", "\r\n", TReplaceFlags.rfReplaceAll));
					// The value from Eval is turned to text and parsed with StrToFloat.
					Result = SysUtils.StrToFloat(ScriptControl.Eval("GrafikPortletOutput").ToString());
					break;
			}//case
			return Result;
		}//GetGrafikData
	}//TfrmPortalGosterim
}//untPortalGosterVeKaydet
