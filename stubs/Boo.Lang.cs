// Stand-in for the Boo runtime that Unity's script converter names in using lines: the scripts
// use nothing of it, so both namespaces stay empty.
namespace Boo.Lang { }
namespace Boo.Lang.Runtime { }
