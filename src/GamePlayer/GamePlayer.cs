/*
 * Declares GamePlayer and its marker attribute; its static constructor has no statements, so first
 * use triggers no setup.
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

namespace GamePlayer
{
  [GamePlayerAttribute()]
  public class GamePlayer
  {
    static GamePlayer()
    {
    }
  }
  public class GamePlayerAttribute:Attribute
   { public GamePlayerAttribute(){}}
}
