/*
 * Checks the job pane, the job display page and the workflow approval page. Tests sign in as the
 * C001 user or the yonetici login. Changes to NETSIS.NETSISJOB rows happen only inside try blocks
 * whose finally puts the rows back. Goster posts the display page the same hidden fields that the
 * pane's form carries.
 */
using System.Web;
using Xunit;

namespace Tests
{
  public class JobTests
  {
    [Fact]
    public void PaneShowsTheJobsTheUserMaySeeInTheirFrames()
    {
      string Sayfa = TTarayici.GirisYap("ali", "1234").Git("/job/NetJobYonetimForm.aspx").Metin;
      Assert.Contains("Cariler", Sayfa);
      Assert.Contains("Duyuru", Sayfa);
      // The jobs titled Yönetici İşi and Eski İş must not reach this user's pane.
      Assert.DoesNotContain("Yönetici İşi", Sayfa);
      Assert.DoesNotContain("Eski İş", Sayfa);
      Assert.Contains("name=\"JobAppearType\" value=\"1\"", Sayfa);
      // Periodic jobs come first; the period is in milliseconds.
      Assert.Contains("onLoad=\"Goster('NetJob2',300000);AcilistaGoster('NetJob1');\"", Sayfa);
    }

    [Fact]
    public void PaneFoldsAwayWithoutJobs()
    {
      // With KISITTIP set to 1 on jobs 1 and 2, this user has no jobs to see, so the pane shrinks
      // its frame columns to zero width.
      TVeri.Calistir("UPDATE NETSIS.NETSISJOB SET KISITTIP = 1 WHERE RECID IN (1, 2)");
      try
      {
        Assert.Contains("parent.MainFrameset.cols=\"*, 0, 0\"", TTarayici.GirisYap("ali", "1234").Git("/job/NetJobYonetimForm.aspx").Govde);
      }
      finally
      {
        // Each job gets back the KISITTIP it held before: 0 for job 1 and 2 for job 2.
        TVeri.Calistir("UPDATE NETSIS.NETSISJOB SET KISITTIP = 0 WHERE RECID = 1; UPDATE NETSIS.NETSISJOB SET KISITTIP = 2 WHERE RECID = 2");
      }
    }

    /// <summary>Posts a job's hidden fields to the display page, as the pane's form does.</summary>
    private static string Goster(TTarayici T, int Id, int Tip, string Script, int EnAz) =>
      T.Git("/job/NetJobGosterimForm.aspx", "JobId=" + Id + "&JobAppearType=0&JobType=" + Tip + "&JobScript=" + HttpUtility.UrlEncode(Script) + "&JobRecCount=" + EnAz).Metin;

    [Fact]
    public void QueryJobIsATableUnlessTooFewRowsCameBackAndScriptJobShowsItsMessage()
    {
      TTarayici T = TTarayici.GirisYap("ali", "1234");
      const string Sorgu = "SELECT CARI_KOD, CARI_ISIM FROM CASABIT WHERE CARI_KOD IN ('C001', 'C002')";
      // Type 7 runs the query. With a minimum of 2 and two customers found, a table appears whose
      // header row holds the column names; the next check shows that a minimum of 3 gives no
      // table.
      string Sayfa = Goster(T, 1, 7, Sorgu, 2);
      Assert.Contains("<td align=center>CARI_ISIM</td>", Sayfa);
      Assert.Contains("<td>Kara Gıda</td>", Sayfa);
      Assert.DoesNotContain("<table", Goster(T, 1, 7, Sorgu, 3));
      // Type 6 runs a script, and the Mesaj value it sets becomes the page's text.
      Assert.StartsWith("Yeni kampanya", Goster(T, 2, 6, "Mesaj = \"Yeni kampanya\"", 0));
      // The job's query is its row's: its key alone shows it, and its text is shown as text.
      Assert.Contains("<td>Kara Gıda</td>", T.Git("/job/NetJobGosterimForm.aspx", "JobId=1").Metin);
      // Job 4's result contains an ampersand, which must appear in the raw body as &amp;.
      Assert.Contains("<td>Un &amp; Şeker</td>", T.Git("/job/NetJobGosterimForm.aspx", "JobId=4").Govde);
    }

    [Fact]
    public void WorkflowRecordsAreApprovedOrRejectedAndARejectedOrderIsDeleted()
    {
      TTarayici T = TTarayici.GirisYap("yonetici", "abc");
      string Sayfa = T.Git("/WorkFlow/NetWorkFlowForm.aspx").Metin;
      Assert.Contains("Alış Siparişi", Sayfa);
      Assert.Contains("Alış siparişi A0002", Sayfa);
      Assert.Contains("Kayıt Düzeltme", Sayfa);
      // Record 2 is approved with O and a note. Record 1 is then rejected with R and the note
      // Pahalı, URL-encoded in UTF-8.
      T.Git("/WorkFlow/NetWorkFlowForm.aspx?OnayNo=2&Aciklama=Tamam&OnayDurum=O");
      Sayfa = T.Git("/WorkFlow/NetWorkFlowForm.aspx?OnayNo=1&Aciklama=Pahal%C4%B1&OnayDurum=R").Metin;
      Assert.DoesNotContain("A0001", Sayfa);
      Assert.DoesNotContain("A0002", Sayfa);
      Assert.Equal("O", TVeri.Oku("SELECT DURUM FROM NETSIS.ISAKIS WHERE ONAYNUMARASI = 2 AND ACIKLAMA = 'Tamam'"));
      // The rejected record leaves the workflow table, and its order A0001 goes with its header
      // and lines, while A0002 keeps its lines.
      Assert.Null(TVeri.Oku("SELECT 1 FROM NETSIS.ISAKIS WHERE ONAYNUMARASI = 1"));
      Assert.Null(TVeri.Oku("SELECT 1 FROM SIPAMAS WHERE FATIRS_NO = 'A0001'"));
      Assert.Null(TVeri.Oku("SELECT 1 FROM SIPATRA WHERE FISNO = 'A0001'"));
      Assert.NotNull(TVeri.Oku("SELECT 1 FROM SIPATRA WHERE FISNO = 'A0002'"));
    }
  }
}
