/*
 * Lets code outside the ribbon ask it to refresh its buttons.
 */
namespace OutlookAddIn4
{
    public interface RibbonInterface
    {
        void UpdateButtonState();
    }
}
