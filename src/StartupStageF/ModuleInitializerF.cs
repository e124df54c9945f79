/*
 * ModuleInitializerF.Run is the last stage InitializeModules calls; it can see every earlier stage
 * plus GameArea, and its body runs no statements.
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
using StartupStageD;
using GamePlayer;
using StartupStageE;
using GameArea;

namespace StartupStageF
{
  [ModuleInitializerFAttribute()]
  public class ModuleInitializerF
  {
    static public void Run()
    {
    }
    
  }
  public class ModuleInitializerFAttribute:Attribute
   { public ModuleInitializerFAttribute(){}}
}
