// Stand-in for the Boo runtime that UnityScript code compiled to C# calls (Boo.Lang.Runtime);
// not Boo's code. Declaring Boo.Lang.Runtime also gives the parent namespace Boo.Lang.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
