/*
 * Exposes the executing assembly through the COM interop interface so the kernel can be handed a
 * caller object; the other members pass straight to TObjectHelper with this instance.
 */
using Borland.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;
using NetsisCOMLibrary;

namespace Dorlevel.App
{
  [TUnitName("Netsis.App.Identifier")]
  public class TNetAppIdentifier : NetsisCOMLibrary.INetInterOp
  {
    public object GetObject()
    {
      return System.Reflection.Assembly.GetExecutingAssembly();
    }

    public TNetAppIdentifier()
    { }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    public object FieldAddress([In] string AName)
    {
      return
        TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
