/*
 * Holds one filter condition: the field name, its value as text, and the comparison Operator.
 */
namespace Belnolio.Figurator.Libs.Sdk.Helpers;

public class FilterParameter
{
    public string Field { get; set; }
    public string Value { get; set; }
    public Operator Operator { get; set; }
}
