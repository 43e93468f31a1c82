namespace Microsoft.Office.Core
{
    /// <summary>
    /// Declaration for enum RibbonControlSize
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.RibbonControlSize")] 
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
