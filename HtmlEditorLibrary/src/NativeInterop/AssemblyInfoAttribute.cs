/*
 * Sets assembly-level metadata such as product, title and version, hides the assembly's types from
 * COM, and declares an attribute class that takes a string in the NativeInterop namespace.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: System.Reflection.AssemblyProductAttribute("$Application Name$")]
[assembly: System.Reflection.AssemblyCompanyAttribute("GrapeCity Inc.")]
[assembly: System.Reflection.AssemblyTrademarkAttribute("$Application Name$")]
[assembly: System.Reflection.AssemblyFileVersionAttribute("1.0.0.71")]
[assembly: System.Reflection.AssemblyDescriptionAttribute("")]
[assembly: System.Reflection.AssemblyCultureAttribute("")]
[assembly: System.Runtime.InteropServices.ComVisibleAttribute(false)]
[assembly: System.Reflection.AssemblyTitleAttribute("HtmlEditorLibrary")]
[assembly: System.Reflection.AssemblyVersionAttribute("1.0.0.0")]
namespace NativeInterop {
/// <summary>
/// Attribute whose constructor accepts a string and stores nothing, so the argument cannot be read
/// back.
/// </summary>
public  class AssemblyInfoAttribute : System.Attribute {
public AssemblyInfoAttribute (string str) {}
}
}
