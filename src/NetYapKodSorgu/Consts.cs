namespace NetYapKodSorgu
{
	/// <summary>The feature and value columns of the configuration codes' query (TEsnekStok.YapKodAl).</summary>
	public sealed class Consts
	{
		public const string OzKol = "ESNOZMAS.OZACIK";
		public const string DegerKol = "ESNOZTRA.DEGERACIK";
	}
}
