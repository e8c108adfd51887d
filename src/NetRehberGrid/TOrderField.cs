namespace NetRehberGrid
{
	/// <summary>The column the lookup grid is sorted by, kept in view state.</summary>
	[System.Serializable]
	[Borland.Delphi.TUnitNameAttribute("NetRehberGrid")]
	public struct TOrderField
	{
		public string Name;
		public int Index;
		public DevExpress.Web.ASPxDataControls.SortingOrder SortType;
	}
}
