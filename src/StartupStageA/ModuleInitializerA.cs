/*
 * ModuleInitializerA.Run is the first startup stage called by InitializeModules and executes no
 * statements.
 */
using System;
using PABCSystem;
using SGG;
using OpenGL;
using Gl3DObject;

namespace StartupStageA
{
  [ModuleInitializerAAttribute()]
  public class ModuleInitializerA
  {
    static public void Run()
    {
    }
    
  }
  public class ModuleInitializerAAttribute:Attribute
   { public ModuleInitializerAAttribute(){}}
}
