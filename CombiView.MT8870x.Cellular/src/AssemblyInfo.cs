using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("CombiView.MT8870x.Cellular")]
[assembly: AssemblyProduct("CombiView.MT8870x.Cellular")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2.0.12.0")]
[assembly: AssemblyFileVersion("2.0.12.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CombiView.Tests")]
