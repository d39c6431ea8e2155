namespace PribeDex.R2F.Common
{
    /// <summary>
    /// The values of a beam's integer justification parameter.
    /// </summary>
    public enum BeamEccentricity
    {
        Center = 0,
        Left = 1,
        Right = 2,
        Custom = 3
    }
}
