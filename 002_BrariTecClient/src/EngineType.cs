namespace BrariTec.Client
{
    /// <summary>
    /// Engine type number an addon carries, in the simulator's numbering where 0 is a piston
    /// engine.
    /// </summary>
    public enum EngineType
    {
        Piston = 0
    }
}
