namespace Netsis.Siparis
{
	using System;
	using System.Collections;

	/// <summary>A line of an order template: its stock and configuration.</summary>
	[Serializable]
	public class TNetSipKalem
	{
		public string StokKod;
		public string YapKod;
	}

	/// <summary>
	/// The lines of an order kept by name (ENETSIPSABLON) or as the user's basket (ENETSEPET).
	/// </summary>
	[Serializable]
	public class TNetSipSablon
	{
		private readonly ArrayList Kalemler = new ArrayList();

		public int KalemSayisi
		{
			get { return Kalemler.Count; }
		}

		public TNetSipKalem KalemAl(int Index)
		{
			return (TNetSipKalem) Kalemler[Index];
		}

		public void KalemEkle(string StokKod, string YapKod)
		{
			TNetSipKalem Kalem = new TNetSipKalem();
			Kalem.StokKod = StokKod;
			Kalem.YapKod = YapKod;
			Kalemler.Add(Kalem);
		}
	}
}

namespace Netsis.Siparis.Units
{
	public sealed class Sablon
	{
		public static void InitializeUnit()
		{
		}

		static Sablon()
		{
			Sablon.InitializeUnit();
		}
	}
}
