using System.Runtime.CompilerServices;

// The tests reach ElleVan's internal models and file helpers.
[assembly: InternalsVisibleTo("Tests")]
