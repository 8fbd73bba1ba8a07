// Namespaces imported by the first-commit files; they hold nothing.
namespace draretra.utils { }
