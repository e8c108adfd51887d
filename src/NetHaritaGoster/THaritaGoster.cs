/*
 * Sends the TRHarita object kept in session under "Harita" as a bitmap during OnInit; when it is
 * absent, the response has the image/bmp type and an empty body.
 */
using System;
using Borland.Delphi;
using NetOpenX;
namespace NetHaritaGoster
{
    using System;
    using Borland.Delphi;
    using System.Web.UI;

	[Borland.Delphi.TUnitNameAttribute("NetHaritaGoster")]
	public class THaritaGoster : System.Web.UI.Page
	{
		private void InitializeComponent()
		{    
		}

		protected  override void  OnInit( System.EventArgs  e )
		{
			this.InitializeComponent();
			base.OnInit(e);
			Response.ClearContent();
			Response.ContentType = "image/bmp";
			TRHarita harita = Session["Harita"] as TRHarita;
			if (harita != null)
				Response.BinaryWrite(harita.GetBitMap() as byte[]);
		}
	}
}
