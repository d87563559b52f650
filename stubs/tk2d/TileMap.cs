// Stand-in for 2D Toolkit (not available here): the tile map namespace the game imports and never uses.
namespace tk2dRuntime.TileMap
{
}
