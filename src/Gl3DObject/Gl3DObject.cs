/*
 * Declares two shared static character buffers; nothing here allocates them, so each is null until
 * assigned.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;

namespace Gl3DObject
{
  [Gl3DObjectAttribute()]
  public class Gl3DObject
  {
    static public char[] CharBufferOne;
    static public char[] CharBufferTwo;
    
  }
  public class Gl3DObjectAttribute:Attribute
   { public Gl3DObjectAttribute(){}}
}
