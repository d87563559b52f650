// The namespaces BaseData and Rooster.BaseData, imported by MapItemLevel, MapItemWorld, GameManager and LevelManager; nothing in them is used.
namespace BaseData
{
}

namespace Rooster.BaseData
{
}
