using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

[module: SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithClsCompliant")]
