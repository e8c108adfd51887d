/*
 * Writes, one line per entry, the session value named by the "ad" query parameter. A SortedList
 * gives key=value lines, and any other value is treated as an ArrayList. In that list a bar graph
 * item prints its key and semicolon-joined values.
 */
using System;
using System.Collections;
using System.Web.UI;

namespace Tests
{
  /// <summary>test/Oturum.aspx?ad=..: the figures a chart page left in the session, a line each.</summary>
  public class TTestOturum : Page
  {
    protected override void OnLoad(EventArgs e)
    {
      object Deger = Session[Request["ad"]];
      if (Deger is SortedList)
        foreach (DictionaryEntry d in (SortedList) Deger)
          Response.Write(d.Key + "=" + d.Value + "\n");
      else
        foreach (object d in (ArrayList) Deger)
          Response.Write(d is DalraRoLib.TMultipleBarGraph ? ((DalraRoLib.TMultipleBarGraph) d).Key + "=" +
            string.Join(";", ((DalraRoLib.TMultipleBarGraph) d).Values) + "\n" : d + "\n");
    }
  }
}
