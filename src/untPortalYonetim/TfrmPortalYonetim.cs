/*
 * Builds the portal page. After the session check, it loads the user's portlets into a new
 * TPortalManager in view mode and stores it in the session for untPortalGosterVeKaydet.aspx. It
 * then draws one absolutely positioned block per portlet. Each block holds a caption bar, an
 * iframe and a form of hidden fields whose target is that iframe, so portlet content and position
 * saves go through that page by list index. The manager supplies the drag-and-drop script and the
 * body load and unload handlers. With no portlets, a message table is shown and nothing is stored
 * in the session.
 */
namespace untPortalYonetim
{
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Delphi;
    using Borland.Vcl;
    using Netsis.Portal;
    using NetOpenX;
    using CommonQuery;
    using NetsisCOMLibrary;
    using Borland.Vcl.Units;
    using System.Runtime.CompilerServices;
    using DevExpress.Web;
    using NetBaseForm;
    using DevExpress.Web.NavBar;

	[Borland.Delphi.TUnitNameAttribute("untPortalYonetim")]
	public class TfrmPortalYonetim : NetBaseForm.TNetBaseForm
	{
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl NetPortalBody;
		/// <summary>
		/// These element fields are reassigned on every loop iteration, so after drawing they refer
		/// only to the last block.
		/// </summary>
		internal Netsis.Portal.TPortalManager FPortalManager;
		internal System.Web.UI.HtmlControls.HtmlGenericControl PortalDiv;
		internal System.Web.UI.HtmlControls.HtmlGenericControl PortalForm;
		internal System.Web.UI.HtmlControls.HtmlGenericControl PortalFrame;
		internal DevExpress.Web.NavBar.NavBar PortalNavBar;
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}//InitializeComponent 
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			NetsisCOMLibrary.ICore xqCore;
			if (DalraRoLib.Units.DalraRoLib.FormKontrol(this.Application["Users"] as Hashtable, this.Session.SessionID, this.NetWebStruc.KullaniciAdi))
			{
				xqCore = this.Krnl.yeniNetsisCore(this.Srkt);
				this.FPortalManager = new Netsis.Portal.TPortalManager(xqCore, TPortalManager.TDrawMode.dmView);
				this.FPortalManager.LoadPortletsFromDB(this.LocalDalraRoInfo());
				// The manager is put in the session only when it has portlets;
				// untPortalGosterVeKaydet.aspx depends on that entry.
				if (this.FPortalManager.PortletList.Count > 0)
				{
					this.Session.Add("FPortalManager", this.FPortalManager);
					this.DrawPortlets();
				}
				else
				{
					this.NetPortalBody.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement(NoPortletHTM()));
				}//if 
			}
			else
			{
				this.Response.Redirect("../giris/NetAnaForm.aspx");
			}//if 
		}//Page_Load 
		
		protected override void OnInit(System.EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
		}//OnInit 
		
		internal void DrawPortlets()
		{
                int LastInd = (FPortalManager.PortletList.Count - 1);
                for (int Ind = 0; Ind <= LastInd; Ind++)
                {
                    TPortletInfoObj PortletInfoObj = FPortalManager.PortletList.get_Objects(Ind) as TPortletInfoObj;
                    //'PORTAL BLOGU ICINE ENETPORTALFORM DIVI
                    PortalDiv = new System.Web.UI.HtmlControls.HtmlGenericControl();
                    PortalDiv.TagName = "Div";
                    // The index suffix ties the parts of a block together: for Ind 2, PortalForm2
                    // posts into the iframe named PortalFrame2.
                    PortalDiv.Attributes.Add("ID", "PortalDiv" + SysUtils.IntToStr(Ind));
                    // Stored position values go into the CSS unchanged, so they must already be
                    // valid lengths.
                    PortalDiv.Attributes.Add("Style", "Position: absolute;" +
                                                        "Width: " + PortletInfoObj.PortletPosition.P_Width + ";" +
                                                        "Height: " + PortletInfoObj.PortletPosition.P_Height + ";" +
                                                        "Left: " + PortletInfoObj.PortletPosition.P_Left + ";" +
                                                        "Top: " + PortletInfoObj.PortletPosition.P_Top);
                    //'PORTLET POST FORMU
                    PortalForm = new System.Web.UI.HtmlControls.HtmlGenericControl();
                    PortalForm.TagName = "Form";
                    PortalForm.Attributes.Add("ID", "PortalForm" + SysUtils.IntToStr(Ind));
                    PortalForm.Attributes.Add("Action", "untPortalGosterVeKaydet.aspx");
                    PortalForm.Attributes.Add("Method", "Post");
                    PortalForm.Attributes.Add("Target", "PortalFrame" + SysUtils.IntToStr(Ind));
                    // PortletID carries the list index, not the key; IncKeyNo is sent separately
                    // for the save path.
                    PortalForm.Controls.Add(PortletHiddenVar("PortletID", SysUtils.IntToStr(Ind)));
                    PortalForm.Controls.Add(PortletHiddenVar("PortletTop", PortletInfoObj.PortletPosition.P_Top));
                    PortalForm.Controls.Add(PortletHiddenVar("PortletLeft", PortletInfoObj.PortletPosition.P_Left));
                    PortalForm.Controls.Add(PortletHiddenVar("PortletWidth", PortletInfoObj.PortletPosition.P_Width));
                    PortalForm.Controls.Add(PortletHiddenVar("PortletHeight", PortletInfoObj.PortletPosition.P_Height));
                    PortalForm.Controls.Add(PortletHiddenVar("IncKeyNo", SysUtils.IntToStr(PortletInfoObj.P_IncKeyNo)));
                    //'PORTLET IFRAME ELEMANI
                    PortalFrame = new System.Web.UI.HtmlControls.HtmlGenericControl();
                    PortalFrame.TagName = "IFrame";
                    PortalFrame.Attributes.Add("Name", "PortalFrame" + SysUtils.IntToStr(Ind));
                    // The iframe first loads the page with no PortletID, which renders nothing
                    // there; content appears when the matching form posts into it.
                    PortalFrame.Attributes.Add("Src", "untPortalGosterVeKaydet.aspx");
                    PortalFrame.Attributes.Add("FrameBorder", "0");
                    PortalFrame.Attributes.Add("Width", "100%");
                    PortalFrame.Attributes.Add("Height", "100%");
                    //'PORTLET SECME CUBUGU
                    PortalNavBar = new DevExpress.Web.NavBar.NavBar();
                    PortalNavBar.ID = "PortalNavBar" + SysUtils.IntToStr(Ind);
                    PortalNavBar.Width = Unit.Percentage(100);
                    PortalNavBar.EnableDragging = false;
                    Group NavBarGroup = new Group();
                    NavBarGroup.Text = PortletInfoObj.P_Caption;
                    PortalNavBar.Groups.Add(NavBarGroup);
                    PortalDiv.Controls.Add(PortalNavBar);
                    PortalDiv.Controls.Add(PortalFrame);
                    PortalDiv.Controls.Add(PortalForm);
                    PortalDiv.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement("<hr>"));
                    NetPortalBody.Controls.Add(PortalDiv);
                }//for
                // Four hidden 10×10 images, named for the corners, are added once after all the
                // blocks.
                NetPortalBody.Controls.Add(MoveGif("lefttop"));
                NetPortalBody.Controls.Add(MoveGif("righttop"));
                NetPortalBody.Controls.Add(MoveGif("rightbottom"));
                NetPortalBody.Controls.Add(MoveGif("leftbottom"));
                NetPortalBody.Controls.Add(InternetLib.Units.InternetLib.createHTMLElement(FPortalManager.GenerateDragDropScript()));
                NetPortalBody.Attributes.Add("onLoad", FPortalManager.CallBodyLoadScript());
                NetPortalBody.Attributes.Add("onUnload", FPortalManager.CallBodyUnLoadScript());
        }//DrawPortlets 
		
		private static Literal PortletHiddenVar(string Id, string Value)
		{
			// Double quotes in the value become &quot;, so the value cannot close the value
			// attribute early.
			Value = SysUtils.StringReplace(Value, "\"", "&quot;", TReplaceFlags.rfReplaceAll);
			Literal Result = InternetLib.Units.InternetLib.createHTMLElement("<input type = \"hidden\" id = \"" + Id + "\" name = \"" + Id + "\" value = \"" + Value + "\" />");
			return Result;
		}//PortletHiddenVar 
		
		private static Literal MoveGif(string Name)
		{
			Literal Result = InternetLib.Units.InternetLib.createHTMLElement("<img name = \"" + Name + "\" src = \"..\\Resim\\transparentpixel.gif\" width = \"10\" height = \"10\" style = \"visibility:hidden;\">");
			return Result;
		}//MoveGif 
		
		private static string NoPortletHTM()
		{
			string Result = "" + "<table height=\"100%\" width=\"100%\">" + "  <tr valign=\"middle\">" + "    <td align=\"center\">" + "      <h2>Kayıtlı Herhangi Bir Portlet Bilgisi Bulunamadı...</h2>" + "    </td>" + "  </tr>" + "</table>";
			return Result;
		}//NoPortletHTM 
		
		private Netsis.Portal.TDalraRoInfo LocalDalraRoInfo()
		{
			Netsis.Portal.TDalraRoInfo Result = new Netsis.Portal.TDalraRoInfo();
			Result.KullaniciAdi = this.NetWebStruc.KullaniciAdi;
			Result.CariKodu = this.NetWebStruc.CariKodu;
			Result.IcKullaniciMi = this.NetWebStruc.IcKullaniciMi();
			// ENetDir is the physical path of the parent folder, and PortletPath adds
			// PORTLET_DIZIN under it.
			Result.ENetDir = this.Server.MapPath("..");
			Result.PortletPath = Result.ENetDir + "\\" + DalraRoLib.Units.DalraRoLib.PORTLET_DIZIN;
			Result.Sirket = this.Srkt;
			return Result;
		}//LocalDalraRoInfo
	}//TfrmPortalYonetim
}//untPortalYonetim
