// Stand-in for the Pascal runtime's helper class o.r: console set-up, lexeme reading and the
// element conversions of sets, written from the calls that the converted code makes.
using System;
using System.Globalization;
using System.Text;
using PABCSystem;

namespace o
{
	public static class r
	{
		public static bool console_alloc;
		public static NumberFormatInfo nfi;

		public static void cg()
		{
			nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";
		}
		public static void ch()
		{
			Console.Out.Flush();
		}
		public static void AllocConsole()
		{
			console_alloc = true;
		}
		public static string read_lexem()
		{
			IOSystem io = PABCSystem.PABCSystem.CurrentIOSystem;
			while (io.Peek() != -1 && char.IsWhiteSpace((char)io.Peek())) io.read_symbol();
			StringBuilder sb = new StringBuilder();
			while (io.Peek() != -1 && !char.IsWhiteSpace((char)io.Peek())) sb.Append(io.read_symbol());
			return sb.ToString();
		}
		public static object convert_elem(object elem)
		{
			if (!(elem is Enum)) switch (Type.GetTypeCode(elem.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
					return Convert.ToInt32(elem);
			}
			return elem;
		}
		public static string FormatStr(object elem)
		{
			if (elem is string || elem is char) return "'" + elem + "'";
			return PABCSystem.PABCSystem._ObjectToString(elem);
		}
	}
}
