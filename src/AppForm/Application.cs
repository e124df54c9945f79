/*
 * Declares the three game states and exposes each as a constant on AppForm, so callers can write
 * AppForm.gsGame instead of TGameState.gsGame.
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

namespace AppForm
{
  [AppFormAttribute()]
  public class AppForm
  {
    public const TGameState gsMenu = TGameState.gsMenu;
    
    public const TGameState gsGame = TGameState.gsGame;
    
    public const TGameState gsExit = TGameState.gsExit;
    static AppForm()
  {}
  }
  /// <summary>
  /// Members take the default values 0, 1 and 2 in declaration order.
  /// </summary>
  public enum TGameState
  
  {
    gsMenu,
    gsGame,
    gsExit
  }
  public class AppFormAttribute:Attribute
   { public AppFormAttribute(){}}
}
