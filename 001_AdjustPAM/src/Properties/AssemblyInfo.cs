using System.Runtime.CompilerServices;

// The tests read the decoder back through its own control class.
[assembly: InternalsVisibleTo("Tests")]
