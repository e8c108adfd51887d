/*
 * Lets the user delete one of their own entries in ENETSIPSABLON, chosen by name from a drop-down.
 * OnInit wires the Click and Load handlers and moves NetForm into the work area only when the menu
 * is visible and FormKontrol passes; otherwise neither handler runs. The list is filled by
 * SablonlariListeyeEkle with a fresh record set on the first load and again after every click of
 * the button.
 */
namespace NetSablonSil
{
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Borland.Delphi;
    using Borland.Vcl;
    using NetOpenX;
    using CommonQuery;
    using NetsisCOMLibrary;
    using System.Runtime.CompilerServices;
    using NetBaseForm;
    using NetMainForm;

	[Borland.Delphi.TUnitNameAttribute("NetSablonSil")]
	public class TNetSablonSil : NetMainForm.TNetMainForm
	{
		
		protected System.Web.UI.WebControls.Label lblMevcutSablonlar;
		
		protected System.Web.UI.WebControls.DropDownList cmbSablonlar;
		
		protected System.Web.UI.WebControls.Button btnSil;
		
		protected System.Web.UI.HtmlControls.HtmlForm NetForm;
		
		protected System.Web.UI.WebControls.Panel pnlMain;
		
		private void InitializeComponent()
		{
			this.btnSil.Click += new System.EventHandler(this.btnSil_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}//InitializeComponent 
		
		private void btnSil_Click(object sender, System.EventArgs e)
		{
			NetRS xRs = null;
			try
			{
				xRs = this.Krnl.yeniNetRS(this.Srkt);
				// The first entry is never deleted; choosing it only refreshes the list.
				if (this.cmbSablonlar.SelectedIndex != 0)
				{
					// Matches on both name and KAYITYAPANKUL, so only this user's rows with that
					// name are removed, and all of them.
					xRs.Calistir("DELETE FROM ENETSIPSABLON WHERE ADI=" + DalraRoLib.Units.DalraRoLib.Trnk(this.cmbSablonlar.SelectedItem.Text) + " " + "AND KAYITYAPANKUL=" + DalraRoLib.Units.DalraRoLib.Trnk(this.NetWebStruc.DuzKullaniciAdi));
				}//if 
				// Refills the list so the deleted name disappears.
				DalraRoLib.Units.DalraRoLib.SablonlariListeyeEkle(this.Krnl.yeniNetRS(this.Srkt), this.NetWebStruc.DuzKullaniciAdi, ref this.cmbSablonlar, false);
			}
			finally
			{
				if ((xRs != null))
				{
					xRs = null;
				}
			}//try-finally
		}//btnSil_Click 
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Filled only on the first request, so on a postback the user's selection is still
			// there when btnSil_Click reads it.
			if (! this.IsPostBack)
			{
				DalraRoLib.Units.DalraRoLib.SablonlariListeyeEkle(this.Krnl.yeniNetRS(this.Srkt), this.NetWebStruc.DuzKullaniciAdi, ref this.cmbSablonlar, false);
			}//if 
		}//Page_Load 
		
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			if (this.Menu.Visible && DalraRoLib.Units.DalraRoLib.FormKontrol(this.Application["Users"] as Hashtable, this.Session.SessionID, this.NetWebStruc.KullaniciAdi))
			{
				this.InitializeComponent();
				this.WorkAreaCell.Controls.Add(FindControl("NetForm"));
			}//if 
		}//OnInit
	}//TNetSablonSil
}//NetSablonSil
