// Stand-in for UnityScript's runtime (Boo.Lang and UnityScript.Lang), which no registry serves: the
// two helpers that scripts compiled from UnityScript call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's string + value.</summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		/// <summary>UnityScript's array.length.</summary>
		public static int get_length(System.Array array)
		{
			return array.Length;
		}
	}
}
