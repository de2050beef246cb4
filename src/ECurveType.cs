/// <summary>
/// Two curve kinds, chosen by value: LINEAR and CURVE.
/// </summary>
public enum ECurveType
{
    LINEAR,
    CURVE
}
