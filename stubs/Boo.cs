// Stand-in for the Boo runtime that UnityScript's converted code calls: the hash literal and the truth test.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A bool is itself, null is false, anything else true.
		public static bool ToBool(object o) { return o is bool ? (bool)o : o != null; }
	}
}
