/*
 * Filter comparison operators; they are sent by member name, so renaming one changes the query
 * text.
 */
namespace Belnolio.Figurator.Libs.Sdk.Helpers
{
    public enum Operator
    {
        Equals,
        NotEquals,
        StartsWith,
        EndsWith,
        Contains,
        GreaterThan,
        GreaterThanOrEquals,
        LessThan,
        LessThanOrEquals
    }
}
