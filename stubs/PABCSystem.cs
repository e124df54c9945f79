// Stand-in for the Pascal runtime's system unit (class PABCSystem.PABCSystem and the
// TypedSet members it keeps), written from the calls that the converted code makes.
using System;
using System.Collections;
using System.Globalization;

namespace SGG
{
}

namespace PABCSystem
{
	public static class PABCSystem
	{
		public static bool IsConsoleApplication;
		public static IOSystem CurrentIOSystem = new IOStandardSystem();
		static System.Random FRandom = new System.Random();

		public static void writeln(object obj)
		{
			CurrentIOSystem.write(obj);
			CurrentIOSystem.writeln();
		}
		public static void readln()
		{
			CurrentIOSystem.readln();
		}
		public static string _ObjectToString(object obj)
		{
			if (obj == null) return "nil";
			return Convert.ToString(obj, CultureInfo.InvariantCulture);
		}
		public static unsafe string PointerToString(void* p)
		{
			return "$" + ((long)p).ToString("X");
		}
		public static TypedSet Union(TypedSet s1, TypedSet s2)
		{
			TypedSet res = new TypedSet();
			foreach (object elem in s1.Elements.Keys) res.Elements[elem] = elem;
			foreach (object elem in s2.Elements.Keys) res.Elements[elem] = elem;
			return res;
		}
		public static TypedSet Subtract(TypedSet s1, TypedSet s2)
		{
			TypedSet res = new TypedSet();
			foreach (object elem in s1.Elements.Keys)
				if (!s2.Elements.ContainsKey(elem)) res.Elements[elem] = elem;
			return res;
		}
		public static TypedSet Intersect(TypedSet s1, TypedSet s2)
		{
			TypedSet res = new TypedSet();
			foreach (object elem in s1.Elements.Keys)
				if (s2.Elements.ContainsKey(elem)) res.Elements[elem] = elem;
			return res;
		}
		static bool IsSubset(TypedSet s1, TypedSet s2)
		{
			foreach (object elem in s1.Elements.Keys)
				if (!s2.Elements.ContainsKey(elem)) return false;
			return true;
		}
		public static bool CompareSetEquals(TypedSet s1, TypedSet s2)
		{
			return s1.Elements.Count == s2.Elements.Count && IsSubset(s1, s2);
		}
		public static bool CompareSetInEquals(TypedSet s1, TypedSet s2)
		{
			return !CompareSetEquals(s1, s2);
		}
		public static bool CompareSetLess(TypedSet s1, TypedSet s2)
		{
			return s1.Elements.Count < s2.Elements.Count && IsSubset(s1, s2);
		}
		public static bool CompareSetLessEqual(TypedSet s1, TypedSet s2)
		{
			return IsSubset(s1, s2);
		}
		public static bool CompareSetGreater(TypedSet s1, TypedSet s2)
		{
			return CompareSetLess(s2, s1);
		}
		public static bool CompareSetGreaterEqual(TypedSet s1, TypedSet s2)
		{
			return IsSubset(s2, s1);
		}
		public static int Round(double x)
		{
			return (int)Math.Round(x, MidpointRounding.AwayFromZero);
		}
		public static byte[,] CopyWithSize(byte[,] source, byte[,] dest)
		{
			if (source != null)
				for (int i = 0; i < Math.Min(source.GetLength(0), dest.GetLength(0)); i++)
					for (int j = 0; j < Math.Min(source.GetLength(1), dest.GetLength(1)); j++)
						dest[i, j] = source[i, j];
			return dest;
		}
		public static int Random(int n)
		{
			return FRandom.Next(n);
		}
		public static double StrToFloat(string s)
		{
			return double.Parse(s, CultureInfo.InvariantCulture);
		}
		public static int StrToInt(string s)
		{
			return int.Parse(s);
		}
		public static string IntToStr(int n)
		{
			return n.ToString();
		}
		public static double Abs(double x)
		{
			return Math.Abs(x);
		}
	}

	public sealed partial class TypedSet
	{
		public bool IsInDiapason(object elem)
		{
			if (low_bound == null) return true;
			IComparable e = (IComparable)o.r.convert_elem(elem);
			return e.CompareTo(o.r.convert_elem(low_bound)) >= 0 && e.CompareTo(o.r.convert_elem(upper_bound)) <= 0;
		}
	}
}
