/*
 * Shows the pictures of one stock item in a dialog, one at a time, with first, previous, next and
 * last links and a drop-down of all pictures. The stock code is not carried in the URL. The first
 * GET registers a script that posts back with window.dialogArguments as the event argument, and
 * only that postback builds the page. The paging links and the drop-down send the browser back to
 * this page with just ResimInd, so each move repeats the GET and postback round trip, and the
 * dialog arguments supply the stock code again. The picture itself is loaded by an img tag that
 * points at NetResim.aspx.
 */
using Borland.Delphi;
using NetOpenX;
using Borland.Delphi.Units;
using DalraRoLib.Units;
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace NetResimGoster
{
	[Borland.Delphi.TUnitName("NetResimGoster")]
	public class TNetResimGoster : NetBaseForm.TNetBaseForm
	{
		protected Literal Baslik;
		protected Literal ltrResim;
		protected Literal ltrKapat;
		protected LinkButton lb;
		protected Literal ltrBilgi;
		protected DropDownList cmbResim;
		void cmbResim_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the index travels in the URL; the stock code comes back through the
			// dialog-argument postback on the redirected page.
			Response.Redirect("NetResimGoster.aspx?ResimInd="+cmbResim.SelectedValue+"");
		}
		void Page_Load(object sender, System.EventArgs e)
		{
			int I;
			Hashtable Ayarlar;
			int N;
			string sNext = null;
			NetRS RS;
			string sBilgi;
			string ResimNo;
			INetResim Resimler;
			string SQLWhere;
			string sPostBackScript;
			if (!(IsPostBack))
			{
				// The deferred script posts back only when the page was opened with dialog
				// arguments; otherwise no postback follows and the page stays empty.
				sPostBackScript = "<script defer> if (window.dialogArguments!=null) __doPostBack(" + DalraRoLib.Units.DalraRoLib.Trnk("") + ",window.dialogArguments); </script>";
				
				if (!(IsClientScriptBlockRegistered("GetArgumentScript")))
				{
					this.Page.RegisterStartupScript("GetArgumentScript", sPostBackScript);
				}
			}
			else
			{
				// CompareOrdinal against "" is positive for any non-empty string and negative for
				// null, so this test and the similar ones below pass only for a non-empty value.
				if (string.CompareOrdinal(Request["__EVENTARGUMENT"], "") > 0)
				{
					RS= Krnl.yeniNetRS(Srkt);
					Ayarlar = Application["DalraRoParams"] as Hashtable;
					
					// The stock code is HTML-encoded for the title, and the item name comes from
					// StokAdiAl.
					Baslik.Text = HttpUtility.HtmlEncode(Request["__EVENTARGUMENT"])+" - "+DalraRoLib.Units.DalraRoLib.StokAdiAl(RS,Request["__EVENTARGUMENT"]);
					if (string.CompareOrdinal(Request["ResimInd"], "") > 0)
					{
						ResimNo = Request["ResimInd"];
					}
					else
					{
						// When no index is given, the first picture is shown.
						ResimNo = "1";
					}
					// Both query values are HTML-encoded and the ampersand is written as &amp;
					// inside the attribute. The tag is left open so that width and height can be
					// appended before it is closed.
					ltrResim.Text = "<br><img src=\"NetResim.aspx?ResimInd="+HttpUtility.HtmlEncode(ResimNo)+"&amp;StokKodu="+HttpUtility.HtmlEncode(Request["__EVENTARGUMENT"])+"\"";
					// Width and height are added only when STOKRESG or STOKRESY is present and not
					// blank after trimming; otherwise the browser uses the picture's own size.
					if ((Ayarlar["STOKRESG"] != null) && string.CompareOrdinal((Ayarlar["STOKRESG"].ToString().Trim()), "") != 0)
					{
						ltrResim.Text = ltrResim.Text+" width=\""+Ayarlar["STOKRESG"].ToString()+"\" ";
					}
					if ((Ayarlar["STOKRESY"] != null) && string.CompareOrdinal((Ayarlar["STOKRESY"].ToString().Trim()), "") != 0)
					{
						ltrResim.Text = ltrResim.Text+" height=\""+Ayarlar["STOKRESY"].ToString()+"\" ";
					}
					ltrResim.Text = ltrResim.Text+">";
					Resimler= Krnl.yeniResim(Srkt);
					SQLWhere = "";
					// The same ACIKLAMA filter and read call as in NetResim.aspx are used, so the
					// count and the indexes here match the pictures that page returns.
					if ((Ayarlar["RESIMACK"] != null))
					{
						SQLWhere = "ACIKLAMA LIKE " + DalraRoLib.Units.DalraRoLib.Trnk(Ayarlar["RESIMACK"].ToString()+"%");
					}
					Resimler.ResimleriOku(1, Request["__EVENTARGUMENT"], SQLWhere);
					// With no pictures, sNext stays null, so neither navigation links nor
					// drop-down items are produced.
					if (Resimler.ResimSayisi > 0)
					{
						sNext = sNext + ResimLinki("1","Ilk");
						// Example: picture 2 of 3 gives Ilk to 1, Onceki to 1, Sonraki to 3 and
						// Son to 3. Picture 1 of 1 gives only Ilk and Son, both pointing to 1.
						if (Borland.Vcl.Units.SysUtils.StrToInt(ResimNo) > 1)
						{
							sNext = sNext + ResimLinki(Borland.Vcl.Units.SysUtils.IntToStr((Borland.Vcl.Units.SysUtils.StrToInt(ResimNo) - 1)),"Onceki");
						}
						if (Borland.Vcl.Units.SysUtils.StrToInt(ResimNo) < (Resimler.ResimSayisi))
						{
							sNext = sNext + ResimLinki(Borland.Vcl.Units.SysUtils.IntToStr((Borland.Vcl.Units.SysUtils.StrToInt(ResimNo) + 1)),"Sonraki");
						}
						sNext = sNext + ResimLinki( Borland.Vcl.Units.SysUtils.IntToStr(Resimler.ResimSayisi),"Son");
						for(N = 1,I = Resimler.ResimSayisi;N <= I; N++){
							cmbResim.Items.Add(new ListItem(Borland.Vcl.Units.SysUtils.IntToStr(N)+" - "+Resimler.AciklamaGetir(N)));
							cmbResim.Items[N - 1].Value = Borland.Vcl.Units.SysUtils.IntToStr(N);
						}
						// Selecting ResimNo-1 follows that layout, so the drop-down shows the
						// current picture.
						cmbResim.SelectedIndex = Borland.Vcl.Units.SysUtils.StrToInt(ResimNo) - 1;
					}
					if (string.CompareOrdinal(sNext, "") > 0)
					{
						ltrResim.Text = ltrResim.Text+"<br><br><br>"+sNext+"<br><br>";
					}
					ltrResim.Text = "<center>"+ltrResim.Text+"</center>";
					// Extra stock information is shown only when STBILGIGOSTER is exactly "E" and
					// StokBilgiAl returns non-blank text.
					if ((Ayarlar["STBILGIGOSTER"] != null) && string.CompareOrdinal(Ayarlar["STBILGIGOSTER"].ToString(),"E") == 0)
					{
						sBilgi = DalraRoLib.Units.DalraRoLib.StokBilgiAl(RS,Request["__EVENTARGUMENT"]);
						if (sBilgi != null && string.CompareOrdinal(sBilgi.Trim(), "") != 0)
						{
							ltrBilgi.Text = "<br>"+sBilgi+"";
						}
					}
					// The Kapat link closes the dialog window through script.
					ltrKapat.Text = "<br><hr><center><a href=\"javascript:window.opener=top;window.close();\">Kapat</a></center>";
				}
			}
		}
		public TNetResimGoster() : base()
		{
		}
		/// <summary>
		/// Builds one navigation link back to this page for the given index. The link shows
		/// ../Resim/&lt;Resim&gt;.gif as its image and is followed by three non-breaking spaces as
		/// separation.
		/// </summary>
		static string ResimLinki(string ResimNo,string Resim)
		{
			string result = 
				" <a href=\"NetResimGoster.aspx?ResimInd="+ResimNo+"\"><img src=\"../Resim/"+Resim+".gif\" border=\"0\"></a>"+"&nbsp;&nbsp;&nbsp;";
			
			return result;
		}
		
		
		
		/// <summary>
		/// Wires the drop-down's change event as well as Load.
		/// </summary>
		void InitializeComponent()
		{
			this.cmbResim.SelectedIndexChanged += new EventHandler( this.cmbResim_SelectedIndexChanged);
			this.Load += new EventHandler( this.Page_Load);
		}
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: Bu çağrı ASP.NET Web Form Tasarımcı için gereklidir.
			InitializeComponent();
			base.OnInit(e);
		}
	}
}
