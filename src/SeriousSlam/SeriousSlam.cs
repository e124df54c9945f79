/*
 * Starts the game and holds the support types it runs on: console-backed standard input and
 * output, a hashtable-based set, plain data structs for OpenGL interop, and the game-side mesh,
 * menu and effect classes. VertexBuffer reads a text model into a flat list of triangle vertices,
 * and records where each "g" group starts in that list. NumbersRenderClass draws each decimal
 * digit of a number by rendering the group whose index equals that digit. GameMenuClass draws its
 * two menu meshes, and the score through a NumbersRenderClass. GameEffectClass moves one point by
 * a fixed velocity for each Action call until it leaves a cube of half-width 5.
 */
using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using PABCSystem;
using OpenGL;
using Gl3DObject;
using GameMenu;
using GameEffect;
using NumbersRender;




namespace SeriousSlam
{
	public class Program
	{
		/// <summary>
		/// Windows Forms needs the main thread to run in a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// Modules are initialized before RunApplication starts; o.r.ch runs only after
			// RunApplication returns.
			SeriousSlam.InitializeModules();
			SeriousSlam.RunApplication();
			o.r.ch();
		}
	}
} //end of namespace SeriousSlam 


namespace PABCSystem
{
		/// <summary>
		/// The console is allocated lazily: Peek, read_symbol, write and writeln each call
		/// o.r.AllocConsole while o.r.console_alloc is false, before they use Console.
		/// </summary>
		public class IOStandardSystem: IOSystem
	{
		public void InitSystem()
		{
		}
		
		public IOStandardSystem()=>InitSystem();
		/// <summary>
		/// Returns the next character code without consuming it, or -1 when no more input is
		/// available.
		/// </summary>
		public virtual int Peek()
		{
			if (!o.r.console_alloc) o.r.AllocConsole();
			return Console.In.Peek();
		}
		public virtual char read_symbol()
		{
			if (!o.r.console_alloc) o.r.AllocConsole();
			return (char)Console.Read();
		}
		/// <summary>
		/// Convert.ToInt32 throws FormatException when the text is not an integer, and
		/// OverflowException when it is outside the int range. The other integer overloads behave
		/// the same for their own ranges.
		/// </summary>
		public virtual void Read(ref int x)
		{
			x=Convert.ToInt32(o.r.read_lexem());
		}
		/// <summary>
		/// The number is parsed with o.r.nfi as the format provider, not the current culture.
		/// Read(ref float) does the same.
		/// </summary>
		public virtual void Read(ref double x)
		{
			x=Convert.ToDouble(o.r.read_lexem(),o.r.nfi);
		}
		/// <summary>
		/// The call goes through PABCSystem.CurrentIOSystem rather than this instance.
		/// </summary>
		public virtual void Read(ref char x)
		{
			x=PABCSystem.CurrentIOSystem.read_symbol();
		}
		/// <summary>
		/// Reading stops at '\r', which is consumed but not stored, or at the end of input. A
		/// following '\n' stays in the input for the next read.
		/// </summary>
		public virtual void Read(ref string x)
		{
			StringBuilder sb = new StringBuilder();
			char c = read_symbol();
			while (true)
			{
				if (c=='\r' || c=='\uffff') break;
				sb.Append(c);
				c = read_symbol();
			}
			x = sb.ToString();
		}
		public virtual void Read(ref byte x)
		{
			x=Convert.ToByte(o.r.read_lexem());
		}
		public virtual void Read(ref sbyte x)
		{
			x=Convert.ToSByte(o.r.read_lexem());
		}
		public virtual void Read(ref short x)
		{
			x=Convert.ToInt16(o.r.read_lexem());
		}
		public virtual void Read(ref ushort x)
		{
			x=Convert.ToUInt16(o.r.read_lexem());
		}
		public virtual void Read(ref uint x)
		{
			x=Convert.ToUInt32(o.r.read_lexem());
		}
		public virtual void Read(ref long x)
		{
			x=Convert.ToInt64(o.r.read_lexem());
		}
		public virtual void Read(ref ulong x)
		{
			x=Convert.ToUInt64(o.r.read_lexem());
		}
		public virtual void Read(ref float x)
		{
			x=Convert.ToSingle(o.r.read_lexem(),o.r.nfi);
		}
		/// <summary>
		/// Matching ignores case, so "TRUE" and "False" are both accepted. Any other token throws
		/// FormatException.
		/// </summary>
		public virtual void Read(ref bool x)
		{
			string s = o.r.read_lexem().ToLower();
			if (s=="true") x=true;
			else if (s=="false") x=false;
			else throw new System.FormatException("Входная строка имела неверный формат");
		}
		/// <summary>
		/// Discards input up to and including the next '\n', or to the end of input.
		/// </summary>
		public virtual void readln()
		{
			char c;
			while ((c=PABCSystem.CurrentIOSystem.read_symbol())!='\n' && c!='\uffff');
		}
		/// <summary>
		/// The object is turned into text by PABCSystem._ObjectToString before it is written.
		/// </summary>
		public virtual void write(object obj)
		{
			if (!o.r.console_alloc) o.r.AllocConsole();
			Console.Write(PABCSystem._ObjectToString(obj));
		}
		public virtual unsafe void write(void* p)
		{
			write(PABCSystem.PointerToString(p));
		}
		/// <summary>
		/// A line break is also sent to Debug output, which .NET emits only in builds with DEBUG
		/// defined.
		/// </summary>
		public virtual void writeln()
		{
			if (!o.r.console_alloc) o.r.AllocConsole();
			Console.WriteLine();
			System.Diagnostics.Debug.WriteLine("");
		}
	} //end of class IOStandardSystem
	
	
		/// <summary>
		/// ToString always returns "file", whatever the state of the file.
		/// </summary>
		public sealed class BinaryFile: AbstractBinaryFile
	{
		public void InitBinaryFile()
		{
		}
		
		public BinaryFile()=>InitBinaryFile();
		public override string ToString()
		{
			return "file";
		}
	} //end of class BinaryFile
	
	
		/// <summary>
		/// The file handles stay unset here and are filled in from elsewhere.
		/// </summary>
		public class AbstractBinaryFile
	{
		internal FileInfo Info;
		internal FileStream Stream;
		internal BinaryReader Reader;
		internal BinaryWriter Writer;
		public void InitAbstractFile()
		{
		}
		
		public AbstractBinaryFile()=>InitAbstractFile();
	} //end of class AbstractBinaryFile
	
	
		/// <summary>
		/// Describes a range: low and high as integers, and clow and chigh as objects.
		/// </summary>
		public struct Diapason 
	{
		public int low;
		public int high;
		public object clow;
		public object chigh;
		public void InitDefaults()
		{
		}
		
		public void CopyFrom(Diapason other)
		{
			low = other.low;
			high = other.high;
			clow = other.clow;
			chigh = other.chigh;
		}
		public void ResetDefaults()
		{
		}
		/// <summary>
		/// clow and chigh are of type object, so == compares references. Two separately boxed 5s
		/// are therefore unequal.
		/// </summary>
		public static bool operator ==(Diapason left,Diapason right)
		{
			if(!(left.low== right.low)) return false;
			if(!(left.high== right.high)) return false;
			if(!(left.clow== right.clow)) return false;
			if(!(left.chigh== right.chigh)) return false;
			return true;
		}
		/// <summary>
		/// This is the exact negation of ==, field by field.
		/// </summary>
		public static bool operator !=(Diapason left,Diapason right)
		{
			if(!(left.low== right.low)) return true;
			if(!(left.high== right.high)) return true;
			if(!(left.clow== right.clow)) return true;
			if(!(left.chigh== right.chigh)) return true;
			return false;
		}
	} //end of struct Diapason
	
	
		public sealed partial class TypedSet: System.Collections.IEnumerable
	{
		/// <summary>
		/// Each element is stored as both key and value, so membership is a key lookup.
		/// </summary>
		internal Hashtable Elements;
		internal object low_bound;
		internal object upper_bound;
		/// <summary>
		/// A len above 0 makes Clip treat the elements as strings and cut them to that length.
		/// Otherwise Clip filters by range.
		/// </summary>
		internal int len;
		public void InitSet()
		{
		}
		
		public  TypedSet()
		{
			InitSet();
			Elements = new System.Collections.Hashtable();
		}
		/// <summary>
		/// The copy is shallow: element objects are shared with the source. The bounds are copied,
		/// but len is not.
		/// </summary>
		[DebuggerStepThrough]
		public TypedSet CloneSet()
		{
			TypedSet ss = new TypedSet();
			ss.Elements = Elements.Clone() as Hashtable;
			ss.low_bound = low_bound;
			ss.upper_bound = upper_bound;
			return ss;
		}
		/// <summary>
		/// Enum values are looked up as they are. Other values first go through o.r.convert_elem,
		/// and ExcludeElement does the same.
		/// </summary>
		public bool Contains(object elem)
		{
			if(elem.GetType().IsEnum)
			{
				return Elements[elem]!=null;
			}
			else
			{
				elem=o.r.convert_elem(elem);
				return Elements.ContainsKey(elem);
			}
		}
		public  TypedSet(int len)
		{
			InitSet();
			Elements = new System.Collections.Hashtable();
			this.len = len;
		}
		public  TypedSet(object low_bound,object upper_bound)
		{
			InitSet();
			Elements = new System.Collections.Hashtable();
			this.low_bound = low_bound;
			this.upper_bound = upper_bound;
		}
		/// <summary>
		/// Reads exactly 32 bytes, one bit per element, from most significant to least. vals[1] =
		/// 0x41 adds 9 (bit 0x40) and 15 (bit 0x01). Fewer than 32 bytes throws
		/// IndexOutOfRangeException.
		/// </summary>
		public  TypedSet(byte[] vals)
		{
			InitSet();
			Elements = new System.Collections.Hashtable();
			for (int i=0;i<32;i++)
			{
				if ((vals[i] & 0x80)==0x80) Elements.Add(i*8,i*8);
				if ((vals[i] & 0x40)==0x40) Elements.Add(i*8+1,i*8+1);
				if ((vals[i] & 0x20)==0x20) Elements.Add(i*8+2,i*8+2);
				if ((vals[i] & 0x10)==0x10) Elements.Add(i*8+3,i*8+3);
				if ((vals[i] & 0x8)==0x8) Elements.Add(i*8+4,i*8+4);
				if ((vals[i] & 0x4)==0x4) Elements.Add(i*8+5,i*8+5);
				if ((vals[i] & 0x2)==0x2) Elements.Add(i*8+6,i*8+6);
				if ((vals[i] & 0x1)==0x1) Elements.Add(i*8+7,i*8+7);
			}
		}
		/// <summary>
		/// Every key is cast to string, so any key of another type throws InvalidCastException. For
		/// len 2, "abc" becomes "ab" and "a" stays "a".
		/// </summary>
		public void Clip(int len)
		{
			Hashtable ht = new Hashtable();
			string s = "";
			foreach(object elem in this.Elements.Keys)
			{
				s=(string)elem;
				if (s.Length > len)
				{
					string news = s.Substring(0, len);
					ht.Add(news,news);
				}
				else ht.Add(s,s);
			}
			this.Elements=ht;
		}
		/// <summary>
		/// With len 0, only the elements that IsInDiapason accepts are kept. When low_bound is set,
		/// they are also passed through o.r.convert_elem.
		/// </summary>
		public void Clip()
		{
			if (this.len > 0)
				Clip(this.len);
			else
			{
				Hashtable ht = new Hashtable();
				object obj;
				foreach(object elem in this.Elements.Keys)
				{
					obj = elem;
					if (IsInDiapason(obj))
					{
						if (this.low_bound!=null)
						{
							obj = o.r.convert_elem(obj);
							ht.Add(obj,obj);
						}
						else ht.Add(obj,obj);
					}
				}
				this.Elements=ht;
			}
		}
		/// <summary>
		/// Clipping after the copy makes the incoming elements obey this set's own len or bounds.
		/// </summary>
		[DebuggerStepThrough]
		public void AssignSetFrom(TypedSet s)
		{
			Elements = s.Elements.Clone() as Hashtable;
			Clip();
		}
		/// <summary>
		/// len is copied only after AssignSetFrom. The Clip inside AssignSetFrom therefore runs
		/// with len still 0 and takes the range branch.
		/// </summary>
		public  TypedSet(TypedSet initValue)
		{
			InitSet();
			Elements = new System.Collections.Hashtable();
			AssignSetFrom(initValue);
			len = initValue.len;
		}
		public  TypedSet(object low_bound,object upper_bound,TypedSet initValue)
		{
			InitSet();
			Elements = new System.Collections.Hashtable();
			this.low_bound=low_bound;
			this.upper_bound = upper_bound;
			AssignSetFrom(initValue);
		}
		public void CreateIfNeed()
		{
			if (Elements==null) Elements = new Hashtable();
		}
		public TypedSet UnionSet(TypedSet s)
		{
			return PABCSystem.Union(this, s);
		}
		public TypedSet SubtractSet(TypedSet s)
		{
			return PABCSystem.Subtract(this, s);
		}
		public TypedSet IntersectSet(TypedSet s)
		{
			return PABCSystem.Intersect(this, s);
		}
		public void ExcludeElement(object elem)
		{
			if (elem.GetType().IsEnum)
			{
				Elements.Remove(elem);
			}
			else
			{
				elem = o.r.convert_elem(elem);
				Elements.Remove(elem);
			}
		}
		/// <summary>
		/// The indexer is used, so a repeated element overwrites itself instead of throwing. No
		/// conversion is applied.
		/// </summary>
		public void Init(params object[] elems)
		{
			for (int i=0;i<elems.Length;i++)
				Elements[elems[i]]=elems[i];
		}
		public bool CompareEquals(TypedSet s)
		{
			return PABCSystem.CompareSetEquals(this, s);
		}
		public bool CompareInEquals(TypedSet s)
		{
			return PABCSystem.CompareSetInEquals(this, s);
		}
		public bool CompareLess(TypedSet s)
		{
			return PABCSystem.CompareSetLess(this, s);
		}
		public bool CompareLessEqual(TypedSet s)
		{
			return PABCSystem.CompareSetLessEqual(this, s);
		}
		public bool CompareGreater(TypedSet s)
		{
			return PABCSystem.CompareSetGreater(this, s);
		}
		public bool CompareGreaterEqual(TypedSet s)
		{
			return PABCSystem.CompareSetGreaterEqual(this, s);
		}
		/// <summary>
		/// Enumeration follows Hashtable key order, which is not sorted.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return Elements.Keys.GetEnumerator();
		}
		/// <summary>
		/// Uses the type of the first comparable element that is met. Elements of that type are
		/// collected and sorted, and all others are written at once in enumeration order. Keys 3,
		/// "a", 1 met in that order give "[a,1,3]".
		/// </summary>
		public override string ToString()
		{
			string s = "";
			IEnumerator en = GetEnumerator();
			ArrayList al = new ArrayList();
			Type t = null;
			bool first = false;
			if (en.MoveNext())
			{
				if (!(en.Current is IComparable))
				{
					s = s + o.r.FormatStr(en.Current);
					first = true;
				}
				else
				{
					al.Add(en.Current);
					t = en.Current.GetType();
				}
			}
			while (en.MoveNext())
			{
				if (!(en.Current is IComparable))
				{
					s = s + (first ? "," : "") + o.r.FormatStr(en.Current);
					first = true;
				}
				else if (t != null && (t != en.Current.GetType()))
				{
					s = s + (first ? "," : "") + o.r.FormatStr(en.Current);
					first = true;
				}
				else
				{
					t = en.Current.GetType();
					al.Add(en.Current);
				}
			}
			// The sorted elements go after any that were already written.
			if (al.Count > 0)
			{
				al.Sort();
				int i = 1;
				// first records whether text has been written. If so, every sorted element needs a
				// leading comma, so the loop starts at 0.
				if (!first)
					s = s + o.r.FormatStr(al[0]);
				else i=0;
				for (int j = i; j < al.Count; j++)
					s = s + "," + o.r.FormatStr(al[j]);
			}
			s = "[" + s + "]";
			return s;
		}
	} //end of class TypedSet
	
	
		/// <summary>
		/// The reader, writer and file info stay unset here.
		/// </summary>
		public sealed class Text
	{
		internal StreamWriter Writer;
		internal StreamReader Reader;
		internal FileInfo Info;
		public void InitText()
		{
		}
		
		public Text()=>InitText();
	} //end of class Text
} //end of namespace PABCSystem 


namespace OpenGL
{
	
	
		/// <summary>
		/// Holds a pixel-format description as plain fields. CopyFrom copies every field, and the
		/// operators compare every field.
		/// </summary>
		public struct PIXELFORMATDESCRIPTOR 
	{
		public ushort nSize;
		public ushort nVersion;
		public uint dwFlags;
		public byte iPixelType;
		public byte cColorBits;
		public byte cRedBits;
		public byte cRedShift;
		public byte cGreenBits;
		public byte cGreenShift;
		public byte cBlueBits;
		public byte cBlueShift;
		public byte cAlphaBits;
		public byte cAlphaShift;
		public byte cAccumBits;
		public byte cAccumRedBits;
		public byte cAccumGreenBits;
		public byte cAccumBlueBits;
		public byte cAccumAlphaBits;
		public byte cDepthBits;
		public byte cStencilBits;
		public byte cAuxBuffers;
		public byte iLayerType;
		public byte bReserved;
		public uint dwLayerMask;
		public uint dwVisibleMask;
		public uint dwDamageMask;
		public void InitDescriptor()
		{
		}
		
		public void CopyFrom(PIXELFORMATDESCRIPTOR other)
		{
			nSize = other.nSize;
			nVersion = other.nVersion;
			dwFlags = other.dwFlags;
			iPixelType = other.iPixelType;
			cColorBits = other.cColorBits;
			cRedBits = other.cRedBits;
			cRedShift = other.cRedShift;
			cGreenBits = other.cGreenBits;
			cGreenShift = other.cGreenShift;
			cBlueBits = other.cBlueBits;
			cBlueShift = other.cBlueShift;
			cAlphaBits = other.cAlphaBits;
			cAlphaShift = other.cAlphaShift;
			cAccumBits = other.cAccumBits;
			cAccumRedBits = other.cAccumRedBits;
			cAccumGreenBits = other.cAccumGreenBits;
			cAccumBlueBits = other.cAccumBlueBits;
			cAccumAlphaBits = other.cAccumAlphaBits;
			cDepthBits = other.cDepthBits;
			cStencilBits = other.cStencilBits;
			cAuxBuffers = other.cAuxBuffers;
			iLayerType = other.iLayerType;
			bReserved = other.bReserved;
			dwLayerMask = other.dwLayerMask;
			dwVisibleMask = other.dwVisibleMask;
			dwDamageMask = other.dwDamageMask;
		}
		public void ResetDescriptor()
		{
		}
		/// <summary>
		/// Returns false at the first field that differs.
		/// </summary>
		public static bool operator ==(PIXELFORMATDESCRIPTOR left,PIXELFORMATDESCRIPTOR right)
		{
			if(!(left.nSize== right.nSize)) return false;
			if(!(left.nVersion== right.nVersion)) return false;
			if(!(left.dwFlags== right.dwFlags)) return false;
			if(!(left.iPixelType== right.iPixelType)) return false;
			if(!(left.cColorBits== right.cColorBits)) return false;
			if(!(left.cRedBits== right.cRedBits)) return false;
			if(!(left.cRedShift== right.cRedShift)) return false;
			if(!(left.cGreenBits== right.cGreenBits)) return false;
			if(!(left.cGreenShift== right.cGreenShift)) return false;
			if(!(left.cBlueBits== right.cBlueBits)) return false;
			if(!(left.cBlueShift== right.cBlueShift)) return false;
			if(!(left.cAlphaBits== right.cAlphaBits)) return false;
			if(!(left.cAlphaShift== right.cAlphaShift)) return false;
			if(!(left.cAccumBits== right.cAccumBits)) return false;
			if(!(left.cAccumRedBits== right.cAccumRedBits)) return false;
			if(!(left.cAccumGreenBits== right.cAccumGreenBits)) return false;
			if(!(left.cAccumBlueBits== right.cAccumBlueBits)) return false;
			if(!(left.cAccumAlphaBits== right.cAccumAlphaBits)) return false;
			if(!(left.cDepthBits== right.cDepthBits)) return false;
			if(!(left.cStencilBits== right.cStencilBits)) return false;
			if(!(left.cAuxBuffers== right.cAuxBuffers)) return false;
			if(!(left.iLayerType== right.iLayerType)) return false;
			if(!(left.bReserved== right.bReserved)) return false;
			if(!(left.dwLayerMask== right.dwLayerMask)) return false;
			if(!(left.dwVisibleMask== right.dwVisibleMask)) return false;
			if(!(left.dwDamageMask== right.dwDamageMask)) return false;
			return true;
		}
		public static bool operator !=(PIXELFORMATDESCRIPTOR left,PIXELFORMATDESCRIPTOR right)
		{
			if(!(left.nSize== right.nSize)) return true;
			if(!(left.nVersion== right.nVersion)) return true;
			if(!(left.dwFlags== right.dwFlags)) return true;
			if(!(left.iPixelType== right.iPixelType)) return true;
			if(!(left.cColorBits== right.cColorBits)) return true;
			if(!(left.cRedBits== right.cRedBits)) return true;
			if(!(left.cRedShift== right.cRedShift)) return true;
			if(!(left.cGreenBits== right.cGreenBits)) return true;
			if(!(left.cGreenShift== right.cGreenShift)) return true;
			if(!(left.cBlueBits== right.cBlueBits)) return true;
			if(!(left.cBlueShift== right.cBlueShift)) return true;
			if(!(left.cAlphaBits== right.cAlphaBits)) return true;
			if(!(left.cAlphaShift== right.cAlphaShift)) return true;
			if(!(left.cAccumBits== right.cAccumBits)) return true;
			if(!(left.cAccumRedBits== right.cAccumRedBits)) return true;
			if(!(left.cAccumGreenBits== right.cAccumGreenBits)) return true;
			if(!(left.cAccumBlueBits== right.cAccumBlueBits)) return true;
			if(!(left.cAccumAlphaBits== right.cAccumAlphaBits)) return true;
			if(!(left.cDepthBits== right.cDepthBits)) return true;
			if(!(left.cStencilBits== right.cStencilBits)) return true;
			if(!(left.cAuxBuffers== right.cAuxBuffers)) return true;
			if(!(left.iLayerType== right.iLayerType)) return true;
			if(!(left.bReserved== right.bReserved)) return true;
			if(!(left.dwLayerMask== right.dwLayerMask)) return true;
			if(!(left.dwVisibleMask== right.dwVisibleMask)) return true;
			if(!(left.dwDamageMask== right.dwDamageMask)) return true;
			return false;
		}
	} //end of struct PIXELFORMATDESCRIPTOR
	
	
		/// <summary>
		/// A pair of context handles kept as uint, with field-wise copy and equality.
		/// </summary>
		public struct HandleInfo 
	{
		public uint DeviceContext;
		public uint RenderContext;
		public void InitHandles()
		{
		}
		
		public void CopyFrom(HandleInfo other)
		{
			DeviceContext = other.DeviceContext;
			RenderContext = other.RenderContext;
		}
		public void ResetHandles()
		{
		}
		public static bool operator ==(HandleInfo left,HandleInfo right)
		{
			if(!(left.DeviceContext== right.DeviceContext)) return false;
			if(!(left.RenderContext== right.RenderContext)) return false;
			return true;
		}
		public static bool operator !=(HandleInfo left,HandleInfo right)
		{
			if(!(left.DeviceContext== right.DeviceContext)) return true;
			if(!(left.RenderContext== right.RenderContext)) return true;
			return false;
		}
	} //end of struct HandleInfo
} //end of namespace OpenGL 


namespace Gl3DObject
{
	
	
		/// <summary>
		/// Stores a position and a normal. Only the position is exposed through X, Y and Z.
		/// </summary>
		public class Vertex3d
	{
		internal double CoordX;
		internal double CoordY;
		internal double CoordZ;
		internal double NormalX;
		internal double NormalY;
		internal double NormalZ;
		public void InitVertex()
		{
		}
		
		public void SetLocation(double ax,double ay,double az)
		{
			CoordX=ax;
			CoordY=ay;
			CoordZ=az;
		}
		public  Vertex3d(double ax,double ay,double az)
		{
			InitVertex();
			SetLocation(ax,ay,az);
		}
		public  Vertex3d()=> InitVertex();
		public void SetLocation(Vertex3d v)
		{
			CoordX=v.CoordX;
			CoordY=v.CoordY;
			CoordZ=v.CoordZ;
		}
		/// <summary>
		/// The normal is taken from v's coordinates, so v is only a carrier for a direction, as the
		/// "vn" lines are loaded.
		/// </summary>
		public void SetNormals(Vertex3d v)
		{
			NormalX=v.CoordX;
			NormalY=v.CoordY;
			NormalZ=v.CoordZ;
		}
		public double X
		{
			get{return CoordX;}
			set{CoordX=value;}
		}
		public double Y
		{
			get{return CoordY;}
			set{CoordY=value;}
		}
		public double Z
		{
			get{return CoordZ;}
			set{CoordZ=value;}
		}
		/// <summary>
		/// Moves the position by a delta. The normal is left unchanged.
		/// </summary>
		public void Offset(double ax,double ay,double az)
		{
			CoordX+=ax;
			CoordY+=ay;
			CoordZ+=az;
		}
	} //end of class Vertex3d
	
	
		public class VertexBuffer
	{
		/// <summary>
		/// Flattened triangle vertices: each face adds three in a row, ready for GL_TRIANGLES.
		/// </summary>
		internal System.Collections.Generic.List<Vertex3d> FVertexs;
		/// <summary>
		/// Start index in FVertexs of each group, in the order the groups appear.
		/// </summary>
		internal System.Collections.Generic.List<int> FGroups;
		public void InitBuffer()
		{
			FVertexs=new System.Collections.Generic.List<Vertex3d>();
			FGroups=new System.Collections.Generic.List<int>();
		}
		
		public  VertexBuffer()=>InitBuffer();
		/// <summary>
		/// Existing vertices and groups are cleared first. Positions and normals are gathered in
		/// file order, so a face can only refer to those defined above it.
		/// </summary>
		public void Load(Stream S)
		{
			FVertexs.Clear();
			FGroups.Clear();
			System.Collections.Generic.List<Vertex3d> vertexes=new System.Collections.Generic.List<Vertex3d>();
			System.Collections.Generic.List<Vertex3d> vertexes_normals=new System.Collections.Generic.List<Vertex3d>();
			// Disposing the StreamReader also closes S, so the caller's stream cannot be used
			// after Load.
			using(StreamReader sr=new StreamReader(S,Encoding.ASCII))
			{
				using(StringReader sr1=new StringReader(sr.ReadToEnd()))
				{
					string s="";
					do
					{
						s=sr1.ReadLine();
						// Empty lines and lines starting with '#' are skipped.
						if((s!=null)&&(s.Length>0)&&(s[0]!='#'))
						{
							// Lines are split on single spaces, so repeated spaces give empty
							// tokens.
							string[] s1=s.Split(' ');
							if (s1[0]=="v")
							{
								vertexes.Add(new Vertex3d(PABCSystem.PABCSystem.StrToFloat(s1[1]),PABCSystem.PABCSystem.StrToFloat(s1[2]),PABCSystem.PABCSystem.StrToFloat(s1[3])));
							}
							else
							if (s1[0]=="vn")
							{
								vertexes_normals.Add(new Vertex3d(PABCSystem.PABCSystem.StrToFloat(s1[1]),PABCSystem.PABCSystem.StrToFloat(s1[2]),PABCSystem.PABCSystem.StrToFloat(s1[3])));
							}
							else
							if (s1[0]=="g")
							{
								// The group starts at the next vertex to be added.
								FGroups.Add(FVertexs.Count);
							}
							else
							if (s1[0]=="f")
							{
								// Only the first three references of a face are read. Each one
								// must have the form position/x/normal, because the third slash
								// field is used as the normal index.
								for (int i=1; i<=3;i++)
								{
									string[] s2=s1[i].Split('/');
									Vertex3d v=new Vertex3d();
									// Indexes in the file start at 1. "f 1/1/2 2/1/2 3/1/2" uses
									// positions 0, 1 and 2, each with normal 1.
									v.SetLocation(vertexes[PABCSystem.PABCSystem.StrToInt(s2[0])-1]);
									v.SetNormals(vertexes_normals[PABCSystem.PABCSystem.StrToInt(s2[2])-1]);
									FVertexs.Add(v);
								}
							};
						};
					}
					while (s!=null);
					}
				}
			}
		/// <summary>
		/// FileMode.Open requires the file to exist, otherwise FileNotFoundException is thrown.
		/// </summary>
		public void Load(string FileName)
		{
			using(FileStream fs=new FileStream(FileName,FileMode.Open))
			{
				Load(fs);
			}
		}
		public  VertexBuffer(string FileName)
		{
			InitBuffer();
			Load(FileName);
		}
		/// <summary>
		/// Must be called between glBegin and glEnd. The normal is set before each glVertex3f,
		/// because OpenGL pairs each vertex with the current normal.
		/// </summary>
		public void Render()
		{
			for (int i=0; i<FVertexs.Count;i++)
			{
				Vertex3d v=FVertexs[i];
				OpenGL.OpenGL.glNormal3f((float)v.NormalX,(float)v.NormalY,(float)v.NormalZ);
				OpenGL.OpenGL.glVertex3f((float)v.X,(float)v.Y,(float)v.Z);
			};
		}
		/// <summary>
		/// groupId must be below FGroups.Count. The range runs from the group's start to just
		/// before the next group's start, or to the last vertex.
		/// </summary>
		public void Render(int groupId)
		{
			int startIndex=FGroups[groupId];
			int endIndex;
			// With FGroups = [0, 30, 66] and 90 vertices, group 1 draws 30..65 and group 2 draws
			// 66..89.
			if (groupId==FGroups.Count-1) endIndex=FVertexs.Count-1; else endIndex=FGroups[groupId+1]-1;
			for (int i=startIndex; i<=endIndex;i++)
			{
				Vertex3d v=FVertexs[i];
				OpenGL.OpenGL.glNormal3f((float)v.NormalX,(float)v.NormalY,(float)v.NormalZ);
				OpenGL.OpenGL.glVertex3f((float)v.X,(float)v.Y,(float)v.Z);
			}
		}
		public System.Collections.Generic.List<Vertex3d> Buffer
		{
			get{return FVertexs;}
		}
		/// <summary>
		/// Vertices added here are not recorded in FGroups.
		/// </summary>
		public void InsertVertex(int index,Vertex3d v)
		{
			FVertexs.Insert(index,v);
		}
		public void AddVertex(Vertex3d v)
		{
			InsertVertex(FVertexs.Count,v);
		}
		public void AddVertex(double x,double y,double z)
		{
			InsertVertex(FVertexs.Count,new Vertex3d(x,y,z));
		}
		public void InsertVertex(int index,double x,double y,double z)
		{
			InsertVertex(index,new Vertex3d(x,y,z));
		}
	} //end of class VertexBuffer
} //end of namespace Gl3DObject 


namespace NumbersRender
{
	
	
		/// <summary>
		/// Draws an integer as 3D digits taken from one model that has one group per digit.
		/// </summary>
		public class NumbersRenderClass
	{
		internal VertexBuffer FNumbers;
		/// <summary>
		/// The path is relative to the working directory, and the model is loaded once per
		/// instance.
		/// </summary>
		public void InitDigits()=>FNumbers=new VertexBuffer(".\\models\\numbers.obj");
		
		public  NumbersRenderClass()=>InitDigits();
		public void Draw(int n)
		{
			OpenGL.OpenGL.glPushMatrix();
			OpenGL.OpenGL.glScale(0.1,0.1,0.1);
			OpenGL.OpenGL.glRotatef(-90,0,1,0);
			string s=PABCSystem.PABCSystem.IntToStr(n);
			int l=s.Length;
			// Each digit advances by 16 model units. For n = 42, l = 2, so the first digit starts
			// at Z = 16 and the second at Z = 0, before the 0.1 scale.
			OpenGL.OpenGL.glTranslatef(0,0,(float)(l*16/2.0));
			for (int i=1; i<=s.Length;i++)
			{
				// The push and pop keep each digit's wobble from rotating the -16 step to the next
				// digit.
				OpenGL.OpenGL.glPushMatrix();
				// The divisor differs per digit, so the digits wobble out of step. wobbleZ swings
				// ±10° about Z and wobbleX swings ±16° about X. For i = 1 one wobbleZ cycle takes
				// about 2π·505 ≈ 3170 ms of TickCount.
				double wobbleZ=(Math.Sin((Environment.TickCount/(500+i*5.0)))*10);
				double wobbleX=(Math.Sin((Environment.TickCount/(600+i*7.0)))*16);
				OpenGL.OpenGL.glRotatef((float)wobbleZ,0,0,1);
				OpenGL.OpenGL.glRotatef((float)wobbleX,1,0,0);
				OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
				// The digit's value is used as the group index, so group d of the model must hold
				// digit d.
				FNumbers.Render(PABCSystem.PABCSystem.StrToInt(s[i-1].ToString()));
				OpenGL.OpenGL.glEnd();
				OpenGL.OpenGL.glPopMatrix();
				OpenGL.OpenGL.glTranslatef(0,0,-16);
			}
			OpenGL.OpenGL.glPopMatrix();
		}
	} //end of class NumbersRenderClass
} //end of namespace NumbersRender 


namespace GameMenu
{
	
	
		/// <summary>
		/// Two menu items, with index 0 for start and 1 for exit, plus a score shown under them.
		/// </summary>
		public class GameMenuClass
	{
		internal System.Collections.Generic.List<VertexBuffer> FMenuObjects;
		internal int FActiveMenuIndex;
		internal NumbersRender.NumbersRenderClass FNumbers;
		internal int FScore;
		public void InitMenu()
		{
			FMenuObjects=new System.Collections.Generic.List<VertexBuffer>();
			FActiveMenuIndex=0;
			FNumbers=new NumbersRender.NumbersRenderClass();
		}
		
		/// <summary>
		/// The order of the Add calls fixes the item indexes that MouseMove and Draw use.
		/// </summary>
		public  GameMenuClass()
		{
			InitMenu();
			FMenuObjects.Add(new VertexBuffer(".\\models\\menu_start.obj"));
			FMenuObjects.Add(new VertexBuffer(".\\models\\menu_exit.obj"));
		}
		public int ActiveMenuIndex
		{
			get{return FActiveMenuIndex;}
		}
		/// <summary>
		/// Only the sign of x matters: x below 0 picks item 0, and 0 or above picks item 1. y is
		/// ignored.
		/// </summary>
		public void MouseMove(int x,int y)
		{
			if(x < 0)
			FActiveMenuIndex=0;
			else 
			FActiveMenuIndex=1;
		}
		public int Score
		{
			get{return FScore;}
			set{FScore=value;}
		}
		public void Action()
		{
		}
		/// <summary>
		/// Start is drawn left and exit right, as MouseMove picks them; the active one is brighter.
		/// </summary>
		public void Draw()
		{
			for (int i=0; i<FMenuObjects.Count;i++)
			{
				OpenGL.OpenGL.glPushMatrix();
				// Item i is placed at X = 2i - 1, so item 0 is at -1 and item 1 at +1.
				OpenGL.OpenGL.glTranslatef(i*2-1,0.3f,0);
				if (i==FActiveMenuIndex) OpenGL.OpenGL.glColor3f(1,1,0.4f); else OpenGL.OpenGL.glColor3f(0.3f,0.3f,0.3f);
				OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
				FMenuObjects[i].Render();
				OpenGL.OpenGL.glEnd();
				OpenGL.OpenGL.glPopMatrix();
			}
			// The score is drawn white, below the items, at 0.4 scale.
			OpenGL.OpenGL.glPushMatrix();
			OpenGL.OpenGL.glTranslatef(0,-0.6f,0);
			OpenGL.OpenGL.glScalef(0.4f,0.4f,0.4f);
			OpenGL.OpenGL.glColor3f(1,1,1);
			FNumbers.Draw(FScore);
			OpenGL.OpenGL.glPopMatrix();
		}
	} //end of class GameMenuClass
} //end of namespace GameMenu 


namespace GameEffect
{
	
	
		/// <summary>
		/// A point carrying an integer item tag, moved along a constant velocity.
		/// </summary>
		public class GameEffectClass
	{
		internal double PositionX;
		internal double PositionY;
		internal double PositionZ;
		internal double VelocityX;
		internal double VelocityY;
		internal double VelocityZ;
		internal int fitem;
		public void InitEffect()
		{
		}
		
		public  GameEffectClass(int i,double _x,double _y,double _z,double _ax,double _ay,double _az)
		{
			InitEffect();
			fitem=i;
			PositionX=_x;
			PositionY=_y;
			PositionZ=_z;
			VelocityX=_ax;
			VelocityY=_ay;
			VelocityZ=_az;
		}
		/// <summary>
		/// One step per call. It returns true while every coordinate is strictly inside (-5, 5).
		/// With X = 4.5 and velocity 0.3, the first call gives 4.8 and true, and the second gives
		/// 5.1 and false.
		/// </summary>
		public bool Action()
		{
			PositionX+=VelocityX;
			PositionY+=VelocityY;
			PositionZ+=VelocityZ;
			return (PABCSystem.PABCSystem.Abs(PositionX)<5) && (PABCSystem.PABCSystem.Abs(PositionY)<5) && (PABCSystem.PABCSystem.Abs(PositionZ)<5);
		}
		public double X
		{
			get{return PositionX;}
			set{PositionX=value;}
		}
		public double Y
		{
			get{return PositionY;}
			set{PositionY=value;}
		}
		public double Z
		{
			get{return PositionZ;}
			set{PositionZ=value;}
		}
		/// <summary>
		/// Read-only; fitem is set only by the constructor.
		/// </summary>
		public int Item
		{
			get{return fitem;}
		}
		/// <summary>
		/// Leaves position, velocity and item at zero.
		/// </summary>
		protected internal GameEffectClass()=>InitEffect();
	} //end of class GameEffectClass
} //end of namespace GameEffect
