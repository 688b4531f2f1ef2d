/*
 * Named 16-bit codes for the states of a Forge placement chunk.
 */
namespace Halo3Map.Forge
{
    public enum PlacementChunkType : short
    {
        Added = 0x83,
        Edited = 0x8B,
        Null = 0,
        Original = 0x89,
        PlayerSpawn = 9,
        Reserved = 0x29,
    }
}
