/*
 * Declares an internal view model class that has no members.
 */
namespace Raldalin.RetailPos.Common.Models
{
    class PayMethodViewModel
    {

    }
}
