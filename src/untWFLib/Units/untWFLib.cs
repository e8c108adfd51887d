namespace untWFLib.Units
{
	/// <summary>The ERP's workflow records (NETSIS.ISAKIS) that wait for a user's approval.</summary>
	public static class untWFLib
	{
		/// <summary>The query of the records user KullaniciNo must approve, or of their count.</summary>
		public static string WFSQL(int KullaniciNo, bool Sayi)
		{
			return "SELECT " + (Sayi ? "COUNT(*)" : "*") + " FROM NETSIS.ISAKIS WHERE ONAYLAYAN = " + KullaniciNo +
				" AND DURUM = 'B'" + (Sayi ? "" : " ORDER BY MODUL_NO, PROGRAM_NO, ONAYNUMARASI");
		}
	}
}
