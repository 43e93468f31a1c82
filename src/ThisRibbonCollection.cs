/*
 * Typed collections for an Outlook add-in's ribbons and form regions. ThisFormRegionCollection is
 * indexed by an Explorer or Inspector window and asks Globals.ThisAddIn.GetFormRegions for that
 * window's regions, casting the result to WindowFormRegionCollection. The other two classes only
 * pass their factory or list to the base class.
 */
namespace OutlookAddIn4
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class ThisRibbonCollection : global::Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory) :
                base(factory)
        {
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisFormRegionCollection : global::Microsoft.Office.Tools.Outlook.FormRegionCollectionBase
    {
        public ThisFormRegionCollection(global::System.Collections.Generic.IList<global::Microsoft.Office.Tools.Outlook.IFormRegion> list) : 
                base(list)
        {
        }
        /// <summary>
        /// This indexer and the Inspector one differ only in the window passed on. The requested
        /// type goes to GetFormRegions, and the cast throws InvalidCastException if another type
        /// comes back.
        /// </summary>
        internal WindowFormRegionCollection this[global::Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get
            {
                return ((WindowFormRegionCollection)(Globals.ThisAddIn.GetFormRegions(explorer, typeof(WindowFormRegionCollection))));
            }
        }
        internal WindowFormRegionCollection this[global::Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get
            {
                return ((WindowFormRegionCollection)(Globals.ThisAddIn.GetFormRegions(inspector, typeof(WindowFormRegionCollection))));
            }
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class WindowFormRegionCollection : global::Microsoft.Office.Tools.Outlook.FormRegionCollectionBase
    {
        /// <summary>
        /// Adds no members; the base class holds the given regions.
        /// </summary>
        public WindowFormRegionCollection(global::System.Collections.Generic.IList<global::Microsoft.Office.Tools.Outlook.IFormRegion> list) : 
                base(list)
        {
        }
    }
}
