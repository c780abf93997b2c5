namespace Norvalin.Commons
{
    /// <summary>
    /// A two-component vector of doubles. Its only caller (RenderQualityComputation.RenderInit)
    /// takes it as a parameter and reads no component, so it has no members yet.
    /// </summary>
    public struct Vec2d
    {
    }
}
