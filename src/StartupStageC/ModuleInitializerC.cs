/*
 * ModuleInitializerC.Run is the third startup stage, importing stages A and B plus GameMenu; its
 * body has no statements.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;
using Gl3DObject;
using StartupStageA;
using StartupStageB;
using GameMenu;

namespace StartupStageC
{
  [ModuleInitializerCAttribute()]
  public class ModuleInitializerC
  {
    static public void Run()
    {
    }
    
  }
  public class ModuleInitializerCAttribute:Attribute
   { public ModuleInitializerCAttribute(){}}
}
