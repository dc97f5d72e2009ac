/// <summary>
/// Holds three strings (origin, target name and product type), all set by the constructor and
/// changeable afterwards through public setters.
/// </summary>
public class ApmlitudeCrosspromoData 
{
    public ApmlitudeCrosspromoData(string origin, string targetName, string productType)
    {
        Origin = origin;
        TargetName = targetName;
        ProductType = productType;
    }
    public string Origin { get; set; }
    public string TargetName { get; set; }
    public string ProductType { get; set; }
}
