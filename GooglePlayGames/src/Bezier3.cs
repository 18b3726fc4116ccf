/// <summary>
/// A three-point Bezier curve; SoulHomming declares a field of it but computes its curves itself.
/// </summary>
public class Bezier3
{
}
