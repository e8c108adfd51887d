/*
 * Streams one stored picture of a stock item as the response body, so the page can serve as an
 * image source. The stock code and the 1-based picture index come from the query string. When the
 * RESIMACK setting is present, only pictures whose ACIKLAMA begins with that text are read.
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
namespace NetResim
{
	[Borland.Delphi.TUnitName("NetResim")]
	public class TNetResim : NetBaseForm.TNetBaseForm
	{
		void Page_Load(object sender, System.EventArgs e)
		{
			// Clearing first keeps any buffered page output out of the binary body.
			Response.ClearContent();
			Response.ContentType = "image/bmp";
			Hashtable Ayarlar;
			
			INetResim Resimler = Krnl.yeniResim(Srkt);
			
			Ayarlar = Application["DalraRoParams"] as Hashtable;
			byte[] ResimData;
			string SQLWhere = "";
			if ((Ayarlar["RESIMACK"] != null))
			{
				SQLWhere = "ACIKLAMA LIKE " + DalraRoLib.Units.DalraRoLib.Trnk(Ayarlar["RESIMACK"].ToString()+"%");
			}
			Resimler.ResimleriOku(1, Request["StokKodu"], SQLWhere);
			ResimData = Resimler.ResimGetir(Borland.Vcl.Units.SysUtils.StrToInt(Request["ResimInd"])) as System.Byte[];
			// When no data comes back for the index, the response goes out with the image content
			// type and an empty body.
			if (ResimData != null)
			{
				Response.BinaryWrite(ResimData);
			}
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
	}
}
