// Stand-in for the Boo runtime (Boo.Lang), which NuGet does not serve. The scripts import these two
// namespaces and call nothing in them, so they are declared empty here. A namespace with no type does
// not cross an assembly boundary, so this file is compiled into the game's own project.
namespace Boo.Lang {
	namespace Runtime {
	}
}
