namespace NetWorkFlowForm
{
using System;
using System.Data;
using NetOpenX;

/// <summary>A grid column being set up: the column and its index.</summary>
internal struct KolonAyari
{
  public DevExpress.Web.ASPxGrid.BoundColumn Kolon;
  public short I;
}

/// <summary>The table of records being filled: the records, a recordset for module and program names,
/// the row and its next field.</summary>
internal struct TabloDoldurma
{
  public NetRS RS;
  public NetRS MdlPrgRS;
  public DataRow DR;
  public short FieldIndex;
}

/// <summary>A record being approved or rejected: the ERP's workflow object, the deletable table its
/// module and program name, and a recordset.</summary>
internal struct OnayIslemi
{
  public IsAkis FWFTObj;
  public string WFTable;
  public NetRS RS;
}

public partial class TfrmWorkFlow
{
  /// <summary>
  /// The records awaiting the user: a column each for the record number, module, program,
  /// operation, first note, state, note box, path and the approve and reject links, which come
  /// back with OnayDurum, OnayNo and the note.
  /// </summary>
  private DataTable FillDataTable(string SQL)
  {
    TabloDoldurma e = default(TabloDoldurma);
    DataTable DT = new DataTable();
    foreach (string Kolon in new string[] { "No", "Modül", "Program", "İşlem", "İlk Açıklama", "Durum", "Açıklama", "Yol", "Kaydet" })
      DT.Columns.Add(Kolon);
    colForm = 0; colModulAdi = 1; colProgramAdi = 2; colOprAck = 3; colIlkAck = 4; colDurum = 5; colAciklama = 6; colPathAck = 7; colKaydet = 8;
    e.RS = Krnl.yeniNetRS(Srkt);
    e.MdlPrgRS = Krnl.yeniNetRS(Srkt);
    for (e.RS.Ac(SQL); !e.RS.EOF; e.RS.SonrakiK())
    {
      string No = e.RS.FieldByName("ONAYNUMARASI").AsString;
      string Git = "javascript:location.href='NetWorkFlowForm.aspx?OnayNo=" + No + "&Aciklama='+encodeURIComponent(document.getElementById('Ack" + No + "').value)+'&OnayDurum=";
      e.DR = DT.NewRow();
      e.FieldIndex = 0;
      SahaEkle(ref e, "ONAYNUMARASI");
      SahaEkle(ref e, ModulAdiGetir(this, ref e, (short) e.RS.FieldByName("MODUL_NO").AsInteger), true);
      SahaEkle(ref e, ProgramAdiGetir(this, ref e, (short) e.RS.FieldByName("MODUL_NO").AsInteger, (short) e.RS.FieldByName("PROGRAM_NO").AsInteger), true);
      SahaEkle(ref e, IslemAdi(e.RS.FieldByName("DBOPTYPE").AsString), true);
      SahaEkle(ref e, "ILKACIKLAMA");
      SahaEkle(ref e, "Onay Bekliyor", true);
      SahaEkle(ref e, "<input type=\"text\" id=\"Ack" + No + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(e.RS.FieldByName("ACIKLAMA").AsString) + "\">", true);
      SahaEkle(ref e, "YOLACIKLAMA");
      SahaEkle(ref e, "<a href=\"" + Git + "O'\">Onayla</a> <a href=\"" + Git + "R'\">Reddet</a>", true);
      DT.Rows.Add(e.DR);
    }
    e.RS.Kapat();
    return DT;
  }

  /// <summary>
  /// Approves (OnayDurum O) or rejects (R) record OnayNo with its note. A rejected record of a
  /// table whose records may be deleted leaves the workflow, and its record is deleted.
  /// </summary>
  private void WorkFlowProcess()
  {
    OnayIslemi e = default(OnayIslemi);
    e.RS = Krnl.yeniNetRS(Srkt);
    e.FWFTObj = Krnl.yeniIsAkis(Srkt);
    e.FWFTObj.Oku(Borland.Vcl.Units.SysUtils.StrToInt(Request["OnayNo"]));
    if (System.String.CompareOrdinal(Request["OnayDurum"], "O") == 0)
    {
      e.FWFTObj.Onayla(Request["Aciklama"]);
    }
    else
    {
      e.FWFTObj.Reddet(Request["Aciklama"]);
      IsAkisindanSil(this, ref e);
    }
  }
}
}

namespace NetWorkFlowForm.Units
{
	public sealed class NetWorkFlowForm
	{
		/// <summary>The module and program codes whose rejected records are deleted: orders (1, 7) and
		/// general records (0, 0).</summary>
		public static string[] DeletableTables = { "17", "00" };

		public static void InitializeUnit()
		{
		}

		static NetWorkFlowForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetBaseForm.Units.NetBaseForm).TypeHandle);
			NetWorkFlowForm.InitializeUnit();
		}
	}
}
