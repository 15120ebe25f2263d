[assembly: System.Reflection.AssemblyVersion("2.2.3.0")]
