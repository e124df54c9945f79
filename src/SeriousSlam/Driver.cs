/*
 * Starts the program: InitializeModules runs its startup calls once, and RunApplication calls
 * AppForm.AppFormClass.Start, printing any exception that escapes.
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
using StartupStageG;

namespace SeriousSlam
{
  [SeriousSlamAttribute()]
  public class SeriousSlam
  {
    static public object[] Resources;
    
    /// <summary>
    /// Set before the stages run, so a repeated or nested call to InitializeModules returns at
    /// once.
    /// </summary>
    static public bool Started = false;
    static public void RunApplication()
    {
      try 
      
      {
        AppForm.AppFormClass.Start();
        }
      
      catch (Exception er) 
      
      {
        // The exception is written in full, stack trace included, then readln is called before
        // returning.
        PABCSystem.PABCSystem.writeln(er.ToString());
        PABCSystem.PABCSystem.readln();
        }
    }
    static public void InitializeModules()
    {
      if (!Started)
      {
        Started = true;
        PABCSystem.PABCSystem.IsConsoleApplication = false;
        o.r.cg();
        OpenGlInterop.NativeMethods.Initialize();
        // Stage order follows the import chain: each later stage's namespace uses every earlier
        // one.
        StartupStageA.ModuleInitializerA.Run();
        StartupStageB.ModuleInitializerB.Run();
        StartupStageC.ModuleInitializerC.Run();
        StartupStageD.ModuleInitializerD.Run();
        StartupStageE.ModuleInitializerE.Run();
        StartupStageF.ModuleInitializerF.Run();
      }
    }
  }
  public class SeriousSlamAttribute:Attribute
   { public SeriousSlamAttribute(){}}
}
