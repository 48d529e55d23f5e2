namespace Dravarix.Habitus.Model.Expressions
{
    /// <summary>
    /// Marks an expression that is a fixed value, whatever its type, and so cannot be simplified any further.
    /// </summary>
    public interface IConstantExpression
    {
    }
}
