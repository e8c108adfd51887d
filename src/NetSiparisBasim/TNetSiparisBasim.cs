/*
 * Renders the printed design of the order held in Session["Siparis"], shows it under an optional
 * logo and mails the same text to the address in Session["EPosta"]. The order number and customer
 * code come from the order header, and the design comes from the DizaynId query value.
 */
using Borland.Delphi;
using NetOpenX;
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DalraRoLib.Units;
using Borland.Delphi.Units;
namespace NetSiparisBasim
{
	[Borland.Delphi.TUnitName("NetSiparisBasim")]
	public class TNetSiparisBasim : NetBaseForm.TNetBaseForm
	{
		protected Literal ltrLogo;
		protected Literal ltrDizayn;
		void Page_Load(object sender, System.EventArgs e)
		{
			Basim Yazdirma = Krnl.yeniBasim(Srkt);
			String StrDizayn = null;
			// StrDizayn is filled through the ref argument. A missing DizaynId becomes 0, because
			// Convert.ToInt32 returns 0 for a null string.
			Yazdirma.NetBasimDizaynNo(TFaturaTip.ftSSip, (Session["Siparis"] as Fatura).Ust().FATIRS_NO, (Session["Siparis"] as Fatura).Ust().CariKod, System.Convert.ToInt32(Request["DizaynId"]), ref StrDizayn);
			if (((Application["DalraRoParams"] as Hashtable)["FLOGO"]) != null)
			{
				DalraRoLib.Units.DalraRoLib.ResimGoster(ref ltrLogo, (Application["DalraRoParams"] as Hashtable)["FLOGO"].ToString());
			}
			ltrDizayn.Text = StrDizayn;
			
			// The mailed body is the same design text that is shown on the page.
			SendOrderEmail(StrDizayn);
		}
		public TNetSiparisBasim() : base()
		{
		}
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: Bu çağrı ASP.NET Web Form Tasarımcı için gereklidir.
			InitializeComponent();
			base.OnInit(e);
		}
		
		void InitializeComponent()
		{
			this.Load += new EventHandler( this.Page_Load);
		}

		internal void SendOrderEmail(string EPostaMetni)
		{
			// The && stops before sending when the address is empty, so an empty address sends
			// nothing and shows no alert. Only a failed send registers the alert script.
			if (string.CompareOrdinal(Session["EPosta"].ToString(), "") != 0 && Srkt.EPostaGonder(Session["EPosta"].ToString(), "", "E-Netsis Yeni Sipariş", "", EPostaMetni) == false)
			{
				string StrJS = "<SCRIPT>alert("+DalraRoLib.Units.DalraRoLib.Trnk("E-postanız gönderilememiştir.")+");</SCRIPT>";
				
				this.Page.RegisterClientScriptBlock("EPostaHata", StrJS);
			}
		}
	}
}
