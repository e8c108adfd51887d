/*
 * Reads the features and values defined for one stock code and lists the structure codes that
 * match a caller's SQL condition. It can also price a structure code by summing a database
 * function over that code's feature values. The constructor stores the shared recordset, the stock
 * code and the company, then at once fills the feature list and the feature-value table, so the
 * company must be given at construction. YapKodAl later reuses the same recordset and calls
 * YapKodDegerleriAl once per structure code on a second recordset. It leaves the matches both as
 * TYapKod entries and as a DataTable holding HTML. Parametreler, esnKernel and
 * AranacakOzellikSayisi must be set before YapKodAl runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

using Borland.Delphi;

#pragma warning disable
namespace EsnekStok
{
	using NetsisCOMLibrary;
	using DalraRoLib;

	/// <summary>
	/// One matched structure code as collected by YapKodAl. It is a value type, so the copy stored
	/// in an ArrayList is boxed and separate from any local variable.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[TUnitName("EsnekStok")]
	public struct TYapKod
	{
		public string YapKod;
		
		public string YapAcik;
		
		public string Degerler;
		
		/// <summary>
		/// Holds -999999 when balance display is off; YapKodAl treats any value above that as a
		/// real balance to show.
		/// </summary>
		public double Bakiye;

		/// <summary>
		/// Forces the static constructor of EsnekStok.Units.EsnekStok to run before this struct is
		/// first used.
		/// </summary>
		static TYapKod()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EsnekStok.Units.EsnekStok).TypeHandle);
		}
	}
	
	/// <summary>
	/// All query methods work on FStokKodu and the shared FRS, so one instance serves one stock
	/// code.
	/// </summary>
	[TUnitName("EsnekStok")]
	public class TEsnekStok
	{
		internal string FStokKodu;
		
		internal string FStokAdi;
		
		/// <summary>
		/// Feature names in the order they first appear in EsnekDegerleriAl's sorted query, each
		/// added once per run of equal names.
		/// </summary>
		internal ArrayList FOzellikler;
		
		/// <summary>
		/// Maps a feature name plus a zero-based counter for that feature to a value text, for
		/// example "Renk0" and "Renk1" for one feature's first two values.
		/// </summary>
		internal Hashtable FOzellikDegerleri;
		
		/// <summary>
		/// Holds boxed TYapKod entries; it is null until YapKodAl runs and is replaced on each
		/// call.
		/// </summary>
		internal ArrayList FUyanYapKodlar;
		
		internal DataTable FVK;
		
		/// <summary>
		/// The fewest result rows a structure code must produce in YapKodAl to be kept; at its
		/// default of 0 nothing is dropped.
		/// </summary>
		internal short FAranacakOzellikSayisi;
		
		/// <summary>
		/// Recordset passed in by the caller and shared by EsnekDegerleriAl and YapKodAl; each
		/// opens and closes it, so neither may run while the other has it open.
		/// </summary>
		internal NetOpenX.NetRS FRS;
		
		internal NetOpenX.Sirket FSirket;
		
		/// <summary>
		/// Used only to create the extra recordset in YapKodDegerleriAl; the constructor does not
		/// set it.
		/// </summary>
		internal NetOpenX.Kernel FKernel;
		
		/// <summary>
		/// Read by key in YapKodAl, where a null table throws NullReferenceException; a switch
		/// counts as on only when its value converts to exactly "E".
		/// </summary>
		internal Hashtable FParam;

		/// <summary>
		/// Ordinal comparison that reads null as empty, so StrKarsilastir(null, "") is 0; unequal
		/// strings give a negative or positive value.
		/// </summary>
		internal static int StrKarsilastir(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		/// <summary>
		/// Refills FOzellikler and FOzellikDegerleri from one query. Rows lacking a feature or
		/// value text are filtered out, and one fixed structure code is excluded.
		/// </summary>
		internal void EsnekDegerleriAl()
		{
			short i = 0;
			
			string SQL = "SELECT DISTINCT  ESNYAPSTSABIT.STOK_ADI, ESNOZMAS.OZACIK, ESNOZTRA.DEGERACIK FROM ESNYAPSTSABIT LEFT OUTER JOIN ESNYAPMAS ON (ESNYAPSTSABIT.STOK_KODU=ESNYAPMAS.YPLNDRSTOKKOD) ";
			// Without the ESNEKYAP/SADECE_YAPKOD company parameter, structure rows whose
			// YPLNDRSTOKKOD is null also join to this stock.
			if (!FSirket.OzelParametreVarmi("ESNEKYAP", "SADECE_YAPKOD")) {
				SQL += " OR (ESNYAPMAS.YPLNDRSTOKKOD IS NULL) ";
			}
			SQL = SQL + "LEFT OUTER JOIN ESNYAPTRA ON (ESNYAPMAS.YAPKOD=ESNYAPTRA.YAPKOD) " +
			 "LEFT OUTER JOIN ESNOZMAS ON (ESNYAPTRA.OZKOD=ESNOZMAS.OZKOD) " +
			 "LEFT OUTER JOIN ESNOZTRA ON  (ESNYAPTRA.DEGERKOD=ESNOZTRA.DEGERKOD AND ESNYAPTRA.OZKOD=ESNOZTRA.OZKOD) " +
			 "WHERE ESNYAPSTSABIT.STOK_KODU=" + DalraRoLib.Units.DalraRoLib.Trnk(this.FStokKodu) + " AND ESNYAPMAS.YAPKOD <> " + DalraRoLib.Units.DalraRoLib.Trnk("999999999999999") + " AND ESNOZMAS.OZACIK IS NOT NULL AND ESNOZTRA.DEGERACIK IS NOT NULL " + 
			 "ORDER BY ESNYAPSTSABIT.STOK_ADI, OZACIK, DEGERACIK ";
			this.FRS.Ac(SQL);
			
			this.FOzellikler = new ArrayList(  );
			
			this.FOzellikDegerleri = new Hashtable(  );
			
			i = 0;
			
			// Starts null, which compares equal only to an empty feature text, so normally the
			// first row opens a new group.
			string Ozellik = default;
			while (!this.FRS.EOF) {
				// Rows come sorted by feature, so a change of OZACIK marks a new feature: it is
				// appended to the list and the counter restarts.
				if (StrKarsilastir(Ozellik, this.FRS.FieldByName("OZACIK").AsString) != 0) {
					this.FOzellikler.Add(this.FRS.FieldByName("OZACIK").AsString);
					Ozellik = this.FRS.FieldByName("OZACIK").AsString;
					i = 0;
				}
				// The key is the feature name followed by the counter; Hashtable.Add throws
				// ArgumentException if the same key is met again.
				this.FOzellikDegerleri.Add(this.FRS.FieldByName("OZACIK").AsString + System.Convert.ToString(i), this.FRS.FieldByName("DEGERACIK").AsString);
				// Checked arithmetic throws OverflowException past 32767 values for one feature.
				i = checked((short)(i + 1));
				// Set on every row, so the last row's stock name wins; with no rows FStokAdi keeps
				// its previous value.
				this.FStokAdi = this.FRS.FieldByName("STOK_ADI").AsString;
				this.FRS.SonrakiK(  );
			}
			this.FRS.Kapat(  );
		}

		/// <summary>
		/// Returns one line listing a structure code's feature/value pairs that starts with a
		/// space, for example " Renk : Mavi; Beden : L; ". With no rows the result is a single
		/// space.
		/// </summary>
		internal string YapKodDegerleriAl(string YapKod)
		{
			// A separate recordset is needed because YapKodAl calls this while FRS is still open
			// on its own query; FKernel must be set by then.
			NetOpenX.NetRS rs = this.FKernel.yeniNetRS(this.FSirket);
			
			string Result = default;
			
			Result = " ";
			
			rs.Ac("SELECT ESNOZMAS.OZACIK, ESNOZTRA.DEGERACIK FROM ESNYAPMAS LEFT OUTER JOIN ESNYAPTRA ON (ESNYAPMAS.YAPKOD=ESNYAPTRA.YAPKOD) LEFT OUTER JOIN ESNOZMAS ON (ESNYAPTRA.OZKOD=ESNOZMAS.OZKOD) LEFT OUTER JOIN ESNOZTRA ON (ESNYAPTRA.DEGERKOD=ESNOZTRA.DEGERKOD AND ESNYAPTRA.OZKOD=ESNOZTRA.OZKOD) WHERE ESNYAPMAS.YAPKOD=" + DalraRoLib.Units.DalraRoLib.Trnk(YapKod));
			while (!rs.EOF) {
				Result = Result + rs.FieldByName("OZACIK").AsString + " : " + rs.FieldByName("DEGERACIK").AsString + "; ";
				rs.SonrakiK(  );
			}
			rs.Kapat(  );
			
			return Result;
		}
		
		public TEsnekStok(NetOpenX.NetRS RS, string StokKodu, NetOpenX.Sirket Srkt)
		{
			this.FRS = RS;
			this.FStokKodu = StokKodu;
			this.esnSirket = Srkt;
			this.EsnekDegerleriAl(  );
		}
		
		/// <summary>
		/// Sums the first column that NSP_EnsFiyatGetir returns for each ESNYAPTRA row of YapKod,
		/// using that row's Ozkod and DegerKod. Two rows returning 10 and 2.5 give 12.5, and a code
		/// with no rows gives 0. rsOzellik stays open while rsFiyat is opened and closed for each
		/// row, so the two must be different recordsets.
		/// </summary>
		public static double FiyatAl(NetOpenX.NetRS rsOzellik, NetOpenX.NetRS rsFiyat, string StokKodu, string YapKod, string CariKod, string Tarih)
		{
			double Result = default;
			
			// An unknown customer yields an empty price group, which is still passed to the
			// function.
			rsOzellik.Ac("SELECT FIYATGRUBU FROM CASABIT WHERE CARI_KOD=" + DalraRoLib.Units.DalraRoLib.Trnk(CariKod));
			
			string fiyatGrubu = default;
			if (!rsOzellik.EOF) {
				fiyatGrubu = rsOzellik.FieldByName("FIYATGRUBU").AsString;
			}
			else {
				fiyatGrubu = "";
			}
			rsOzellik.Kapat(  );
			
			// rsOzellik is reused for the feature rows only after the customer query has been
			// closed.
			rsOzellik.Ac("SELECT * FROM ESNYAPTRA WHERE YAPKOD = " + DalraRoLib.Units.DalraRoLib.Trnk(YapKod));
			
			while (!rsOzellik.EOF) {
				string SQL = default;
				
				// On MSSQL the scalar function call needs the dbo. prefix; otherwise the same call
				// is selected from dual.
				if (DalraRoLib.Units.DalraRoLib.VTTipi(  ) == NetOpenX.TVTTipi.vtMSSQL) {
					SQL = "Select dbo.NSP_EnsFiyatGetir(" + DalraRoLib.Units.DalraRoLib.Trnk(StokKodu) + "," + DalraRoLib.Units.DalraRoLib.Trnk("S") + "," + DalraRoLib.Units.DalraRoLib.Trnk(Tarih) + "," + DalraRoLib.Units.DalraRoLib.Trnk(rsOzellik.FieldByName("Ozkod").AsString) + "," + DalraRoLib.Units.DalraRoLib.Trnk(rsOzellik.FieldByName("DegerKod").AsString) + "," + DalraRoLib.Units.DalraRoLib.Trnk("1") + "," + DalraRoLib.Units.DalraRoLib.Trnk("0") + "," + DalraRoLib.Units.DalraRoLib.Trnk(fiyatGrubu) + ")";
				}
				else {
					SQL = "Select NSP_EnsFiyatGetir(" + DalraRoLib.Units.DalraRoLib.Trnk(StokKodu) + "," + DalraRoLib.Units.DalraRoLib.Trnk("S") + "," + DalraRoLib.Units.DalraRoLib.Trnk(Tarih) + "," + DalraRoLib.Units.DalraRoLib.Trnk(rsOzellik.FieldByName("Ozkod").AsString) + "," + DalraRoLib.Units.DalraRoLib.Trnk(rsOzellik.FieldByName("DegerKod").AsString) + "," + DalraRoLib.Units.DalraRoLib.Trnk("1") + "," + DalraRoLib.Units.DalraRoLib.Trnk("0") + "," + DalraRoLib.Units.DalraRoLib.Trnk(fiyatGrubu) + ") from dual";
				}
				rsFiyat.Ac(SQL);
				Result += rsFiyat.Fields(0).AsFloat;
				rsFiyat.Kapat(  );
				
				rsOzellik.SonrakiK(  );
			}
			
			return Result;
		}

		/// <summary>
		/// Rebuilds FUyanYapKodlar and FVK for the structure codes of FStokKodu whose rows satisfy
		/// Kisit, a raw SQL condition inserted verbatim in parentheses. Kisit must not be null
		/// because Trim is called on it, and a blank Kisit adds no filter. FParam, FSirket and
		/// FKernel must already be set.
		/// </summary>
		public void YapKodAl(string Kisit)
		{
			DataRow dr;
			
			TYapKod YapKodKaydi = default;
			
			string SQL = "SELECT DISTINCT ESNYAPSTSABIT.STOK_KODU, ESNYAPSTSABIT.STOK_ADI, ESNYAPMAS.YAPKOD, ESNYAPMAS.YAPACIK, ESNOZMAS.OZACIK, ESNOZTRA.DEGERACIK ";
			// With STOKBAKGOSTER set to "E", each row carries STBAKIYE: total in minus total out
			// from STOKPH for that stock and structure code.
			if (this.FParam[("STOKBAKGOSTER")] != null && StrKarsilastir(System.Convert.ToString(this.FParam[("STOKBAKGOSTER")]), "E") == 0) {
				SQL += ", (STOKPH.TOP_GIRIS_MIK-STOKPH.TOP_CIKIS_MIK) STBAKIYE ";
			}
			SQL += "FROM ESNYAPSTSABIT " +
			 "LEFT OUTER JOIN ESNYAPMAS ON (ESNYAPSTSABIT.STOK_KODU=ESNYAPMAS.YPLNDRSTOKKOD)";
			if (!FSirket.OzelParametreVarmi("ESNEKYAP", "SADECE_YAPKOD")) {
				SQL += " OR (ESNYAPMAS.YPLNDRSTOKKOD IS NULL) ";
			}
			SQL += "LEFT OUTER JOIN ESNYAPTRA ON (ESNYAPMAS.YAPKOD=ESNYAPTRA.YAPKOD) " +
			 "LEFT OUTER JOIN ESNOZMAS ON (ESNYAPTRA.OZKOD=ESNOZMAS.OZKOD) ";
			
			// STOKBAKGETIR and STOKBAKGOSTER both need the STOKPH join; this flag keeps the join
			// from being added twice when both are on.
			bool bakiyeJoinEklendi = false;
			
			if (this.FParam[("STOKBAKGETIR")] != null && StrKarsilastir(System.Convert.ToString(this.FParam[("STOKBAKGETIR")]), "E") == 0)
			{
				SQL += "LEFT OUTER JOIN STOKPH ON (ESNYAPSTSABIT.STOK_KODU=STOKPH.STOK_KODU AND ESNYAPMAS.YAPKOD=STOKPH.YAPKOD) ";
				bakiyeJoinEklendi = true;
			}
			if (this.FParam[("STOKBAKGOSTER")] != null && !bakiyeJoinEklendi && StrKarsilastir(System.Convert.ToString(this.FParam[("STOKBAKGOSTER")]), "E") == 0)
			{
				SQL += "LEFT OUTER JOIN STOKPH ON (ESNYAPSTSABIT.STOK_KODU=STOKPH.STOK_KODU AND ESNYAPMAS.YAPKOD=STOKPH.YAPKOD) ";
				bakiyeJoinEklendi = true;
			}
			
			SQL = SQL + "LEFT OUTER JOIN ESNOZTRA ON  (ESNYAPTRA.DEGERKOD=ESNOZTRA.DEGERKOD AND ESNYAPTRA.OZKOD=ESNOZTRA.OZKOD) " +
			 "WHERE ESNYAPSTSABIT.STOK_KODU=" + DalraRoLib.Units.DalraRoLib.Trnk(this.FStokKodu) + " AND ESNYAPMAS.YAPKOD <> " + DalraRoLib.Units.DalraRoLib.Trnk("999999999999999");
			// With STOKBAKGETIR set to "E", only rows whose incoming total exceeds the outgoing
			// total remain. For example, 10 in and 4 out passes, but 5 in and 5 out does not.
			if (this.FParam[("STOKBAKGETIR")] != null && bakiyeJoinEklendi && StrKarsilastir(System.Convert.ToString(this.FParam[("STOKBAKGETIR")]), "E") == 0)
			{
				SQL += " AND STOKPH.TOP_GIRIS_MIK > STOKPH.TOP_CIKIS_MIK ";
			}
			if (StrKarsilastir(Kisit.Trim(), "") != 0)
			{
				SQL = SQL + " AND (" + Kisit + ") ";
			}
			
			// Sorting by YAPKOD after STOK_ADI keeps all rows of one structure code together,
			// which the grouping loop below relies on.
			SQL += " ORDER BY ESNYAPSTSABIT.STOK_ADI, ESNYAPMAS.YAPKOD, OZACIK, DEGERACIK";
			this.FRS.Ac(SQL);
			
			this.FUyanYapKodlar = new ArrayList(  );
			
			// List index of the entry for the current structure code; -1 until the first row.
			int Indis = -1;
			
			int YapKodIslenenOzellikSayisi = 0;
			
			while (!this.FRS.EOF) {
				// A new YAPKOD closes the previous group: if that group produced fewer rows than
				// FAranacakOzellikSayisi, its entry is removed and Indis steps back. With a
				// threshold of 2, a code met on 3 rows stays and one met on 1 row is dropped.
				if (StrKarsilastir(YapKodKaydi.YapKod, this.FRS.FieldByName("YAPKOD").AsString) != 0) {
					if (StrKarsilastir(YapKodKaydi.YapKod, "") != 0 && YapKodIslenenOzellikSayisi < this.FAranacakOzellikSayisi) {
						this.FUyanYapKodlar.RemoveAt(Indis);
						Indis = checked(Indis - 1);
					}
					YapKodKaydi.YapKod = this.FRS.FieldByName("YAPKOD").AsString;
					YapKodKaydi.YapAcik = this.FRS.FieldByName("YAPACIK").AsString;
					// -999999 marks "no balance"; it is replaced only when STBAKIYE was selected,
					// and then it is read from the group's first row.
					YapKodKaydi.Bakiye = -999999;
					if (this.FParam[("STOKBAKGOSTER")] != null && StrKarsilastir(System.Convert.ToString(this.FParam[("STOKBAKGOSTER")]), "E") == 0) {
						YapKodKaydi.Bakiye = this.FRS.FieldByName("STBAKIYE").AsFloat;
					}
					// This issues one extra query per structure code.
					YapKodKaydi.Degerler = this.YapKodDegerleriAl(YapKodKaydi.YapKod);
					this.FUyanYapKodlar.Add(YapKodKaydi);
					Indis = checked(Indis + 1);
					YapKodIslenenOzellikSayisi = 0;
				}
				YapKodIslenenOzellikSayisi = checked(YapKodIslenenOzellikSayisi + 1);
				// The list holds a boxed copy, so the current record is written back on every row
				// to keep the element in step with the local.
				this.FUyanYapKodlar[Indis] = YapKodKaydi;
				this.FRS.SonrakiK(  );
			}
			this.FRS.Kapat(  );

			// The last group has no following YAPKOD change, so its threshold check is repeated
			// here. On an empty result YapKod is still null, compares equal to "", and nothing is
			// removed.
			if (StrKarsilastir(YapKodKaydi.YapKod, "") != 0 && YapKodIslenenOzellikSayisi < this.FAranacakOzellikSayisi) {
				this.FUyanYapKodlar.RemoveAt(Indis);
			}

			this.FVK = new DataTable(  );

			this.FVK.Columns.Add(" ", System.Type.GetType("System.String"));
			this.FVK.Columns.Add("Yap. Kodu", System.Type.GetType("System.String"));
			this.FVK.Columns.Add("Yap. Açıklama", System.Type.GetType("System.String"));
			this.FVK.Columns.Add("Özellikler", System.Type.GetType("System.String"));
			
			for (int i = 0; i <= this.FUyanYapKodlar.Count - 1; i++) {
				dr = this.FVK.NewRow();
				
				YapKodKaydi = (TYapKod)this.FUyanYapKodlar[i];
				
				// The first column is an HTML checkbox named with the structure code as formatted
				// by Trnk.
				dr[0] = "<center><input type=checkbox name=" + DalraRoLib.Units.DalraRoLib.Trnk(YapKodKaydi.YapKod) + " value=\"1\"></center>"; 
				dr[1] = YapKodKaydi.YapKod;
				// A real balance shows as a tooltip on the description; the -999999 marker leaves
				// the plain text.
				if (YapKodKaydi.Bakiye > -999999) {
					dr[2] = "<span title=\"Bakiye : " + YapKodKaydi.Bakiye.ToString() + "\">" + YapKodKaydi.YapAcik + "</span>";
				}
				else {
					dr[2] = YapKodKaydi.YapAcik;
				}
				dr[3] = "<span title=\"" + YapKodKaydi.Degerler + "\">" + YapKodKaydi.Degerler + "</span>";
				this.FVK.Rows.Add(dr);
			}
		}
		
		/// <summary>
		/// Null before the first YapKodAl call; entries must be unboxed as TYapKod.
		/// </summary>
		[BrowsableAttribute(false)]
		public ArrayList UyanYapKodlar
		{
			get
			{
				return this.FUyanYapKodlar;
			}
		}
		
		[BrowsableAttribute(false)]
		public DataTable VK
		{
			get
			{
				return this.FVK;
			}
		}
		
		[BrowsableAttribute(false)]
		public NetOpenX.Sirket esnSirket
		{
			// Write-only; the constructor sets it through this setter before EsnekDegerleriAl
			// needs it.
			set
			{
				this.FSirket = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public NetOpenX.Kernel esnKernel
		{
			// Write-only and not set by the constructor; YapKodAl needs it for YapKodDegerleriAl.
			set
			{
				this.FKernel = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public ArrayList Ozellikler
		{
			get
			{
				return this.FOzellikler;
			}
		}
		
		[BrowsableAttribute(false)]
		public Hashtable OzellikDegerleri
		{
			get
			{
				return this.FOzellikDegerleri;
			}
		}
		
		[BrowsableAttribute(false)]
		public string StokKodu
		{
			get
			{
				return this.FStokKodu;
			}
		}
		
		[BrowsableAttribute(false)]
		public string StokAdi
		{
			get
			{
				return this.FStokAdi;
			}
		}
		
		/// <summary>
		/// Must hold the STOKBAKGOSTER and STOKBAKGETIR switches before YapKodAl runs; the
		/// Hashtable reference itself is stored, not copied.
		/// </summary>
		[BrowsableAttribute(false)]
		public Hashtable Parametreler
		{
			get
			{
				return this.FParam;
			}
			
			set
			{
				this.FParam = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public short AranacakOzellikSayisi
		{
			get
			{
				return this.FAranacakOzellikSayisi;
			}
			
			set
			{
				this.FAranacakOzellikSayisi = value;
			}
		}
		
		/// <summary>
		/// As in TYapKod, forces EsnekStok.Units.EsnekStok's static constructor to run first.
		/// </summary>
		static TEsnekStok()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EsnekStok.Units.EsnekStok).TypeHandle);
		}
	}
	
}
