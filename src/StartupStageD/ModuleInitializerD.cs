/*
 * ModuleInitializerD.Run is the fourth startup stage; its namespace imports stages A to C,
 * GameMenu and GameEffect, and Run has no statements.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;
using Gl3DObject;
using StartupStageA;
using StartupStageB;
using GameMenu;
using StartupStageC;
using GameEffect;

namespace StartupStageD
{
  [ModuleInitializerDAttribute()]
  public class ModuleInitializerD
  {
    static public void Run()
    {
    }
    
  }
  public class ModuleInitializerDAttribute:Attribute
   { public ModuleInitializerDAttribute(){}}
}
