using System.Runtime.CompilerServices;

// The tests drive the internal controls and classes directly.
[assembly: InternalsVisibleTo("Tests")]
