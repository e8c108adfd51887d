/*
 * Drives the portal pages of a signed-in user: where the entry page leads, where portlets are
 * placed, and what the chart, project and report portlets answer. Several tests change the portal
 * tables through TVeri.Calistir and undo the change in finally. This keeps the fixture portlets as
 * the other tests expect them.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace Tests
{
  public class PortalTests
  {
    [Fact]
    public void EntryLeadsToThePortalWhenItIsSetUpElseToTheHomePage()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      Assert.EndsWith("Portal/PortalMain.htm", T.Git("/Portal/untPortalMain.aspx").Yer);
      // Swaps the table for an empty one with the same columns, so the user has no portlets; the
      // finally block restores the original.
      TVeri.Calistir("ALTER TABLE ENETPORTLET RENAME TO ENETPORTLET_; CREATE TABLE ENETPORTLET (LIKE ENETPORTLET_)");
      try
      {
        // With no portlet rows the entry page goes to NetGirisForm instead.
        Assert.EndsWith("giris/NetGirisForm.aspx", T.Git("/Portal/untPortalMain.aspx").Yer);
      }
      finally
      {
        TVeri.Calistir("DROP TABLE ENETPORTLET; ALTER TABLE ENETPORTLET_ RENAME TO ENETPORTLET");
      }
    }

    [Fact]
    public void UsersPortletsAreFramedAtTheirPlacesAndAMovedOneStaysMoved()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/Portal/untPortalYonetim.aspx").Metin;
      // The two fixture portlets of this user, each written as its frame's style.
      Assert.Contains("Width: 300;Height: 200;Left: 10;Top: 20", Sayfa);
      Assert.Contains("Width: 250;Height: 150;Left: 320;Top: 20", Sayfa);
      Assert.Contains("Siparişler", Sayfa);
      Assert.Contains("Duyuru", Sayfa);
      Assert.Contains("onLoad=\"PortalYukle();\"", Sayfa);
      Assert.Contains("<b>Hoş geldiniz</b>", T.Git("/Portal/untPortalGosterVeKaydet.aspx", "PortletID=1").Metin);
      try
      {
        // PortletID=-1 together with a position and a size saves them for row IncKeyNo=2, rather
        // than showing a portlet.
        T.Git("/Portal/untPortalGosterVeKaydet.aspx", "PortletID=-1&PortletLeft=40&PortletTop=300&PortletWidth=260&PortletHeight=160&IncKeyNo=2");
        Assert.Contains("Width: 260;Height: 160;Left: 40;Top: 300", T.Git("/Portal/untPortalYonetim.aspx").Metin);
      }
      finally
      {
        // Puts row 2 back to the values checked above, so reruns see the same layout.
        TVeri.Calistir("UPDATE ENETPORTLETTRA SET P_LEFT = 320, P_TOP = 20, P_WIDTH = 250, P_HEIGHT = 150 WHERE INCKEYNO = 2");
      }
      // A user without portlets gets the empty-list message.
      Assert.Contains("Kayıtlı Herhangi Bir Portlet Bilgisi Bulunamadı", TTarayici.GirisYap("yonetici", "abc").Git("/Portal/untPortalYonetim.aspx").Metin);
    }

    [Fact]
    public void ChartPortletAnswersWithAnImageOfItsSqlsValue()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // The management page is opened before the portlet is asked for by its number.
      T.Git("/Portal/untPortalYonetim.aspx");
      // The answer is image bytes, and its 300 by 200 size matches the first portlet's Width and
      // Height in the test above.
      var Resim = new Bitmap(new MemoryStream(T.Git("/Portal/untPortalGosterVeKaydet.aspx", "PortletID=0").Veri));
      Assert.Equal(300, Resim.Width);
      Assert.Equal(200, Resim.Height);
    }

    [Fact]
    public void ProjectPortletFiguresTheReportsIncomingAndOutgoingRows()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/Portlet/FrmPortProje.aspx").Metin;
      Assert.Contains("<option selected=\"selected\" value=\"R1\">", Sayfa);
      Assert.DoesNotContain("R2", Sayfa);
      Assert.Contains("NetGrafik.aspx?VK=FirmaDovTutPieDegerlerOut", Sayfa);
      // Oturum.aspx lists session values as "name=value" lines, and these figures are drawn from
      // the report's rows.
      Assert.Contains("Malzeme=1000\n", T.Git("/test/Oturum.aspx?ad=TutarPieDegerler").Govde);
      Assert.Contains("İşçilik=4\n", T.Git("/test/Oturum.aspx?ad=MiktarPieDegerlerOut").Govde);
    }

    [Fact]
    public void NrpPortletRunsItsReportInThePortletsFrame()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // Adds a report portlet and gives it to this user; the finally block deletes both rows.
      TVeri.Calistir("INSERT INTO ENETPORTLET VALUES ('P-NRP', 'Sipariş Satırları', 'N', 'satis.nrp', NULL, 0, NULL); " +
        "INSERT INTO ENETPORTLETTRA (KULLANICIADI, PORTLETGUID) VALUES ('ALI', 'P-NRP')");
      try
      {
        T.Git("/Portal/untPortalYonetim.aspx");
        string Adres = T.Git("/Portal/untPortalGosterVeKaydet.aspx", "PortletID=2").Yer;
        Assert.EndsWith("rapor/NetNRPRapor.aspx?FromPortal=True&ad=satis.nrp", Adres);
        // Cuts the address down to its path from "/rapor/". The page then starts its own report
        // with a postback whose argument is True.
        Assert.Contains("__doPostBack('nroNRP$btnRapor','True')", T.Git(Adres.Substring(Adres.IndexOf("/rapor/"))).Govde);
        string Sayfa = T.Gonder("/rapor/NetNRPRapor.aspx?FromPortal=True&ad=satis.nrp", "__EVENTTARGET", "nroNRP$btnRapor", "__EVENTARGUMENT", "True").Govde;
        Assert.Contains("ReportForm.action='NetRapor.aspx';ReportForm.submit()", Sayfa);
        // From the portal the report stays in the portlet's frame.
        Assert.DoesNotContain("target=\\\"_blank\\\"", Sayfa);
      }
      finally
      {
        TVeri.Calistir("DELETE FROM ENETPORTLETTRA WHERE PORTLETGUID = 'P-NRP'; DELETE FROM ENETPORTLET WHERE PORTLETGUID = 'P-NRP'");
      }
    }
  }
}
