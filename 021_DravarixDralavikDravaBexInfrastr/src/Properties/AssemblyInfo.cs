using System.Runtime.CompilerServices;

// The load, movement and steel values are internal: the tests read them as the add-in would.
[assembly: InternalsVisibleTo("Dravarix.Tests")]
