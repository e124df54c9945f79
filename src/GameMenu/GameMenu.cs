/*
 * Declares GameMenu, marked by GameMenuAttribute, with a static constructor that performs no work.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;
using Gl3DObject;
using StartupStageA;
using StartupStageB;

namespace GameMenu
{
  [GameMenuAttribute()]
  public class GameMenu
  {
    static GameMenu()
    {
    }
  }
  public class GameMenuAttribute:Attribute
   { public GameMenuAttribute(){}}
}
