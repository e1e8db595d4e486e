/*
 * Product details screen: Init receives an rfid but only sets HideProductInfo to true.
 */
namespace Draberen.XC.Core.ViewModels
{
    public class ProductDetailsViewModel : BaseNavigationViewModel
    {
        public ProductDetailsViewModel()
        {
        }

        public void Init(string rfid)
        {
            HideProductInfo = true;
        }
    }
}
