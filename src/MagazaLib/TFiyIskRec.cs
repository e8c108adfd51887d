/*
 * Bundles Fiyat and Isk1 to Isk3 as doubles in one struct whose layout the runtime picks.
 */
namespace MagazaLib
{
	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
	[global::Borland.Delphi.TUnitNameAttribute("MagazaLib")]
	public struct TFiyIskRec
	{
		public double Fiyat;
		public double Isk1;
		public double Isk2;
		public double Isk3;
	}
}
