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
			TRHarita _Harita = Session["Harita"] as TRHarita;
			if (_Harita != null)
				Response.BinaryWrite(((ITRHarita)_Harita).GetBitMap() as byte[]);
		}
	}
}
