/*
 * Declares NumbersRender with its marker attribute and a static constructor containing no
 * statements.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;
using Gl3DObject;

namespace NumbersRender
{
  [NumbersRenderAttribute()]
  public class NumbersRender
  {
    static NumbersRender()
    {
    }
  }
  public class NumbersRenderAttribute:Attribute
   { public NumbersRenderAttribute(){}}
}
