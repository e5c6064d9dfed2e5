using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Les informations générales relatives à un assembly dépendent de
// l'ensemble d'attributs suivant.
[assembly: AssemblyTitle("Ez_PSP2PS3")]
[assembly: AssemblyProduct("Ez_PSP2PS3")]
[assembly: ComVisible(false)]

// FormImage builds its title from the first three parts of the version.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// The tests reach the internal classes (LANGUAGE, ParamSFO, FTP, MyDirectory, MyDirectoryInfo).
[assembly: InternalsVisibleTo("Ez_PSP2PS3.Tests")]
