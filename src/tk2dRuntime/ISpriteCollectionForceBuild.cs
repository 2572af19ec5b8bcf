/*
 * Implementers report whether they use a given sprite collection and provide a ForceBuild method.
 */
namespace tk2dRuntime
{
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
        void ForceBuild();
    }
}
