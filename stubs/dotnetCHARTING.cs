// Stand-in for the dotnetCHARTING charting library, which no registry serves. No type of it is
// used; its two namespaces are declared so that the program's using lines compile.
namespace dotnetCHARTING
{
}

namespace dotnetCHARTING.WinForms
{
}
