/*
 * Renders a stored job's output as an HTML fragment written directly to the response. Page_Load
 * passes the query-string values to MesajOlustur, which reloads the job's type and script by
 * RECID. As a result, only JobId and JobRecCount from the request affect the result. Type 6 runs
 * the script in the Netsis script engine and returns its Mesaj variable. Type 7 runs the text as a
 * query and builds an HTML table from the rows, and any other type writes an empty string.
 */
using System;

using System.Drawing;

using System.Web;


using System.Data.SqlClient;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;


using NetsisCOMLibrary;

using NetOpenX;

using DalraRoLib;


using System.Net.Mail;


using Bitmap = System.Drawing.Bitmap;



namespace NetJobGosterimForm
{
    [Borland.Delphi.TUnitNameAttribute("NetJobGosterimForm")]
    public class TNetJobGosterim : NetBaseForm.TNetBaseForm
    {
        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Page_Load(System.Object sender, System.EventArgs e)
        {
            // A missing parameter converts to 0 through Convert.ToInt32 of a null string; a
            // non-numeric value throws a FormatException.
            MesajOlustur(Convert.ToInt32(Request["JobId"]), Convert.ToInt32(Request["JobAppearType"]), Request["JobScript"], Convert.ToInt32(Request["JobType"]), Convert.ToInt32(Request["JobRecCount"]));
        }

        #region Methodlar

        internal void MesajOlustur(int Id, int AppearType, string Script, int JobType, int RecCount)
        {
            string Mesaj = "";
            NetsisCOMLibrary.ICoreScript ScriptControl = default(NetsisCOMLibrary.ICoreScript);

            int KayitSayisi;
            int i;
            NetOpenX.NetRS rsScript = default(NetOpenX.NetRS);
            try
            {
                rsScript = Krnl.yeniNetRS(Srkt);
                // The job's type and its script or query are its row's, not the request's.
                rsScript.Ac("SELECT OBJECTTYPE, OBJECTSQL FROM NETSIS." + (DalraRoLib.Units.DalraRoLib.VTTipi() == TVTTipi.vtMSSQL ? "." : "") + "NETSISJOB WHERE RECID = @p0", Id);
                // If no job row exists, the type is 0 and the script is empty, so no case matches
                // and an empty string is written.
                JobType = rsScript.EOF ? 0 : rsScript.FieldByName("OBJECTTYPE").AsInteger;
                Script = rsScript.EOF ? "" : rsScript.FieldByName("OBJECTSQL").AsString;

                switch (JobType)
                {
                    case 6:
                        ScriptControl = (Application["NetsisCore"] as NetsisCOMLibrary.ICore).NetLibScript();
                        ScriptControl.AllowUI = false;
                        ScriptControl.AddObject("Krnl", Krnl, false);
                        ScriptControl.AddObject("Srkt", Srkt, false);
                        ScriptControl.AddObject("RS", rsScript, false);
                        // Setting Mesaj to an empty string first means Eval returns empty if the
                        // job script never assigns it. The line break keeps that assignment as a
                        // separate statement.
                        ScriptControl.ExecuteStatement("Mesaj=\"\"" + "\r\n" + Script);
                        Mesaj = Convert.ToString(ScriptControl.Eval("Mesaj"));
                        break;

                    case 7:
                        KayitSayisi = 0;
                        // The record set is reopened with the job's query, which replaces the job
                        // row; the script text has already been copied to Script.
                        rsScript.Ac(Script);

                        Mesaj = "<table border=1 border=color=navy width=100% cellspacing=0 cellpadding=0><tr bgcolor=steelblue>";

                        for (i = 0; i <= rsScript.FieldCount - 1; i++)
                        {
                            Mesaj = Mesaj + "<td align=center>" + HttpUtility.HtmlEncode(rsScript.Fields(i).FieldName) + "</td>";
                        }

                        Mesaj = Mesaj + "</tr>";

                        while (!(rsScript.EOF))
                        {
                            KayitSayisi = KayitSayisi + 1;
                            Mesaj = Mesaj + "<tr>";

                            for (i = 0; i <= rsScript.FieldCount - 1; i++)
                            {
                                // Null or empty values are written as &nbsp;, so the cell still
                                // renders with its border.
                                if (!string.IsNullOrEmpty(rsScript.Fields(i).AsString))
                                    Mesaj = Mesaj + "<td>" + HttpUtility.HtmlEncode(rsScript.Fields(i).AsString) + "</td>";
                                else
                                    Mesaj = Mesaj + "<td>" + "&nbsp;" + "</td>";
                            }

                            Mesaj = Mesaj + "</tr>";
                            rsScript.SonrakiK();
                        }

                        Mesaj = Mesaj + "</table>";

                        rsScript.Kapat();

                        // A nonzero RecCount acts as a minimum row count: with RecCount 5 and 3
                        // rows, nothing is written. RecCount 0 always shows the table.
                        if (RecCount != 0 && RecCount > KayitSayisi)
                        {
                            Mesaj = "";
                        }
                        break;
                }
                Response.Write(Mesaj);
            }
            finally
            {
                // Closes the record set on every path, including when the script or the query
                // throws.
                if (rsScript != null)
                {
                    rsScript.Kapat();
                    rsScript = null;
                }
                if (ScriptControl != null)
                    ScriptControl = null;
            }
        }

        #endregion
    }
}
