// Namespaces that files name in their using directives.
namespace ObdeVik.Intern { }
namespace Extension { }
