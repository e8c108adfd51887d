/*
 * Defines three report row classes derived from TRaporVK, each a plain set of fields behind
 * get/set properties. The first has an order number, a customer name, two dates and six
 * quantity/amount figures. The second has only the stock code and name with the same six figures,
 * and the third has text fields, one due date and one amount. No member computes anything, so
 * remaining figures are never checked against ordered minus delivered. Each static constructor
 * forces RaporKolonlar.Units.RaporKolonlar's static constructor to run before the class is first
 * used.
 */
using System;
using System.ComponentModel;

using Borland.Delphi;

#pragma warning disable
namespace RaporKolonlar
{
	using NetsisCOMLibrary;

	/// <summary>
	/// Getters copy the field into a local and return it with no side effects, and setters store
	/// the value without validation.
	/// </summary>
	[TUnitName("RaporKolonlar")]
	[Serializable]
	public class TSiparisDetayliKolonlar : TRaporVK
	{
	    internal string FSipNo;
		
		/// <summary>
		/// Both dates read as DateTime.MinValue until assigned.
		/// </summary>
		internal DateTime FTarih;
		
		internal DateTime FTeslimTarih;
		
		internal string FCariIsim;
		
		internal string FStokKodu;
		
		internal string FStokAdi;
		
		/// <summary>
		/// Ordered, delivered and remaining values are separate fields with no link kept between
		/// them; setting TeslimMiktar, for example, leaves KalanMiktar unchanged.
		/// </summary>
		internal double FMiktar;
		
		internal double FTutar;
		
		internal double FTeslimMiktar;
		
		internal double FTeslimTutar;
		
		internal double FKalanMiktar;
		
		internal double FKalanTutar;

		/// <summary>
		/// Backed by FSipNo, whose name differs from the property's.
		/// </summary>
		[BrowsableAttribute(false)]
		public string SiparisNumarasi
		{
			get
			{
				string Result = this.FSipNo;
				return Result;
			}
			
			set
			{
				this.FSipNo = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public DateTime SiparisTarih
		{
			get
			{
				DateTime Result = this.FTarih;
				return Result;
			}
			
			set
			{
				this.FTarih = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public DateTime TeslimTarih
		{
			get
			{
				DateTime Result = this.FTeslimTarih;
				return Result;
			}
			
			set
			{
				this.FTeslimTarih = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string CariIsim
		{
			get
			{
				string Result = this.FCariIsim;
				return Result;
			}
			
			set
			{
				this.FCariIsim = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string StokKodu
		{
			get
			{
				string Result = this.FStokKodu;
				return Result;
			}
			
			set
			{
				this.FStokKodu = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string StokAdi
		{
			get
			{
				string Result = this.FStokAdi;
				return Result;
			}
			
			set
			{
				this.FStokAdi = value;
			}
		}
		
		/// <summary>
		/// SiparisMiktar and SiparisTutari are backed by FMiktar and FTutar, names that differ from
		/// the properties'.
		/// </summary>
		[BrowsableAttribute(false)]
		public double SiparisMiktar
		{
			get
			{
				double Result = this.FMiktar;
				return Result;
			}
			
			set
			{
				this.FMiktar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double SiparisTutari
		{
			get
			{
				double Result = this.FTutar;
				return Result;
			}
			
			set
			{
				this.FTutar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double TeslimMiktar
		{
			get
			{
				double Result = this.FTeslimMiktar;
				return Result;
			}
			
			set
			{
				this.FTeslimMiktar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double TeslimTutari
		{
			get
			{
				double Result = this.FTeslimTutar;
				return Result;
			}
			
			set
			{
				this.FTeslimTutar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double KalanMiktar
		{
			get
			{
				double Result = this.FKalanMiktar;
				return Result;
			}
			
			set
			{
				this.FKalanMiktar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double KalanTutar
		{
			get
			{
				double Result = this.FKalanTutar;
				return Result;
			}
			
			set
			{
				this.FKalanTutar = value;
			}
		}

		/// <summary>
		/// Runs RaporKolonlar.Units.RaporKolonlar's static constructor before this class is first
		/// used.
		/// </summary>
		static TSiparisDetayliKolonlar()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RaporKolonlar.Units.RaporKolonlar).TypeHandle);
		}
	}
	
	/// <summary>
	/// Carries the same six figures as TSiparisDetayliKolonlar but no order number, dates or
	/// customer. The two share no base beyond TRaporVK, so a change to the figures in one must be
	/// repeated by hand in the other.
	/// </summary>
	[TUnitName("RaporKolonlar")]
	[Serializable]
	public class TSiparisIcmalKolonlar : TRaporVK
	{
		internal string FStokKodu;
		
		internal string FStokAdi;
		
		internal double FMiktar;
		
		internal double FTutar;
		
		internal double FTeslimMiktar;
		
		internal double FTeslimTutar;
		
		internal double FKalanMiktar;
		
		internal double FKalanTutar;

		[BrowsableAttribute(false)]
		public string StokKodu
		{
			get
			{
				string Result = this.FStokKodu;
				return Result;
			}
			
			set
			{
				this.FStokKodu = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string StokAdi
		{
			get
			{
				string Result = this.FStokAdi;
				return Result;
			}
			
			set
			{
				this.FStokAdi = value;
			}
		}
		
		/// <summary>
		/// Backed by FMiktar, as in the detailed row.
		/// </summary>
		[BrowsableAttribute(false)]
		public double SiparisMiktar
		{
			get
			{
				double Result = this.FMiktar;
				return Result;
			}
			
			set
			{
				this.FMiktar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double SiparisTutari
		{
			get
			{
				double Result = this.FTutar;
				return Result;
			}
			
			set
			{
				this.FTutar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double TeslimMiktar
		{
			get
			{
				double Result = this.FTeslimMiktar;
				return Result;
			}
			
			set
			{
				this.FTeslimMiktar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double TeslimTutari
		{
			get
			{
				double Result = this.FTeslimTutar;
				return Result;
			}
			
			set
			{
				this.FTeslimTutar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double KalanMiktar
		{
			get
			{
				double Result = this.FKalanMiktar;
				return Result;
			}
			
			set
			{
				this.FKalanMiktar = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double KalanTutar
		{
			get
			{
				double Result = this.FKalanTutar;
				return Result;
			}
			
			set
			{
				this.FKalanTutar = value;
			}
		}

		/// <summary>
		/// Same static initialisation as the other row classes in this file.
		/// </summary>
		static TSiparisIcmalKolonlar()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RaporKolonlar.Units.RaporKolonlar).TypeHandle);
		}
	}

	/// <summary>
	/// Verilen and Durumu are free strings; no set of allowed values is enforced here.
	/// </summary>
	[TUnitName("RaporKolonlar")]
	[Serializable]
	public class TCekSenetKolonlar : TRaporVK
	{
		internal string FCariAciklama;
		
		internal string FNumara;
		
		internal string FVerenAdi;
		
		internal string FAsilBorclu;
		
		/// <summary>
		/// Reads as DateTime.MinValue until assigned.
		/// </summary>
		internal DateTime FVadeTarihi;
		
		internal string FVerilen;
		
		internal string FDurumu;
		
		internal string FYeri;
		
		/// <summary>
		/// The only numeric field, 0 until assigned.
		/// </summary>
		internal double FTutar;

		[BrowsableAttribute(false)]
		public string CariAciklama
		{
			get
			{
				string Result = this.FCariAciklama;
				return Result;
			}
			
			set
			{
				this.FCariAciklama = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string Numara
		{
			get
			{
				string Result = this.FNumara;
				return Result;
			}
			
			set
			{
				this.FNumara = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string VerenAdi
		{
			get
			{
				string Result = this.FVerenAdi;
				return Result;
			}
			
			set
			{
				this.FVerenAdi = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string AsilBorclu
		{
			get
			{
				string Result = this.FAsilBorclu;
				return Result;
			}
			
			set
			{
				this.FAsilBorclu = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public DateTime VadeTarihi
		{
			get
			{
				DateTime Result = this.FVadeTarihi;
				return Result;
			}
			
			set
			{
				this.FVadeTarihi = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string Verilen
		{
			get
			{
				string Result = this.FVerilen;
				return Result;
			}
			
			set
			{
				this.FVerilen = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string Durumu
		{
			get
			{
				string Result = this.FDurumu;
				return Result;
			}
			
			set
			{
				this.FDurumu = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public string Yeri
		{
			get
			{
				string Result = this.FYeri;
				return Result;
			}
			
			set
			{
				this.FYeri = value;
			}
		}
		
		[BrowsableAttribute(false)]
		public double Tutar
		{
			get
			{
				double Result = this.FTutar;
				return Result;
			}
			
			set
			{
				this.FTutar = value;
			}
		}

		/// <summary>
		/// Same static initialisation as the other row classes in this file.
		/// </summary>
		static TCekSenetKolonlar()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RaporKolonlar.Units.RaporKolonlar).TypeHandle);
		}
	}
	
}
