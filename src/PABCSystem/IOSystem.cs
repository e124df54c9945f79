/*
 * Defines an input/output contract: Read overloads fill the caller's variable through ref for each
 * primitive type, and write accepts any object or a raw pointer.
 */
using SGG;
using OpenGL;

namespace PABCSystem
{
  public interface IOSystem
  {
    int Peek();
    char read_symbol();
    void Read(ref int x);
    void Read(ref double x);
    void Read(ref char x);
    void Read(ref string x);
    void Read(ref byte x);
    void Read(ref sbyte x);
    void Read(ref short x);
    void Read(ref ushort x);
    void Read(ref uint x);
    void Read(ref long x);
    void Read(ref ulong x);
    void Read(ref float x);
    void Read(ref bool x);
    void readln();
    void write(object obj);
    unsafe void write(void* p);
    void writeln();
  }
}
