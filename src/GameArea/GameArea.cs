/*
 * Holds a shared static Resources array on GameArea; no code here assigns it, so it stays null
 * until another part sets it.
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

namespace GameArea
{
  [GameAreaAttribute()]
  public class GameArea
  {
    static public object[] Resources;
    static GameArea()
    {
    }
  }
  public class GameAreaAttribute:Attribute
   { public GameAreaAttribute(){}}
}
