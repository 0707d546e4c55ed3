// Stand-ins for the Boo and UnityScript runtime helpers that the converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Text plus any value gives the joined text.
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array) => array.Length;
	}
}
