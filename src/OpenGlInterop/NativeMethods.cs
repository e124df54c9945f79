/*
 * Binds two native Windows functions through P/Invoke and keeps a shared static table from native
 * handles to OpenGL.HandleInfo entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using PABCSystem;
using SGG;
using OpenGL;

namespace OpenGlInterop
{
  [NativeMethodsAttribute()]
  public class NativeMethods
  {
    static public Dictionary<IntPtr, OpenGL.HandleInfo> contexts = new Dictionary<IntPtr, OpenGL.HandleInfo>();
    [DllImportAttribute("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Ansi)]
    static public extern uint LoadLibrary(string s);
    /// <summary>
    /// Needs an unsafe context at the call site because the descriptor is passed as a raw pointer.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "SetPixelFormat", CharSet = CharSet.Ansi)]
    static public unsafe extern uint _SetPixelFormat([In] uint _hdc, [In] int iPixelFormat, [In] [OutAttribute()] PIXELFORMATDESCRIPTOR* ppfd);
    static public void Initialize()
    {
    }
    
  }
  public class NativeMethodsAttribute:Attribute
   { public NativeMethodsAttribute(){}}
}
