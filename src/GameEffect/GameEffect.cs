/*
 * Declares the GameEffect class, tagged with its own marker attribute, whose static constructor
 * runs no statements.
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

namespace GameEffect
{
  [GameEffectAttribute()]
  public class GameEffect
  {
    static GameEffect()
    {
    }
  }
  public class GameEffectAttribute:Attribute
   { public GameEffectAttribute(){}}
}
