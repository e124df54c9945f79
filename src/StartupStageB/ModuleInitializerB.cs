/*
 * ModuleInitializerB.Run is the second startup stage; it imports StartupStageA and its body
 * executes no statements.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;
using Gl3DObject;
using StartupStageA;

namespace StartupStageB
{
  [ModuleInitializerBAttribute()]
  public class ModuleInitializerB
  {
    static public void Run()
    {
    }
    
  }
  public class ModuleInitializerBAttribute:Attribute
   { public ModuleInitializerBAttribute(){}}
}
