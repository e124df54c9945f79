/*
 * ModuleInitializerG imports every other stage and AppForm but exposes no Run method, so
 * InitializeModules never calls it; its static constructor has no statements.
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
using StartupStageF;
using AppForm;

namespace StartupStageG
{
  [ModuleInitializerGAttribute()]
  public class ModuleInitializerG
  {
    static ModuleInitializerG()
    {
    }
  }
  public class ModuleInitializerGAttribute:Attribute
   { public ModuleInitializerGAttribute(){}}
}
