/*
 * ModuleInitializerE.Run is the fifth startup stage, called after D; it imports stages A to D with
 * GameMenu, GameEffect and GamePlayer, and does nothing.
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

namespace StartupStageE
{
  [ModuleInitializerEAttribute()]
  public class ModuleInitializerE
  {
    static public void Run()
    {
    }
    
  }
  public class ModuleInitializerEAttribute:Attribute
   { public ModuleInitializerEAttribute(){}}
}
