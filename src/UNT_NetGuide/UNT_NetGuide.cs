namespace UNT_NetGuide
{
	using System;
	using System.Collections;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>A column of a lookup: its field, caption, type and decimals.</summary>
	[Serializable]
	public class TNetGuideCol
	{
		public string FieldName { get; set; } = "";
		public string Caption { get; set; } = "";
		public System.Data.DbType FieldType { get; set; } = System.Data.DbType.String;
		public short Decimal { get; set; }
	}

	[Serializable]
	public class TNetCollection : CollectionBase
	{
		public int Add(TNetGuideCol Col)
		{
			return List.Add(Col);
		}

		public TNetGuideCol this[int Index]
		{
			get { return (TNetGuideCol) List[Index]; }
		}
	}

	/// <summary>
	/// A lookup button. It keeps the columns, the query (SELECT of the columns, then SQL_From) and
	/// the caption in the session, and opens the lookup grid (NetRehberGrid.aspx) as a dialog with
	/// their key; the first column is the key, which goes into the TargetControl text box when a
	/// row is chosen.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	public class TNetGuide : WebControl
	{
		public TNetGuide() : base(HtmlTextWriterTag.Input)
		{
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TNetCollection Columns { get; } = new TNetCollection();
		public string SQL_From { get; set; } = "";
		public string FormCaption { get; set; } = "";
		public int InfoColIndex { get; set; }
		public string TargetControl { get; set; } = "";

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			string Alanlar = "";
			foreach (TNetGuideCol Col in Columns)
				Alanlar = Alanlar + (Alanlar == "" ? "" : ", ") + Col.FieldName;
			Hashtable Values = new Hashtable();
			Values["Columns"] = Columns;
			Values["SQL"] = "SELECT " + Alanlar + " " + SQL_From;
			Values["InfoColIndex"] = InfoColIndex;
			Values["DataKeyFld"] = Columns[0].FieldName;
			Values["FormCap"] = FormCaption;
			string Anahtar = DalraRoLib.Units.DalraRoLib.SaveObjectToViewState(Values);
			Page.Session["Rehber" + Anahtar] = Values;
			string Script = "var R=window.showModalDialog('../siparis/NetRehberGrid.aspx','" +
				Anahtar + "','dialogWidth:600px;dialogHeight:450px');";
			Control Hedef = TargetControl == "" ? null : NamingContainer.FindControl(TargetControl);
			if (Hedef != null)
				Script = Script + "if(R!=null){var T=document.getElementById('" + Hedef.ClientID + "');T.value=R[0];if(T.onchange)T.onchange();}";
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, "...");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Script);
			base.AddAttributesToRender(writer);
		}
	}
}

namespace UNT_NetGuide.Units
{
	public sealed class UNT_NetGuide
	{
		public static void InitializeUnit()
		{
		}

		static UNT_NetGuide()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRoLib.Units.DalraRoLib).TypeHandle);
			UNT_NetGuide.InitializeUnit();
		}
	}
}
