using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Dravarix.Tests")]
