// Namespaces the files import without using any of their types. Declaring a namespace in this assembly is
// enough for a using of it to compile (UI.Hall declares UI too).

namespace UI.Hall
{
}

namespace MouseManager
{
}

namespace ccc
{
}

namespace HotUpdate.Scripts.Tool
{
}

namespace Common
{
}

namespace WelrovoBMSystem.GameData
{
}
