using System.Runtime.CompilerServices;

// The tests set the central service addresses through the internal Settings.
[assembly: InternalsVisibleTo("alrorio.Tests")]
