namespace Microsoft.Office.Core
{
    /// <summary>
    /// Declaration for enum RibbonControlSize
    /// </summary>
    public enum RibbonControlSize
    {
        /// <summary>
        /// RibbonControlSizeRegular (= 0) 
        /// </summary>
        RibbonControlSizeRegular = 0,

        /// <summary>
        /// RibbonControlSizeLarge (= 1) 
        /// </summary>
        RibbonControlSizeLarge = 1,
    }
}
