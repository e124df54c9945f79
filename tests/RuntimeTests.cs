using System;
using System.Globalization;
using System.IO;
using System.Threading;
using PABCSystem;
using Xunit;

namespace SeriousSlamTests
{
	public class RuntimeTests
	{
		public RuntimeTests()
		{
			global::SeriousSlam.SeriousSlam.InitializeModules();
		}

		static void WithConsole(string input, TextWriter output, Action run)
		{
			TextReader oldIn = Console.In;
			TextWriter oldOut = Console.Out;
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				// A culture with a decimal comma: the runtime reads and writes '.' all the same.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				Console.SetIn(new StringReader(input));
				Console.SetOut(output);
				run();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
				Console.SetIn(oldIn);
				Console.SetOut(oldOut);
			}
		}

		[Fact]
		public void TheConsoleReadsEachKindOfValueAndReadlnSkipsTheRestOfTheLine()
		{
			IOSystem io = PABCSystem.PABCSystem.CurrentIOSystem;
			int i = 0; double d = 0; float f = 0; ushort w = 0; bool b = false; string s = null, last = null; char c = ' ';
			WithConsole("  42 3.5 0.25\n\t65535 TRUE rest of line\nabc\r\nx", Console.Out, () =>
			{
				io.Read(ref i);
				io.Read(ref d);
				io.Read(ref f);
				io.Read(ref w);
				io.Read(ref b);
				io.readln();
				io.Read(ref s);
				io.readln();
				io.Read(ref c);
			});
			Assert.Equal(42, i);
			Assert.Equal(3.5, d);
			Assert.Equal(0.25f, f);
			Assert.Equal(65535, w);
			Assert.True(b);
			Assert.Equal("abc", s);
			Assert.Equal('x', c);
			// Input that ends with no line end ends a string read and a readln.
			Thread reader = new Thread(() => { io.Read(ref last); io.readln(); }) { IsBackground = true };
			WithConsole("yz", Console.Out, () => { reader.Start(); Assert.True(reader.Join(5000)); });
			Assert.Equal("yz", last);
		}

		[Fact]
		public void ABoolOtherThanTrueOrFalseIsAFormatException()
		{
			bool b = false;
			WithConsole("yes\n", Console.Out, () =>
				Assert.Throws<FormatException>(() => PABCSystem.PABCSystem.CurrentIOSystem.Read(ref b)));
		}

		[Fact]
		public void WriteAndWritelnPutValuesAndLineEndsOnTheConsole()
		{
			StringWriter output = new StringWriter();
			WithConsole("", output, () =>
			{
				PABCSystem.PABCSystem.CurrentIOSystem.write(2.5);
				PABCSystem.PABCSystem.CurrentIOSystem.writeln();
				PABCSystem.PABCSystem.writeln("done");
			});
			Assert.Equal("2.5" + Environment.NewLine + "done" + Environment.NewLine, output.ToString());
		}

		[Fact]
		public void SetsUniteSubtractIntersectAndCompareByTheirElements()
		{
			TypedSet a = new TypedSet();
			a.Init(1, 2, 3);
			TypedSet b = new TypedSet();
			b.Init(3, 2);
			Assert.Equal("[1,2,3]", a.UnionSet(b).ToString());
			Assert.Equal("[1]", a.SubtractSet(b).ToString());
			Assert.Equal("[2,3]", a.IntersectSet(b).ToString());
			Assert.True(a.CompareEquals(a.CloneSet()));
			Assert.False(a.CompareEquals(b));
			Assert.True(a.CompareInEquals(b));
			Assert.True(b.CompareLess(a));
			Assert.False(a.CompareLess(a));
			Assert.True(a.CompareLessEqual(a));
			Assert.False(a.CompareLessEqual(b));
			Assert.True(a.CompareGreater(b));
			Assert.False(b.CompareGreater(a));
			Assert.True(a.CompareGreaterEqual(b));
			Assert.False(b.CompareGreaterEqual(a));
		}

		[Fact]
		public void ASetFromBytesHoldsItsElementsWhateverTheirIntegerType()
		{
			byte[] bits = new byte[32];
			bits[1] = 0x81;
			TypedSet s = new TypedSet(bits);
			Assert.True(s.Contains((byte)8));
			Assert.True(s.Contains(15L));
			Assert.False(s.Contains(9));
			s.ExcludeElement((short)8);
			Assert.Equal("[15]", s.ToString());
		}

		[Fact]
		public void ClipKeepsTheElementsWithinTheBoundsOrCutsStringsToTheLength()
		{
			TypedSet source = new TypedSet();
			source.Init(0, 5, (byte)7, 10, 11);
			TypedSet bounded = new TypedSet((byte)1, (byte)10, source);
			Assert.Equal("[5,7,10]", bounded.ToString());
			Assert.True(bounded.Contains(7));
			TypedSet words = new TypedSet();
			words.Init("abcd", "xy");
			TypedSet cut = new TypedSet(3);
			cut.AssignSetFrom(words);
			Assert.Equal("['abc','xy']", cut.ToString());
			TypedSet chars = new TypedSet();
			chars.Init('b', 'a');
			Assert.Equal("['a','b']", chars.ToString());
		}

		[Fact]
		public void CopyWithSizeKeepsTheOldCellsThatFit()
		{
			byte[,] old = { { 1, 2 }, { 3, 4 } };
			Assert.Equal(new byte[,] { { 1 }, { 3 }, { 0 } }, PABCSystem.PABCSystem.CopyWithSize(old, new byte[3, 1]));
			Assert.Equal(new byte[2, 2], PABCSystem.PABCSystem.CopyWithSize(null, new byte[2, 2]));
		}
	}
}
