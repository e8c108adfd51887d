/*
 * Exercises the complaint entry, complaint list, complaint summary and survey pages. Each test
 * signs in as the C001 user or the yonetici login and checks both the rendered HTML and the rows
 * left in the database. The class is disposable, so xUnit calls Dispose after every test; this
 * removes what the test saved and leaves the three seeded complaints that the summary test counts.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
  public class CrmTests : System.IDisposable
  {
    /// <summary>The complaints and answers a test saved go, so the summary counts the data's three.</summary>
    public void Dispose() => TVeri.Calistir("DELETE FROM CRMSKYSABITEK; DELETE FROM CRMSKYSABIT WHERE SIKAYET_KODU > 'SKY000000000003'; DELETE FROM CRMANKCEVAP");

    [Fact]
    public void ComplaintIsSavedWithItsCustomFieldsAndListedForItsCustomer()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      // Yüksek is offered as an option on the entry form, and the post below sends it as ONCELIK.
      Assert.Contains("<option value=\"Yüksek\">", T.Git("/NetCrm/NetSkyKayit.aspx").Govde);
      // Regex.Unescape undoes backslash escapes in the answer, so the message can be matched as
      // plain text.
      string Sayfa = Regex.Unescape(T.Gonder("/NetCrm/NetSkyKayit.aspx", "txtKonu", "Yanlış ürün", "txtAciklama", "Vida yerine somun geldi",
        "ONCELIK", "Yüksek", "ADET", "3", "btnKaydet", "Kaydet").Metin);
      // Three complaints exist before the post, so the first one saved gets the code ending in 4,
      // and it is filed under group SKY for C001.
      Assert.Contains("Şikayetiniz SKY000000000004 kodu ile kaydedilmiştir!..", Sayfa);
      Assert.Equal("C001", TVeri.Oku("SELECT CARI_KOD FROM CRMSKYSABIT WHERE SIKAYET_KODU = 'SKY000000000004' AND GRUP_KODU = 'SKY'"));
      // The list is fetched through ReportTests.Rapor with the nroSkyList control, and a complaint
      // titled Geç teslim must not appear in it.
      Sayfa = ReportTests.Rapor(T, "/NetCrm/NetCrmSkyList.aspx", "nroSkyList").Metin;
      Assert.Contains("Yanlış ürün", Sayfa);
      Assert.Contains("C001-Deniz Ticaret", Sayfa);
      Assert.Contains(">Yüksek<", Sayfa);
      Assert.Contains(">3<", Sayfa);
      Assert.DoesNotContain("Geç teslim", Sayfa);
    }

    [Fact]
    public void ComplaintWithoutACustomerIsRefused()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      T.Git("/NetCrm/NetSkyKayit.aspx");
      Assert.Contains("Şikayetin cari kodu ve grup kodu girilmelidir.", T.Gonder("/NetCrm/NetSkyKayit.aspx", "txtKonu", "Boş", "btnKaydet", "Kaydet").Metin);
      // The count stays at three, showing that the refused post inserted nothing.
      Assert.Equal(3L, TVeri.Oku("SELECT COUNT(*) FROM CRMSKYSABIT"));
    }

    [Fact]
    public void SummaryCountsOpenOverdueOpenInTimeClosedAndAll()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/NetCrm/NetSkyMrk.aspx").Metin;
      // The pattern ties the first count to its label cell. The five counts then read as: overdue
      // open 1, in-time open 1, all open 1 + 1 = 2, closed 1, and all 2 + 1 = 3.
      Assert.Matches("Günü Geçmiş Açık Şikayet</span></td><td[^>]*><span id=\"lblSkyGunGecmisAS\">1<", Sayfa);
      Assert.Contains("id=\"lblSkyGunGecmemisAS\">1<", Sayfa);
      Assert.Contains("id=\"lblSkyToplamAS\">2<", Sayfa);
      Assert.Contains("id=\"lblSkyToplamKS\">1<", Sayfa);
      Assert.Contains("id=\"lblSkyToplamS\">3<", Sayfa);
      // The summary also leaves pie values in the session, and they are read back through the test
      // session page.
      Assert.Contains("Toplam Şikayet=3", T.Git("/test/Oturum.aspx?ad=SkyPieDegerler").Govde);
    }

    [Fact]
    public void SurveyIsAnsweredOnceAndRefusedTheSecondTime()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      string Sayfa = T.Git("/NetCrm/NetAnkGiris.aspx").Metin;
      Assert.Contains("NetAnkKayit.aspx?Kod=ANK1", Sayfa);
      // Only ANK1 is offered to this user, and ANK2 must not be listed.
      Assert.DoesNotContain("ANK2", Sayfa);
      // Soru2_F is the field of the second question, which the post below sends as on.
      Assert.Contains("name=\"Soru2_F\"", T.Git("/NetCrm/NetAnkKayit.aspx?Kod=ANK1").Govde);
      Assert.Contains("Anketiniz  başarı ile kaydedilmiştir!..", Regex.Unescape(T.Gonder("/NetCrm/NetAnkKayit.aspx?Kod=ANK1",
        "Soru1", "Güzel", "Soru2_F", "on", "Soru3", "5", "btnKaydet", "Kaydet").Metin));
      // Three answer rows are stored, one per question, each filed under ANK1 and C001; the third
      // holds 5.
      Assert.Equal(3L, TVeri.Oku("SELECT COUNT(*) FROM CRMANKCEVAP WHERE ANKETKODU = 'ANK1' AND MUSTERIKODU = 'C001'"));
      Assert.Equal("5", TVeri.Oku("SELECT CEVAP FROM CRMANKCEVAP WHERE SORUNO = 3"));
      // A second visit to the same survey is refused with a message instead of the form.
      Assert.Contains("Bu Ankete Daha Önce Katılmışsınız!..", Regex.Unescape(T.Git("/NetCrm/NetAnkKayit.aspx?Kod=ANK1").Metin));
    }
  }
}
