namespace FE_Client_Efficiency
{
    /// <summary>
    /// The report that RunReport hands to the viewer. Its layout file is not part of this
    /// project; the class carries the data source and the two date parameters.
    /// </summary>
    public class CrystalReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
    }
}
