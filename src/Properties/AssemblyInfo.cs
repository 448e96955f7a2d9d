using System.Reflection;

[assembly: AssemblyTitle("Klasör Boyutu")]
[assembly: AssemblyVersion("1.0.0.0")]
