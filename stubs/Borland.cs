// Stand-in for the Delphi for .NET runtime (Borland.Delphi, Borland.Vcl): only the members this
// project calls, with the behaviour its callers expect.
using System;
using System.Reflection;

namespace Borland.Delphi
{
  /// <summary>Names the Delphi unit a class or struct was compiled from.</summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
  public sealed class TUnitNameAttribute : Attribute
  {
    public TUnitNameAttribute(string unitName) { UnitName = unitName; }
    public string UnitName { get; }
  }

  /// <summary>A Win32 BOOL: four bytes, any non-zero value is true.</summary>
  public struct LongBool
  {
    private int value;
    public static implicit operator bool(LongBool b) => b.value != 0;
    public static implicit operator LongBool(bool b) => new LongBool { value = b ? -1 : 0 };
  }

  /// <summary>TObject's members on any .NET object.</summary>
  public static class TObjectHelper
  {
    public static void Free(object obj)
    {
      (obj as IDisposable)?.Dispose();
    }

    /// <summary>The value of the named field of obj, or null when it has none.</summary>
    public static object FieldAddress(object obj, string name)
    {
      FieldInfo f = obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public |
        BindingFlags.NonPublic | BindingFlags.IgnoreCase);
      return f == null ? null : f.GetValue(obj);
    }

    /// <summary>No message handlers are declared in this project: every message is left as it is.</summary>
    public static void Dispatch(object obj, ref object message)
    {
    }
  }
}

namespace Borland.Delphi.Units
{
  /// <summary>The System unit: string routines with Delphi's 1-based positions, null as "".</summary>
  public sealed class System
  {
  }
}

namespace Borland.Vcl.Units
{
  /// <summary>The Types unit; it has no state of its own to initialize.</summary>
  public sealed class Types
  {
  }
}
