namespace LANDAVIK.LandavikUtils
{
    /// <summary>
    /// These values are the native Windows paper-size codes, so they must not be renumbered.
    /// </summary>
    public enum PrintPaperSize
    {
        Letter = 1,
        Legal = 5,
        A3 = 8,
        A4 = 9
    }

    /// <summary>
    /// The native dmColor codes, sent to the main server as they are.
    /// </summary>
    public enum PrintColor
    {
        Monochrome = 1,
        Color = 2
    }

    /// <summary>
    /// The order selects which settings URLs are used, with TEST = 0.
    /// </summary>
    public enum environment
    {
        TEST = 0,
        STAGING,
        PROD
    };

    public enum DriverType
    {
        PostScript,
        PCL
    }
}
